using System.Drawing;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// 界面字体, sized in pixels and scaled with the display DPI.
    /// </summary>
    public static class Fonts
    {
        private const string FontFamilyName = "Arial";

        public static readonly Font Font11 = Create(11, FontStyle.Regular);
        public static readonly Font Font12 = Create(12, FontStyle.Regular);
        public static readonly Font Font14 = Create(14, FontStyle.Regular);
        public static readonly Font Font14Bold = Create(14, FontStyle.Bold);
        public static readonly Font Font16 = Create(16, FontStyle.Regular);
        public static readonly Font Font16Bold = Create(16, FontStyle.Bold);
        public static readonly Font Font18 = Create(18, FontStyle.Regular);
        public static readonly Font Font24Bold = Create(24, FontStyle.Bold);
        public static readonly Font Font32 = Create(32, FontStyle.Regular);

        private static Font Create(float pixels, FontStyle style)
        {
            return new Font(FontFamilyName, DpiHelper.GetScaledValue(pixels, ScaleXY.Y), style, GraphicsUnit.Pixel);
        }
    }

    public static class StrFormat
    {
        /// <summary>
        /// 水平垂直居中
        /// </summary>
        public static StringFormat BothCentered
        {
            get { return new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center }; }
        }
    }

    public static class FontHelper
    {
        /// <summary>
        /// Returns the largest font of the family whose drawn text is at most widthRatio of the
        /// area's width and whose line height is at most heightRatio of its height; realWidth is
        /// the text's drawn width in that font.
        /// </summary>
        public static Font CalcSuitableFont(string text, Size area, float widthRatio, float heightRatio, string fontFamily, out float realWidth)
        {
            float maxWidth = area.Width * widthRatio;
            float maxHeight = area.Height * heightRatio;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Font font = new Font(fontFamily, 6f, GraphicsUnit.Pixel);
                realWidth = g.MeasureString(text, font).Width;
                for (float size = 7f; ; size += 1f)
                {
                    Font next = new Font(fontFamily, size, GraphicsUnit.Pixel);
                    float width = g.MeasureString(text, next).Width;
                    if (width > maxWidth || next.GetHeight(g) > maxHeight)
                    {
                        next.Dispose();
                        return font;
                    }
                    font.Dispose();
                    font = next;
                    realWidth = width;
                }
            }
        }
    }
}
