/*
 * Maps rows of the adapter table that the embedded SQL script fills. AdapterTable filters these
 * rows by stud count and bolt circle diameter.
 */
using SQLite;

namespace ZenroZo.Model
{
    [Table("PCI_WHEELSIZE_API_ADAP_BCD_BORE")]
    public class ToolsInformation
    {
        public long Row_ID { get; set; }
        public short ADAP_ID { get; set; }
        public string Part_Number { get; set; }
        public int Revision { get; set; }
        public string Adapter_Color { get; set; }
        public string Description { get; set; }
        public int Pattern_Number { get; set; }
        public double Quantity_Studs { get; set; }
        public double Bolt_Circle_Diameter_mm { get; set; }
        public string BCD_Common_Name { get; set; }
        public short Internal_BCD_ID { get; set; }
        public double Bore_Diameter { get; set; }
        public double Bore_Depth { get; set; }
        public long Bore_Rank { get; set; }
        public bool CURRENT { get; set; }
        public int SALES_RANK { get; set; }
        /// <summary>
        /// Builds an image file name from the part number: "12-345" gives "Ad12345.png". Reading it
        /// throws if Part_Number is null.
        /// </summary>
        public string Imagem { get => "Ad"+ Part_Number.Replace("-", "")+ ".png"; }
    }
}
