// Stand-in for the maker's common library (Zenvitor.CommUtilities): CommInfo and its parts.
// What the app tells the library about itself: its main window (CommWindowInfo), its product,
// version, language and licence settings (CommAppInfo), and its web pages (CommUrlInfo). The
// library's dialogs and the licence code read them from CommInfo.
using System;
using System.Drawing;
using Zenvitor.CommUtilities.License;

namespace Zenvitor.CommUtilities
{
    public static class CommProduct
    {
        /// <summary>The maker's product ids.</summary>
        public enum enumProductID
        {
            velredex_aj,
            velredex_ai,
            zenvitor_ai,
            zenvitor_oai,
            zenvitor_ao,
        }
    }

    /// <summary>How a copy is activated: one licence, or one licence with a trial before it.</summary>
    public enum enumAppActivateType
    {
        Single,
        SingleWithTrial,
    }

    public class CommWindowInfo
    {
        /// <summary>The app's main window.</summary>
        public IntPtr Handle { get; set; }

        /// <summary>The icon the library's dialogs show.</summary>
        public Icon Icon { get; set; }
    }

    public class CommAppInfo
    {
        public string Version { get; set; }
        public string Language { get; set; }
        public CommProduct.enumProductID AppID { get; set; }
        public enumAppActivateType ActivateType { get; set; }

        /// <summary>Where the licence and trial data are kept.</summary>
        public enumLicenseLocation LicenseSaveLocation { get; set; }

        /// <summary>Checks a licence code against the e-mail address; null: the code alone is checked.</summary>
        public ILicenseComparer LicenseCompare { get; set; }
    }

    public class CommUrlInfo
    {
        public string Home { get; set; }
        public string Order { get; set; }
        public string Renew { get; set; }
        public string Forum { get; set; }
        public string FAQ { get; set; }
        public string Support { get; set; }
    }

    public static class CommInfo
    {
        public static CommWindowInfo WindowInfo { get; set; }
        public static CommAppInfo AppInfo { get; set; }
        public static CommUrlInfo UrlInfo { get; set; }

        public static void Init(CommWindowInfo windowInfo, CommAppInfo appInfo, CommUrlInfo urlInfo)
        {
            WindowInfo = windowInfo;
            AppInfo = appInfo;
            UrlInfo = urlInfo;
            if (appInfo != null)
            {
                CommLog.Info("CommInfo", "Init", string.Format("{0} {1}, {2}, {3}, licence at {4}.",
                    appInfo.AppID, appInfo.Version, appInfo.Language, appInfo.ActivateType, appInfo.LicenseSaveLocation));
            }
        }

        /// <summary>Forgets what Init was given.</summary>
        public static void Dispose()
        {
            WindowInfo = null;
            AppInfo = null;
            UrlInfo = null;
            CommLog.Info("CommInfo", "Dispose", "Released.");
        }
    }
}
