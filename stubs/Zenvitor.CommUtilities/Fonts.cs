// Stand-in for the maker's common library (Zenvitor.CommUtilities): Fonts.
// The library's dialog fonts (Arial). Sizes are named in pixels at 96 DPI and made in points
// (pixels * 0.75), so GDI+ scales them with the display's DPI.
using System.Drawing;

namespace Zenvitor.CommUtilities
{
    public static class Fonts
    {
        private const string FamilyName = "Arial";

        public static readonly Font Font12 = Create(12, FontStyle.Regular);
        public static readonly Font Font16Bold = Create(16, FontStyle.Bold);
        public static readonly Font Font24Bold = Create(24, FontStyle.Bold);

        private static Font Create(float pixels, FontStyle style)
        {
            return new Font(FamilyName, pixels * 0.75f, style, GraphicsUnit.Point);
        }
    }
}
