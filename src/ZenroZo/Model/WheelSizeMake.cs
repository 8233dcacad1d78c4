/*
 * Car make from the makes endpoint: slug, name, English name.
 */
namespace ZenroZo.Model
{
    public class WheelSizeMake
    {
        public string slug { get; set; }
        public string name { get; set; }
        public string name_en { get; set; }
    }
}
