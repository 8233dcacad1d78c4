using System.Collections.Generic;
using ZenroZo.Model;

namespace ZenroZo.Data
{
    public class AdapterTable
    {
        public AdapterTable()
        {
        }

        /// <summary>
        /// Get the List<ToolsInformation> from the Database with parameter Quantity_Studs and Bolt_Circle_Diameter_mm.
        /// </summary>
        public List<ToolsInformation> GetToolsInfo(double dQuantity_Studs, string dBolt_Circle_Diameter_mm)
        {
            // Arguments bind to the placeholders by position, so their order must match the WHERE
            // clause.
            return App.Database._database.Query<ToolsInformation>("SELECT * FROM PCI_WHEELSIZE_API_ADAP_BCD_BORE WHERE Quantity_Studs = ? and Bolt_Circle_Diameter_mm = ?", dQuantity_Studs, dBolt_Circle_Diameter_mm);
        }
    }
}
