using System.Reflection;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer.Controls
{
    /// <summary>
    /// WebBrowser that can zoom its page.
    /// </summary>
    public class ZoomableBrower : WebBrowser
    {
        private const int OLECMDID_OPTICAL_ZOOM = 63;
        private const int OLECMDEXECOPT_DONTPROMPTUSER = 2;

        /// <summary>
        /// Sets the page zoom in percent through the browser's ExecWB command; throws where the
        /// browser has no such command.
        /// </summary>
        public void Zoom(int percent)
        {
            object browser = ActiveXInstance;
            browser.GetType().InvokeMember("ExecWB", BindingFlags.InvokeMethod, null, browser,
                new object[] { OLECMDID_OPTICAL_ZOOM, OLECMDEXECOPT_DONTPROMPTUSER, percent, null });
        }
    }
}
