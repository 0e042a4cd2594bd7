// Stand-in for Android: Android.Graphics.Color.
namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
        }

        /// <summary>
        /// Unlike Android's color, the channels are private and there is no alpha.
        /// </summary>
        private byte R { get; set; }
        private byte G { get; set; }
        private byte B { get; set; }

        public static Color White { get { return new Color(255, 255, 255); } }
        public static Color Gray { get { return new Color(136, 136, 136); } }
        public static Color LightGray { get { return new Color(204, 204, 204); } }

        public override string ToString()
        {
            return "#" + R.ToString("X2") + G.ToString("X2") + B.ToString("X2");
        }
    }
}
