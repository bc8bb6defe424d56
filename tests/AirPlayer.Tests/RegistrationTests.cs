using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;
using Zenvitor.CommUtilities.License;

namespace Zenvitor.AirPlayer.Tests
{
    public class RegistrationTests
    {
        private static void Click(Form form, string button)
        {
            Ui.Field<Button>(form, button).PerformClick();
        }

        private static void SetFirstRun(int daysAgo)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LicenseManager.TrialFilePath));
            File.WriteAllText(LicenseManager.TrialFilePath, "[Trial]\nFirstRun=" + DateTime.Today.AddDays(-daysAgo).ToString("yyyy-MM-dd") + "\n");
        }

        [Theory]
        [InlineData("abc", "CODE-1", "InvalidEmail")]
        [InlineData("user@example.com", " ", "InvalidLicense")]
        [InlineData("user@example.com", "CODE-1", "InvalidLicense")]
        public void RegisterRefusesBadInputAndTheLicenceServerRefusesTheCode(string email, string code, string messageKey)
        {
            var seen = Ui.Answer(() =>
            {
                using (RegisterForm form = new RegisterForm())
                {
                    Ui.Field<TextBox>(form, "txtEmail").Text = email;
                    Ui.Field<TextBox>(form, "txtCode").Text = code;
                    Ui.Call(form, "btnRegister_Click", form, EventArgs.Empty);
                }
            }, f => f.Close());

            Assert.Equal(new[] { "MessageBoxForm: " + Lang.Get(messageKey).Replace("[#NewLine#]", "\n") + " | " + Lang.Get("OK") }, seen);
            Assert.False(RegisterMgr.IsRegistered);
        }

        [Theory]
        [InlineData(0, 3, "TrialReminderForm", "btnEvaluate", true)]
        [InlineData(1, 3, "TrialReminderFormNew", "btnEvaluate", false)]
        [InlineData(0, 30, "TrialExpiredForm", "btnCancel", false)]
        public void WarnTrialPicksTheDialog(int isCN, int daysAgo, string dialog, string button, bool goesOn)
        {
            SetFirstRun(daysAgo);
            AppConfig.AppIsCN = isCN;
            bool result = true;
            var seen = Ui.Answer(() => result = TrialHelper.WarnTrial(null), f => Click(f, button));
            AppConfig.AppIsCN = 0;

            Assert.Single(seen);
            Assert.StartsWith(dialog + ":", seen[0]);
            Assert.Equal(goesOn, result);
            if (dialog == "TrialReminderForm")
            {
                Assert.Contains(Lang.Get("TrialDaysLeft").Replace("[#Days#]", "4"), seen[0]);
            }
        }

        [Fact]
        public void ProStartCheckLicenseShowsTheTrialDialog()
        {
            SetFirstRun(0);
            var seen = Ui.Answer(() =>
            {
                using (AppMainForm form = new AppMainForm())
                {
                    Ui.Call(form, "CheckLicense");
                }
            }, f => Click(f, "btnEvaluate"));

            Assert.Single(seen);
            Assert.StartsWith("TrialReminderForm:", seen[0]);
        }

        [Theory]
        [InlineData("version={0}\nurl=file:///nowhere/setup.exe\n", "UpdateLatest")]
        [InlineData("version=99.0\nurl=file:///nowhere/setup.exe\n", "UpdateAvailable")]
        [InlineData(null, "UpdateCheckFailed")]
        public void CheckUpdateComparesWithTheLatestVersion(string manifest, string messageKey)
        {
            string path = Path.Combine(Ui.ConfigHome, "manifest-" + Guid.NewGuid().ToString("N") + ".txt");
            if (manifest != null)
            {
                File.WriteAllText(path, string.Format(manifest, App.Version));
            }
            UpdateChecker.ManifestAddress = path;
            var seen = Ui.Answer(() =>
            {
                AppMainForm form = new AppMainForm();
                IntPtr handle = form.Handle;
                Ui.Call(form, "CheckUpdate", true);
            }, f => f.DialogResult = DialogResult.No, 1);

            Assert.Single(seen);
            Assert.Contains(Lang.Get(messageKey).Replace("[#version#]", "99.0"), seen[0]);
        }

        /// <summary>An empty file, a missing one (the request fails), or no address at all.</summary>
        [Theory]
        [InlineData("empty-setup.exe")]
        [InlineData("missing-setup.exe")]
        [InlineData(null)]
        public void AcceptedUpdateThatFailsToDownloadSaysSo(string setup)
        {
            bool withAddress = setup != null;
            Directory.CreateDirectory(Ui.ConfigHome);
            File.WriteAllText(Path.Combine(Ui.ConfigHome, "empty-setup.exe"), "");
            string manifest = Path.Combine(Ui.ConfigHome, "manifest-empty.txt");
            File.WriteAllText(manifest, "version=99.0\n" + (withAddress ? "url=" + new Uri(Path.Combine(Ui.ConfigHome, setup)).AbsoluteUri + "\n" : ""));
            UpdateChecker.ManifestAddress = manifest;
            Logger.Initialize();
            long logStart = new FileInfo(Config.LogFile).Length;
            var seen = Ui.Answer(() =>
            {
                AppMainForm form = new AppMainForm();
                IntPtr handle = form.Handle;
                Ui.Call(form, "CheckUpdate", true);
            }, f => ((Button)f.AcceptButton).PerformClick(), withAddress ? 2 : 1);

            if (withAddress)
            {
                Assert.Equal(2, seen.Count);
                Assert.Contains(Lang.Get("DownloadFailed"), seen[1]);
            }
            else
            {
                // Without an address the helper's own check runs and logs it; nothing else shows.
                Assert.True(Desktop.Wait(() => File.ReadAllText(Config.LogFile).Substring((int)logStart).Contains("Can't start download, url is empty."), 10));
                Assert.Single(seen);
            }
        }
    }
}
