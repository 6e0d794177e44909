using System.Drawing;

namespace ExchangeMailBoxRecovery.Properties
{
    /// <summary>
    /// The program's menu and button images. The art is not part of this source, so each one is
    /// a blank placeholder of the toolbar's size.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap file => Blank();
        internal static Bitmap open => Blank();
        internal static Bitmap start => Blank();
        internal static Bitmap stop => Blank();

        internal static Bitmap AboutImage() => Blank();
        internal static Bitmap ExitImage() => Blank();
        internal static Bitmap ManualImage() => Blank();
        internal static Bitmap OpenImage() => Blank();
        internal static Bitmap SaveImage() => Blank();
        internal static Bitmap WebImage() => Blank();
    }
}
