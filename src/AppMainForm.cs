/*
 * The main window's frame: MainFrameForm's header and buttons, plus the Pro edition's licence check
 * and update check at start.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Zenvitor.AirPlayer.BaseForms;
using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer
{
    public class AppMainForm : MainFrameForm
    {
        /// <summary>
        /// Without a licence the trial dialog shows: days left, or expired.
        /// </summary>
        protected void CheckLicense()
        {
            if (!RegisterMgr.IsRegistered)
            {
                Logger.Info("No licence, trial.");
                TrialHelper.WarnTrial(this);
            }
        }

        /// <summary>
        /// Compares with the latest version off the UI thread. A newer one is offered and, when
        /// accepted, downloaded and its installer started. Only a manual check reports failure or
        /// being up to date.
        /// </summary>
        protected void CheckUpdate(bool manual)
        {
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                string latestVersion, downloadUrl, error;
                if (!UpdateChecker.Check(out latestVersion, out downloadUrl, out error))
                {
                    Logger.WarnFormat("Update check failed, {0}.", error);
                    if (manual)
                    {
                        SafeInvokeCallback(() => MessageBoxForm.Show(this, Lang.Get("UpdateCheckFailed"), App.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning));
                    }
                    return;
                }
                Logger.InfoFormat("Latest version: {0}, current: {1}.", latestVersion, App.Version);
                SafeInvokeCallback(() =>
                {
                    if (!UpdateChecker.IsNewer(latestVersion, App.Version))
                    {
                        if (manual)
                        {
                            MessageBoxForm.Show(this, Lang.Get("UpdateLatest"), App.Name, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        return;
                    }
                    if (MessageBoxForm.Show(this, Lang.Get("UpdateAvailable").Replace("[#version#]", latestVersion), App.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DownloadUpdate(downloadUrl);
                    }
                });
            });
        }

        /// <summary>
        /// The progress shows in the window title.
        /// </summary>
        private void DownloadUpdate(string url)
        {
            DownloadHelper downloader = new DownloadHelper(url, FileDirectoryHelper.GetDownloadFilePath(url));
            downloader.ProgressChanged += (s, e) => SafeInvokeCallback(() =>
            {
                Text = string.Format("{0} - {1}%", App.Name, e.Total > 0 ? e.Cur * 100 / e.Total : 0);
            });
            downloader.DownloadFailed += (s, e) => SafeInvokeCallback(() =>
            {
                Text = App.Name;
                MessageBoxForm.Show(this, Lang.Get("DownloadFailed"), App.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            });
            downloader.DownloadCompleted += (s, e) => SafeInvokeCallback(() =>
            {
                Text = App.Name;
                Logger.InfoFormat("Update downloaded: {0}.", downloader.SavedPath);
                try
                {
                    Process.Start(downloader.SavedPath);
                }
                catch (Exception ex)
                {
                    Logger.ErrorFormat("Error in running update installer, {0}, {1}.", downloader.SavedPath, ex.Message);
                }
            });
            downloader.StartDownload();
        }
    }
}
