namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// A colour with 0-255 channels.
    /// </summary>
    public class Colour
    {
        public int R { get; set; }

        public int G { get; set; }

        public int B { get; set; }

        public int A { get; set; }
    }
}
