/*
 * Shows the details of one adapter tool. On navigation it takes the ToolsInformation object passed
 * under "ToolSelect" and copies each of its fields into a change-notifying property for binding.
 * It then builds an image file name from the part number. Nothing is written back to the tool
 * object.
 */
using Prism.Navigation;
using ZenroZo.Model;
using System;


namespace ZenroZo.ViewModels
{
    public class ToolInfoDetailPageViewModel : ViewModelBase
    {
        // Vars
        private short _adapID;
        private string _partNumber;
        private int _revision;
        private string _adapterColor;
        private string _description;
        private int _patternNumber;
        private double _quantityStuds;
        private double _boltCircleDiameterMM;
        private string _bcdCommonName;
        private short _internalBCDID;
        private double _boreDiameter;
        private double _boreDepth;
        private double _boreRank;
        private bool _current;
        private int _salesRank;
        private string _imagem;



        // Constructor
        public ToolInfoDetailPageViewModel(INavigationService navigationService) : base(navigationService)
        {


        }

        // Life Cycle
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The sender must pass the tool under "ToolSelect", as ToolsInfoPageViewModel does.
            // Without that key, ToolSelected keeps whatever it held before, which is null on the
            // first visit, so the reads below depend on it.
            if (parameters.ContainsKey("ToolSelect")) { ToolSelected = (ToolsInformation)parameters["ToolSelect"]; }

            AdapID = ToolSelected.ADAP_ID;
            PartNumber = ToolSelected.Part_Number;
            Revision = ToolSelected.Revision;
            AdapterColor = ToolSelected.Adapter_Color;
            Description = ToolSelected.Description;
            PatternNumber = ToolSelected.Pattern_Number;
            QuantityStuds = ToolSelected.Quantity_Studs;
            BoltCircleDiameterMM = ToolSelected.Bolt_Circle_Diameter_mm;
            BCDCommonName = ToolSelected.BCD_Common_Name;
            InternalBCDID = ToolSelected.Internal_BCD_ID;
            BoreDiameter = ToolSelected.Bore_Diameter;
            BoreDepth = ToolSelected.Bore_Depth;
            BoreRank = ToolSelected.Bore_Rank;
            Current = ToolSelected.CURRENT;
            SalesRank = ToolSelected.SALES_RANK;

            // Every hyphen is removed from the part number and the result is framed as a resource
            // name. For example, "12-345" gives "Ad12345.png". Part_Number must be non-null for
            // Replace to run.
            Imagem = "Ad" + ToolSelected.Part_Number.Replace("-", "") + ".png";
            
            
        }

        // Property
        public ToolsInformation ToolSelected { get; set; }
        public short AdapID { get => _adapID; set => SetProperty(ref _adapID, value); }
        public string PartNumber { get => _partNumber; set => SetProperty(ref _partNumber, value); }
        public int Revision { get => _revision; set => SetProperty(ref _revision, value); }
        public string AdapterColor { get => _adapterColor; set => SetProperty(ref _adapterColor, value); }
        public string Description { get => _description; set => SetProperty(ref _description, value); }
        public int PatternNumber { get => _patternNumber; set => SetProperty(ref _patternNumber, value); }
        public double QuantityStuds { get => _quantityStuds; set => SetProperty(ref _quantityStuds, value); }
        public double BoltCircleDiameterMM { get => _boltCircleDiameterMM; set => SetProperty(ref _boltCircleDiameterMM, value); }
        public string BCDCommonName { get => _bcdCommonName; set => SetProperty(ref _bcdCommonName, value); }
        public short InternalBCDID { get => _internalBCDID; set => SetProperty(ref _internalBCDID, value); }
        public double BoreDiameter { get => _boreDiameter; set => SetProperty(ref _boreDiameter, value); }
        public double BoreDepth { get => _boreDepth; set => SetProperty(ref _boreDepth, value); }
        public double BoreRank { get => _boreRank; set => SetProperty(ref _boreRank, value); }

        public bool Current { get => _current; set => SetProperty(ref _current, value); }

        public int SalesRank { get => _salesRank; set => SetProperty(ref _salesRank, value); }
        public string Imagem { get => _imagem; set => SetProperty(ref _imagem, value); }


    }
}
