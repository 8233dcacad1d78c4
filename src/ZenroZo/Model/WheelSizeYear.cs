/*
 * A year entry from the years endpoint; both slug and name are ints.
 */
namespace ZenroZo.Model
{
    public class WheelSizeYear
    {
        public int slug { get; set; }
        public int name { get; set; }
    }
}
