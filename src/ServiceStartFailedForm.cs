/*
 * Shows a modal dialog saying the AirPlay service failed to start and, when the reason is that
 * Bonjour is not running, offers to start or install Bonjour. The static Show builds the form from
 * a reason, which decides whether the Start Service button appears and what the reason label says.
 * Start Service first checks whether Bonjour already runs. If Bonjour is installed, it starts the
 * service directly when running as administrator, or else relaunches this executable elevated with
 * "startservice". If Bonjour is absent, it offers to run a bundled installer checked by MD5,
 * falling back to BonjourInstallForm.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Zenvitor;
using Zenvitor.CommUtilities;
using Zenvitor.AirPlayer.Controls;

namespace Zenvitor.AirPlayer
{
    public partial class ServiceStartFailedForm : PopupFrameForm
    {
        #region Fields
        /// <summary>
        /// Bundled installers in the startup folder; Environment.Is64BitOperatingSystem chooses
        /// which one is checked and run.
        /// </summary>
        private static readonly string innerBonjourInstallFilex86 = Path.Combine(Application.StartupPath, "Bonjour.msi");
        private static readonly string innerBonjourInstallFilex64 = Path.Combine(Application.StartupPath, "Bonjour64.msi");
        #endregion // Fields

        #region Construction
        public enum FailureReason
        {
            None,
            AppleServiceNotRunning,
            StartAirtunesServerFail,
            StartAirplayServerFail,
            StartMirrorServerFail,
        }

        /// <summary>
        /// The form is disposed as soon as ShowDialog returns.
        /// </summary>
        public static void Show(Form callerForm, FailureReason reason)
        {
            using (var form = new ServiceStartFailedForm(reason))
            {
                form.ShowDialog(callerForm);
            }
        }

        public ServiceStartFailedForm.FailureReason Reason { get; set; }

        /// <summary>
        /// OnLanguageChanged runs here while Reason is still None, so the reason label stays empty
        /// until OnLoad fills it.
        /// </summary>
        private ServiceStartFailedForm()
        {
            InitializeComponent();
            this.Reason = ServiceStartFailedForm.FailureReason.None;

            lblTitle.Font = Fonts.Font18;
            picIcon.Image = ResMgr.Table.MessageBoxError;

            btnStartService.MinimumSize = new Size(DpiHelper.GetScaledValue(100, ScaleXY.X), 0);

            this.OnLanguageChanged();
        }

        private ServiceStartFailedForm(ServiceStartFailedForm.FailureReason reason) : this()
        {
            this.Reason = reason;
            // The button is shown and enabled only for AppleServiceNotRunning; for every other
            // reason the user has just OK and the solution link.
            btnStartService.Enabled = btnStartService.Visible = this.Reason == ServiceStartFailedForm.FailureReason.AppleServiceNotRunning;
        }
        #endregion // Construction

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // This is repeated here because the constructor chain filled the label before the
            // reason constructor assigned Reason.
            lblReason.Text = this.GetReasonText();

            UpdateLayout();
        }
        #endregion // Overrides

        #region Event handlers
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult Cancel; setting OK here ends ShowDialog
            // with OK instead.
            this.DialogResult = DialogResult.OK;
        }

        private void lnkCheckSolution_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FileManager.OpenUrl(Urls.FixAirPlayProblems);
        }

        private void btnStartService_Click(object sender, EventArgs e)
        {
            // If Bonjour is already running, success is reported and the dialog closes without
            // starting anything.
            if (ServiceHelper.ServiceIsRunning(AirPlayLib.BonjourService))
            {
                MessageBoxForm.Show(this, Lang.Get("ServiceRunning").Replace("[#svr#]", "Bonjour"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            else
            {
                TryStartBonjourService();
            }
        }
        #endregion // Event handlers

        #region Private methods
        private void UpdateLayout()
        {
            this.SuspendLayout();

            lblTitle.Size = DpiHelper.GetScaledSize(360, 48);
            lblReason.Size = DpiHelper.GetScaledSize(360, 36);
            // The reason label sits directly under the title after both are rescaled, so their gap
            // follows the title's scaled height.
            lblReason.Top = lblTitle.Bottom;

            btnStartService.UpdateWidth();

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.Text = App.Name;
            lblTitle.Text = Lang.Get("FailStartAirPlaySvr");
            lblReason.Text = GetReasonText();
            btnStartService.Text = Lang.Get("StartService");
            lnkCheckSolution.Text = Lang.Get("CheckSolution");
            btnOK.Text = Lang.Get("OK");
            this.UpdateLayout();
        }

        /// <summary>
        /// Only AppleServiceNotRunning has text; every other reason yields an empty label.
        /// </summary>
        private string GetReasonText()
        {
            switch (this.Reason)
            {
                case ServiceStartFailedForm.FailureReason.AppleServiceNotRunning:
                    return Lang.Get("ServiceNotRunning").Replace("[#svr#]", "Bonjour");
            }

            return "";
        }

        private void TryStartBonjourService()
        {
            if (ServiceHelper.HasService(AirPlayLib.BonjourService))
            {
                // Without administrator rights, starting is handed to an elevated copy of this
                // program, and this dialog stays open.
                if (!ServiceHelper.IsAdministratorRun())
                {
                    RunAsAdministratorToStartService();
                    return;
                }

                string err;
                bool ret = ServiceHelper.StartService(AirPlayLib.BonjourService, out err);
                if (ret)
                {
                    MessageBoxForm.Show(this, Lang.Get("ServiceRunning").Replace("[#svr#]", "Bonjour"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                }
                else
                {
                    // After a failed start the dialog stays open, so the user can try again or
                    // open the solution link.
                    MessageBoxForm.Show(this, Lang.Get("FailedToStartService").Replace("[#svr#]", "Bonjour"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                if (MessageBoxForm.Show(this, Lang.Get("InstallServiceTip").Replace("[#svr#]", "Bonjour"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.InstallBonjourService();
                }
            }
        }

        private void InstallBonjourService()
        {
            // This becomes true once the installer process has started and exited, whatever the
            // installer did.
            var installResult = false;
            if (this.CheckBonjourInstallFile())
            {
                var process = new Process();
                process.StartInfo.FileName = Environment.Is64BitOperatingSystem ? innerBonjourInstallFilex64 : innerBonjourInstallFilex86;
                try
                {
                    process.Start();
                    process.WaitForExit();

                    installResult = true;
                }
                catch (Exception ex)
                {
                    Logger.ErrorFormat("Error in run bonjour install file, {0}, {1}.", process.StartInfo.FileName, ex.Message);
                    installResult = false;
                }
                process.Dispose();
            }

            // When the bundled file is missing, has a different hash or fails to launch,
            // BonjourInstallForm is shown instead.
            if (!installResult)
            {
                using (var frm = new BonjourInstallForm())
                {
                    frm.ShowDialog(this);
                }
            }

            // The dialog closes only if Bonjour is really running afterwards; otherwise it stays
            // open.
            if (ServiceHelper.ServiceIsRunning(AirPlayLib.BonjourService))
            {
                this.Close();
            }
        }

        /// <summary>
        /// The file for the OS bitness must exist and its uppercase MD5 from GetFileMD5 must equal
        /// the fixed value, so a missing or altered file yields false.
        /// </summary>
        private bool CheckBonjourInstallFile()
        {
            // The Bonjour.msi is included in the installation file.
            if (Environment.Is64BitOperatingSystem)
            {
                return File.Exists(innerBonjourInstallFilex64) && FileManager.GetFileMD5(innerBonjourInstallFilex64) == "60788B90DFF35B2EE68BFA967D7137AA";
            }
            else
            {
                return File.Exists(innerBonjourInstallFilex86) && FileManager.GetFileMD5(innerBonjourInstallFilex86) == "3F430C47598ECD5330EA952216A0AB16";
            }
        }

        private void RunAsAdministratorToStartService()
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = Environment.CurrentDirectory;
            startInfo.FileName = Application.ExecutablePath;
            // The "runas" verb with UseShellExecute asks Windows for elevation; if the user
            // declines, Process.Start throws and the error is only logged.
            startInfo.Verb = "runas";
            startInfo.Arguments = "startservice";

            try
            {
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }
        #endregion // Private methods
    }
}
