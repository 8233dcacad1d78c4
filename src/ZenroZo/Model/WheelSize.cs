/*
 * Holds one result of the engine-listing and vehicle-information search endpoints, with nested
 * market, generation and power objects. Setting the market abbr or the generation name also writes
 * a display suffix, starting with a space, into that object's formatname.
 */
using System.Collections.Generic;

namespace ZenroZo.Model
{
    /// <summary>
    /// Information of Engine Value.
    /// "WheelSizeEngine" is Content classes.
    /// </summary>
    public class WheelSizeEngine
    {
        public int ID { get; set; }
        public string slug { get; set; }
        public marketDesc market { get; set; }
        public string body { get; set; }
        public string trim { get; set; }
        public generationDesc generation { get; set; }
        public List<string> trim_attributes { get; set; }
        public List<string> trim_body_types { get; set; }
        public string fuel { get; set; }
        public string engine_type { get; set; }
        public powerDesc power { get; set; }
        public string torque { get; set; }
        public string lock_type { get; set; }
        public string bolt_pattern { get; set; }
        private double? _centre_bore;
        /// <summary>
        /// A null bore stays null here, while WheelSizeVehicle stores -99, so code reading both
        /// types needs different checks for a missing value.
        /// </summary>
        public double? centre_bore
        {
            get => _centre_bore;
            set
            {
                if (!value.HasValue)
                    _centre_bore = null;
                else
                    _centre_bore = value.Value;
            }
        }
        public string lock_text { get; set; }
        public class marketDesc
        {
            private string _abbr;
            public string slug { get; set; }
            public string abbr
            {
                get => _abbr;
                // Setting "EU" stores it and sets formatname to " (EU)", and an empty string
                // clears both to null. A null value is not equal to "", so _abbr ends up null
                // while formatname becomes " ()".
                set
                {
                    if (value != "")
                    {
                        this.formatname = $" ({value})";
                        _abbr = value;
                    }
                    else
                    {
                        this.formatname = null;
                        _abbr = null;
                    }
                }
            }
            public string name { get; set; }
            /// <summary>
            /// It has its own public setter, so assigning it after abbr replaces the suffix that
            /// the abbr setter built.
            /// </summary>
            public string formatname { get; set; }
            public string name_en { get; set; }
        }
        public class generationDesc
        {
            private string _name;
            public string name
            {
                get => _name;
                // Follows the same scheme with brackets: "XV" gives " [XV]", an empty string
                // clears both to null, and null gives " []".
                set
                {
                    if (value != "")
                    {
                        this.formatname = $" [{value}]";
                        _name = value;
                    }
                    else
                    {
                        this.formatname = null;
                        _name = null;
                    }
                }
            }
            public string formatname { get; set; }
            public List<bodyDesc> bodies { get; set; }
            public int start_year { get; set; }
            public int end_year { get; set; }
            public List<int> years { get; set; }
            public class bodyDesc
            {
                public string title { get; set; }
                public string image { get; set; }
            }
        }
        /// <summary>
        /// Power in three units, each stored separately; none is derived from another.
        /// </summary>
        public class powerDesc
        {
            public double PS { get; set; }
            public double hp { get; set; }
            public double kW { get; set; }
        }
    }
}
