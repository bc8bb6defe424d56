/*
 * The project resources that ShadowEffectForm and the skin tables read. The art is missing: each
 * is a blank placeholder (see Resource.Placeholder).
 */
using System.Drawing;
using Zenvitor.AirPlayer.Resource;

namespace Zenvitor.AirPlayer.Properties
{
    internal static class Resources
    {
        public static Icon feedback { get { return Placeholder.GetIcon(32); } }

        /// <summary>
        /// The nine-patch image of the window shadow.
        /// </summary>
        public static readonly Bitmap form_shadow = new Bitmap(32, 32);
    }
}
