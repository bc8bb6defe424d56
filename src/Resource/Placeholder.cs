using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Zenvitor.AirPlayer.Resource
{
    /// <summary>
    /// Blank placeholders for the missing art: a transparent square with a thin grey outline, made
    /// once per member name.
    /// </summary>
    internal static class Placeholder
    {
        private static readonly Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap>();
        private static readonly Dictionary<string, Icon> icons = new Dictionary<string, Icon>();

        public static Bitmap GetImage(int size, [CallerMemberName] string name = "")
        {
            lock (images)
            {
                Bitmap bmp;
                if (!images.TryGetValue(name, out bmp))
                {
                    bmp = new Bitmap(size, size);
                    using (Graphics g = Graphics.FromImage(bmp))
                    using (Pen pen = new Pen(Color.FromArgb(160, Color.Gray)))
                    {
                        g.Clear(Color.Transparent);
                        g.DrawRectangle(pen, 0, 0, size - 1, size - 1);
                    }
                    images[name] = bmp;
                }
                return bmp;
            }
        }

        public static Icon GetIcon(int size, [CallerMemberName] string name = "")
        {
            lock (icons)
            {
                Icon icon;
                if (!icons.TryGetValue(name, out icon))
                {
                    icon = Icon.FromHandle(GetImage(size, name).GetHicon());
                    icons[name] = icon;
                }
                return icon;
            }
        }
    }
}
