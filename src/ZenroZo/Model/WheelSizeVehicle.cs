/*
 * Holds one vehicle returned by the search endpoint queried with make, model, year and trim,
 * covering front and rear bolt data, torque and a list of front/rear wheel pairs. Each nullable
 * numeric setter in this class and in its nested wheel class stores -99 when given null. As a
 * result, a number delivered as null reads -99, while a property that is never assigned stays
 * null. Strings, bools and the unit classes have no such rule. The constructor starts wheels as an
 * empty list, so it can be iterated before anything fills it.
 */
using System.Collections.Generic;

namespace ZenroZo.Model
{
    public class WheelSizeVehicle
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
        public string engine_code { get; set; }
        public string lock_type { get; set; }
        public string lock_text { get; set; }
        private int? _stud_holes;
        /// <summary>
        /// Assigning null gives HasValue == true with a value of -99, so callers must test for -99,
        /// not HasValue, to detect a missing count.
        /// </summary>
        public int? stud_holes
        {
            get => _stud_holes;
            set
            {
                if (!value.HasValue)
                    _stud_holes = -99;
                else
                    _stud_holes = value.Value;
            }
        }
        private double? _pcd;
        /// <summary>
        /// Same rule: null becomes -99.0, and a real value such as 114.3 is stored unchanged.
        /// </summary>
        public double? pcd
        {
            get => _pcd;
            set
            {
                if (!value.HasValue)
                    _pcd = -99;
                else
                    _pcd = value.Value;
            }
        }
        private double? _centre_bore;
        /// <summary>
        /// WheelSizeEngine.centre_bore keeps null instead, so code that handles both types must
        /// check for null there and for -99 here.
        /// </summary>
        public double? centre_bore
        {
            get => _centre_bore;
            set
            {
                if (!value.HasValue)
                    _centre_bore = -99;
                else
                    _centre_bore = value.Value;
            }
        }
        public string bolt_pattern { get; set; }
        private int? _rear_axis_stud_holes;
        /// <summary>
        /// The rear axle fields keep the -99 rule on their own. A null rear value is not filled
        /// from the front one, so rear data can read -99 while the front data is real.
        /// </summary>
        public int? rear_axis_stud_holes
        {
            get => _rear_axis_stud_holes;
            set
            {
                if (!value.HasValue)
                    _rear_axis_stud_holes = -99;
                else
                    _rear_axis_stud_holes = value.Value;
            }
        }
        private double? _rear_axis_pcd;
        public double? rear_axis_pcd
        {
            get => _rear_axis_pcd;
            set
            {
                if (!value.HasValue)
                    _rear_axis_pcd = -99;
                else
                    _rear_axis_pcd = value.Value;
            }
        }
        private double? _rear_axis_centre_bore;
        public double? rear_axis_centre_bore
        {
            get => _rear_axis_centre_bore;
            set
            {
                if (!value.HasValue)
                    _rear_axis_centre_bore = -99;
                else
                    _rear_axis_centre_bore = value.Value;
            }
        }
        /// <summary>
        /// A plain string; unlike the rear numeric fields, it keeps null when the value is missing.
        /// </summary>
        public string rear_axis_bolt_pattern { get; set; }
        public List<WheelPair> wheels { get; set; }
        public string torque { get; set; }
        /// <summary>
        /// A plain string with no tie to wheels; nothing in this class builds it from the tire
        /// entries.
        /// </summary>
        public string listTire { get; set; }
        public WheelSizeVehicle()
        {
            // Without this, wheels would be null until assigned, and iterating a vehicle built by
            // hand would throw.
            wheels = new List<WheelPair>();
        }
        /// <summary>
        /// Unlike WheelSizeEngine.marketDesc, abbr here is a plain property and no formatname
        /// suffix is built.
        /// </summary>
        public class marketDesc
        {
            public string slug { get; set; }
            public string abbr { get; set; }
            public string name { get; set; }
            public string name_en { get; set; }
        }
        /// <summary>
        /// Likewise, name here is stored as given, with no bracketed formatname.
        /// </summary>
        public class generationDesc
        {
            public string name { get; set; }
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
        /// Power in three units, stored separately with no conversion.
        /// </summary>
        public class powerDesc
        {
            public double PS { get; set; }
            public double hp { get; set; }
            public double kW { get; set; }
        }
        /// <summary>
        /// One fitment option that pairs a front and a rear wheel spec with flags such as stock
        /// fit, winter suitability and run-flat tires.
        /// </summary>
        public class WheelPair
        {
            public bool is_stock { get; set; }
            public bool showing_fp_only { get; set; }
            public bool is_recommended_for_winter { get; set; }
            public bool is_runflat_tires { get; set; }
            public wheel front { get; set; }
            public wheel rear { get; set; }
            /// <summary>
            /// Spec for one axle position, holding rim and tire sizes, load and speed index, and
            /// pressures.
            /// </summary>
            public class wheel
            {
                public tire_pressures tire_pressure { get; set; }
                public string rim { get; set; }
                private double? _rim_diameter;
                /// <summary>
                /// Rim diameter, width and offset each map null to -99, while a given 17 stays 17.
                /// </summary>
                public double? rim_diameter
                {
                    get => _rim_diameter;
                    set
                    {
                        if (!value.HasValue)
                            _rim_diameter = -99;
                        else
                            _rim_diameter = value.Value;
                    }
                }
                private double? _rim_width;
                public double? rim_width
                {
                    get => _rim_width;
                    set
                    {
                        if (!value.HasValue)
                            _rim_width = -99;
                        else
                            _rim_width = value.Value;
                    }
                }
                private double? _rim_offset;
                public double? rim_offset
                {
                    get => _rim_offset;
                    set
                    {
                        if (!value.HasValue)
                            _rim_offset = -99;
                        else
                            _rim_offset = value.Value;
                    }
                }
                public string tire { get; set; }
                public string tire_sizing_system { get; set; }
                public string tire_construction { get; set; }
                /// <summary>
                /// Tire width, aspect ratio, diameter and section width follow the same rule, so
                /// any arithmetic on them must exclude -99 first or it yields meaningless sizes.
                /// </summary>
                private double? _tire_width;
                public double? tire_width
                {
                    get => _tire_width;
                    set
                    {
                        if (!value.HasValue)
                            _tire_width = -99;
                        else
                            _tire_width = value.Value;
                    }
                }
                private double? _tire_aspect_ratio;
                public double? tire_aspect_ratio
                {
                    get => _tire_aspect_ratio;
                    set
                    {
                        if (!value.HasValue)
                            _tire_aspect_ratio = -99;
                        else
                            _tire_aspect_ratio = value.Value;
                    }
                }
                private double? _tire_diameter;
                public double? tire_diameter
                {
                    get => _tire_diameter;
                    set
                    {
                        if (!value.HasValue)
                            _tire_diameter = -99;
                        else
                            _tire_diameter = value.Value;
                    }
                }
                /// <summary>
                /// A plain bool, so an absent value stays false; the backing field adds no logic.
                /// </summary>
                private bool _tire_is_82series;
                public bool tire_is_82series
                {
                    get => _tire_is_82series;
                    set { _tire_is_82series = value; }
                }
                private double? _tire_section_width;
                public double? tire_section_width
                {
                    get => _tire_section_width;
                    set
                    {
                        if (!value.HasValue)
                            _tire_section_width = -99;
                        else
                            _tire_section_width = value.Value;
                    }
                }
                private int? _load_index;
                /// <summary>
                /// Integer form of the rule: null becomes -99, and a value such as 91 is kept as
                /// 91.
                /// </summary>
                public int? load_index
                {
                    get => _load_index;
                    set
                    {
                        if (!value.HasValue)
                            _load_index = -99;
                        else
                            _load_index = value.Value;
                    }
                }
                public string speed_index { get; set; }
                /// <summary>
                /// Pressure in three units as plain doubles. None is converted from another, so the
                /// values can disagree if they are set separately.
                /// </summary>
                public class tire_pressures
                {
                    public double bar { get; set; }
                    public double psi { get; set; }
                    public double kPa { get; set; }
                }
            }
        }
    }

}
