/*
 * Downloads the Bonjour installer with DownloadHelper2, showing its progress, and runs it when the
 * download completes. The address is Urls.BonjourInstaller unless the ini's Main/BonjourInstallerUrl
 * names another.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.AirPlayer.Controls;
using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer
{
    public class BonjourInstallForm : PopupFrameForm
    {
        private readonly Label lblStatus = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly ImageButtonEx btnCancel = new ImageButtonEx();
        private readonly DownloadHelper2 downloader;

        public BonjourInstallForm()
        {
            Text = App.Name;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = DpiHelper.GetScaledSize(420, 170);
            int margin = DpiHelper.GetScaledValue(20, ScaleXY.X);
            int width = ClientSize.Width - 2 * margin;

            lblStatus.Text = Lang.Get("DownloadingService").Replace("[#svr#]", "Bonjour");
            lblStatus.Bounds = new Rectangle(margin, HEADER_HEIGHT + margin, width, DpiHelper.GetScaledValue(24, ScaleXY.Y));
            progressBar.Bounds = new Rectangle(margin, lblStatus.Bottom + margin / 2, width, DpiHelper.GetScaledValue(16, ScaleXY.Y));

            btnCancel.Text = Lang.Get("Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.BackColorTheme = ImageButtonEx.EnumBackColorTheme.LightGray;
            btnCancel.ForeColorTheme = ImageButtonEx.EnumForeColorTheme.Dark;
            btnCancel.Size = DpiHelper.GetScaledSize(100, 28);
            btnCancel.Location = new Point(ClientSize.Width - margin - btnCancel.Width, ClientSize.Height - margin - btnCancel.Height);
            Controls.AddRange(new Control[] { lblStatus, progressBar, btnCancel });
            CancelButton = btnCancel;

            string url = Ini.Get("Main", "BonjourInstallerUrl", Urls.BonjourInstaller);
            downloader = new DownloadHelper2(url, FileDirectoryHelper.GetDownloadFilePath(url));
            downloader.ProgressChanged += (s, e) => SafeInvokeCallback(() =>
            {
                progressBar.Value = e.Total > 0 ? (int)(e.Cur * 100 / e.Total) : 0;
            });
            downloader.DownloadCompleted += (s, e) => SafeInvokeCallback(OnDownloadCompleted);
            downloader.DownloadFailed += (s, e) => SafeInvokeCallback(() =>
            {
                Logger.ErrorFormat("Failed to download Bonjour, {0}.", downloader.LastErrorMsg);
                lblStatus.Text = Lang.Get("DownloadFailed");
            });
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            downloader.StartDownload();
        }

        protected override void OnClosed(EventArgs e)
        {
            downloader.CancelDownload();
            base.OnClosed(e);
        }

        private void OnDownloadCompleted()
        {
            progressBar.Value = 100;
            lblStatus.Text = Lang.Get("Installing").Replace("[#svr#]", "Bonjour");
            try
            {
                using (Process process = Process.Start(downloader.SavedPath))
                {
                    process.WaitForExit();
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Error in running Bonjour installer, {0}, {1}.", downloader.SavedPath, ex.Message);
                lblStatus.Text = Lang.Get("FailedToStartService").Replace("[#svr#]", "Bonjour");
            }
        }
    }
}
