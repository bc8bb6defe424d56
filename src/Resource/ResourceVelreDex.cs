/*
 * The ResourceVelreDex images the skin tables (ResTable.cs, LargeVelreDexResTable.cs) read. The art is
 * missing: each is a blank placeholder of the size the skin expects (see Placeholder).
 */
using System.Drawing;

namespace Zenvitor.AirPlayer.Resource
{
    internal static class ResourceVelreDex
    {
        public static Bitmap about_logo { get { return Placeholder.GetImage(64); } }
        public static Bitmap about_logo_x2 { get { return Placeholder.GetImage(128); } }
        public static Bitmap logo { get { return Placeholder.GetImage(20); } }
        public static Bitmap logo_x2 { get { return Placeholder.GetImage(40); } }
        public static Icon velredex { get { return Placeholder.GetIcon(32); } }
    }
}
