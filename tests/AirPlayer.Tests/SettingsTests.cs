using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer.Tests
{
    /// <summary>
    /// Settings, command line, language, Options, help pages, feedback and exit.
    /// </summary>
    public class SettingsTests
    {
        private static string LangFolder
        {
            get { return Path.Combine(AppProcess.AppDir, "APLang"); }
        }

        [Fact]
        public void SettingsLoadDefaultsWithoutIniAndReadBackWhatWasSaved()
        {
            string root = Path.Combine(Path.GetTempPath(), "airplayer-test-" + Guid.NewGuid().ToString("N"));
            string appFolder = Path.Combine(root, "app"), outFolder = Path.Combine(root, "out");
            AppConfig.AppLanguage = "";
            AppConfig.LoadConfig(outFolder, appFolder);
            Assert.Equal(Path.Combine(appFolder, "AirPlayerConfig.ini"), AppConfig.FileConfig);
            Assert.False(File.Exists(AppConfig.FileConfig));
            Assert.Equal(new object[] { "English", true, "1080P", 3, "MP4", "Standard", outFolder },
                new object[] { AppConfig.AppLanguage, AppConfig.AppExitConfirm, AppConfig.AppViewQuality, AppConfig.AppRenderMode, AppConfig.OutputVideoFileFormat, AppConfig.RecVideoQuality, AppConfig.OutputAutoSaveDir });
            Assert.True(Directory.Exists(outFolder));

            AppConfig.AppLanguage = "German";
            AppConfig.AppExitConfirm = false;
            AppConfig.AppFullscreenOnShow = AppConfig.AppTopmostOnShow = true;
            AppConfig.AppViewQuality = "IPHONE6";
            AppConfig.AppRenderMode = 1;
            AppConfig.OutputVideoFileFormat = "AVI";
            AppConfig.RecVideoQuality = "High";
            AppConfig.RecAudioInput = "Recording";
            AppConfig.RecOpenFolderOnFinish = false;
            AppConfig.RecAutoStartAfterRotate = false;
            AppConfig.SaveConfig();

            // The saved folder wins over a later -outFolder.
            AppConfig.AppLanguage = "";
            AppConfig.RecAutoStartAfterRotate = true;
            AppConfig.LoadConfig(Path.Combine(root, "other"), appFolder);
            Assert.Equal(new object[] { "German", false, true, true, "IPHONE6", 1, "AVI", "High", "Recording", false, false, outFolder },
                new object[] { AppConfig.AppLanguage, AppConfig.AppExitConfirm, AppConfig.AppFullscreenOnShow, AppConfig.AppTopmostOnShow, AppConfig.AppViewQuality, AppConfig.AppRenderMode,
                    AppConfig.OutputVideoFileFormat, AppConfig.RecVideoQuality, AppConfig.RecAudioInput, AppConfig.RecOpenFolderOnFinish, AppConfig.RecAutoStartAfterRotate, outFolder });
        }

        [Theory]
        [InlineData("-outFolder /o -appFolder /a -appLang German -reportType tp", "/o", "/a", "German", "tp")]
        [InlineData("startservice -reportType tp -appLang", "", "", "", "tp")]
        public void CommandLineGivesFoldersLanguageAndType(string line, string outFolder, string appFolder, string lang, string type)
        {
            object[] args = { ("Zenvitor.AirPlayer.exe " + line).Split(' '), null, null, null, null };
            typeof(AppConfig).Assembly.GetType("Zenvitor.AirPlayer.Program")
                .GetMethod("ParseCmdLines", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
            Assert.Equal(new object[] { outFolder, appFolder, lang, type }, args.Skip(1).ToArray());
        }

        /// <summary>
        /// The Online edition's argument, encoded as README shows, decodes into what ParseOnlineArgs
        /// takes; a bad one gives no token, which ParseOnlineArgs refuses ("Invalid online params").
        /// </summary>
        [Theory]
        [InlineData("parent=token&lang=de&channel=web&handle=42", "token", "de", "web", "42")]
        [InlineData("handle=1&lang=&parent=a&parent=b", "a", "", "", "1")]
        [InlineData(null, "", "", "", "")]
        public void OnlineArgumentDecodesIntoItsFields(string text, string parent, string lang, string channel, string handle)
        {
            string code = text == null ? "not an argument!" : Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            string[] got = new string[4];
            ArgumentHelper.GetArgsFromStr(CommUtilities.Utils.DecryptString(code, ""), out got[0], out got[1], out got[2], out got[3]);
            Assert.Equal(new[] { parent, lang, channel, handle }, got);
        }

        [Theory]
        [InlineData("de", "German", "de")]
        [InlineData("ja", "Japanese", "jp")]
        [InlineData("br", "PortugueseBrazil", "pt")]
        [InlineData("sl", "Slovenian", "en")]
        [InlineData("xx", "", "en")]
        public void LanguageCodesAndNamesMap(string code, string name, string codeBack)
        {
            Assert.Equal(name, LanguageHelper.LangCodeToName(code));
            Assert.Equal(codeBack, LanguageHelper.GetLanguageCode(name));
        }

        [Fact]
        public void LanguageMenuListsTheLanguagesAndSwitchesTheTexts()
        {
            Lang.Init(LangFolder, true);
            LanguageHelper.ChangeLanguage("English");
            int changed = 0;
            LanguageHelper.LangChangedEventHanler count = () => changed++;
            LanguageHelper.LanguageChanged += count;
            try
            {
                ToolStripMenuItem menu = new ToolStripMenuItem();
                LanguageHelper.LoadUILangItems(menu);
                ToolStripMenuItem[] items = menu.DropDownItems.Cast<ToolStripMenuItem>().ToArray();
                Assert.Equal(new[] { "English", "Deutsch" }, items.Select(i => i.Text));
                Assert.Equal(new[] { true, false }, items.Select(i => i.Checked));

                items[1].PerformClick();
                Assert.Equal(new object[] { "German", "Bereit", 1, false, true },
                    new object[] { AppConfig.AppLanguage, Lang.Get("Ready"), changed, items[0].Checked, items[1].Checked });
            }
            finally
            {
                LanguageHelper.LanguageChanged -= count;
                LanguageHelper.ChangeLanguage("English");
            }
        }

        [Theory]
        [InlineData("German", "German", "Bereit")]
        [InlineData("", "English", "Ready")]
        [InlineData("Klingon", "English", "Ready")]
        public void StartLanguageIsTheSettingOrEnglish(string setting, string expected, string ready)
        {
            Lang.Init(LangFolder, true);
            AppConfig.AppLanguage = setting;
            LangInfo info = (LangInfo)typeof(LanguageHelper).GetMethod("CheckCurrentLanguage", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Lang.CurrentLanguageName = info.LanguageName;
            Assert.Equal(new[] { expected, expected, ready }, new[] { info.LanguageName, AppConfig.AppLanguage, Lang.Get("Ready") });
            Lang.CurrentLanguageName = "English";
        }

        [Fact]
        public void MissingLanguageFolderLeavesKeysAndAnEmptyMenu()
        {
            try
            {
                Lang.Init(Path.Combine(Path.GetTempPath(), "airplayer-no-lang-" + Guid.NewGuid().ToString("N")), true);
                AppConfig.AppLanguage = "English";
                ToolStripMenuItem menu = new ToolStripMenuItem();
                LanguageHelper.LoadUILangItems(menu);
                LanguageHelper.ChangeLanguage("German");
                Assert.Equal(new object[] { 0, "English", "Ready" }, new object[] { menu.DropDownItems.Count, AppConfig.AppLanguage, Lang.Get("Ready") });
            }
            finally
            {
                Lang.Init(LangFolder, true);
            }
        }

        [Fact]
        public void OptionsShowTheSettingsAndSaveThemOnOkOnly()
        {
            string appFolder = Path.Combine(Path.GetTempPath(), "airplayer-test-" + Guid.NewGuid().ToString("N"));
            AppConfig.LoadConfig(Path.Combine(appFolder, "out"), appFolder);
            AppConfig.AppExitConfirm = true;
            AppConfig.AppViewQuality = "1080P";
            string changed = "";
            System.ComponentModel.PropertyChangedEventHandler record = (s, e) => changed += e.PropertyName + " ";
            AppConfig.PropertyChanged += record;
            try
            {
                bool[] shown = new bool[2];
                for (int n = 0; n < 2; n++)
                {
                    string button = n == 0 ? "btnCancel_Click" : "btnOk_Click";
                    Ui.Answer(() => OptionsForm.ShowForm(null), form =>
                    {
                        CheckBox confirm = Ui.Field<CheckBox>(form, "chkConfirmOnClose");
                        ComboBox quality = Ui.Field<ComboBox>(form, "cboViewQuality");
                        shown[n] = confirm.Checked && quality.SelectedIndex == 1;
                        confirm.Checked = false;
                        quality.SelectedIndex = 2;
                        Ui.Call(form, button, null, EventArgs.Empty);
                    });
                    Assert.True(shown[n]);
                    if (n == 0)
                    {
                        Assert.Equal(new object[] { true, "1080P", false, false }, new object[] { AppConfig.AppExitConfirm, AppConfig.AppViewQuality, changed.Contains("AppViewQuality"), File.Exists(AppConfig.FileConfig) });
                    }
                }
                string ini = File.ReadAllText(AppConfig.FileConfig);
                Assert.Equal(new object[] { false, "IPHONE6", true, true }, new object[] { AppConfig.AppExitConfirm, AppConfig.AppViewQuality, ini.Contains("ExitConfirm=0"), ini.Contains("ViewQuality=IPHONE6") });
                Assert.Contains("AppViewQuality", changed); // MainForm offers the reconnect on it
            }
            finally
            {
                AppConfig.PropertyChanged -= record;
            }
        }

        /// <summary>
        /// Options shows a saved value when the list has it (any case), else the default, which it
        /// then saves; without fix the value stays, and a list whose texts do not match is left empty.
        /// </summary>
        [Theory]
        [InlineData("1080p", true, 2, "1080p", 1)]
        [InlineData("8K", true, 2, "720P", 0)]
        [InlineData("8K", false, 2, "8K", -1)]
        [InlineData("1080P", true, 1, "1080P", -1)]
        public void OptionsListsShowTheSavedValueOrTheDefault(string value, bool fix, int texts, string expected, int selected)
        {
            ComboBox combo = new ComboBox();
            string result = OptionsForm.LoadItemsWithFix(ref combo, new[] { "720P", "1080P" }, value, "720P", new[] { "720p", "1080p" }.Take(texts).ToArray(), fix);
            Assert.Equal(new object[] { expected, selected }, new object[] { result, combo.SelectedIndex });
        }

        [Theory]
        [InlineData("res://ieframe.dll/dnserrordiagoff.htm#https://www.velredex.com/airplayer/help.html", true)]
        [InlineData("file:///opt/airplayer/Help/help.html", false)]
        [InlineData("", false)]
        public void HelpPageFailureIsTheBrowsersErrorPage(string url, bool unconnected)
        {
            Assert.Equal(unconnected, Urls.IsUnconnectedUrl(url));
        }

        [Fact]
        public void OnlineHelpPageUpdatesTheFixAirPlayLink()
        {
            string before = Urls.FixAirPlayProblems;
            try
            {
                StringHelper.UpdateFixAirPlayUrl("<a href=\"https://www.velredex.com/forum/\">Forum</a>");
                Assert.Equal(before, Urls.FixAirPlayProblems);
                StringHelper.UpdateFixAirPlayUrl("<p><a href=\"https://www.velredex.com/kb/Fix-AirPlay-2.html\">Fix</a></p>");
                Assert.Equal("https://www.velredex.com/kb/Fix-AirPlay-2.html", Urls.FixAirPlayProblems);
            }
            finally
            {
                Urls.FixAirPlayProblems = before;
            }
        }

        [Fact]
        public void ExitAsksNoKeepsTheWindowYesStopsAndSaves()
        {
            using (DeviceSession session = new DeviceSession("-appLang German"))
            {
                AppProcess app = session.App;
                Desktop desktop = session.Desktop;
                session.WaitStarted();
                Assert.StartsWith("ok", session.Device("mirror 7 750 1334"));
                Thread.Sleep(1000);
                Rectangle main = session.MainBounds;
                Point close = new Point(main.Right - 18, main.Top + 18);

                desktop.Click(close);
                desktop.ClickNamed("Nein");
                Assert.True(Desktop.Wait(() => desktop.FindWindows("^Nein$").Count == 0));
                Thread.Sleep(1000);
                Assert.False(app.Process.HasExited);

                desktop.Click(close);
                Rectangle dontAsk = desktop.Bounds(desktop.WaitForWindow("^Nicht mehr fragen$"));
                desktop.Click(new Point(dontAsk.X + 7, dontAsk.Y + dontAsk.Height / 2));
                desktop.ClickNamed("Ja");
                Assert.True(app.Process.WaitForExit(20000), app.Log);
                Assert.Contains("AirPlayLib Stopped.", app.Log);
                Assert.Contains("DisconnectAirplayMirrorEx(id=7)", File.ReadAllText(Path.Combine(app.AppFolder, "Zenvitor.AirPlayer.Svr.log")));
                string ini = File.ReadAllText(Path.Combine(app.AppFolder, "AirPlayerConfig.ini"));
                Assert.Contains("ExitConfirm=0", ini);
                Assert.Contains("Language=German", ini);
            }
        }

        [Fact]
        public void FeedbackCopiesTheFourLogFiles()
        {
            using (DeviceSession session = new DeviceSession(""))
            {
                session.WaitStarted();
                Rectangle main = session.MainBounds;
                session.Desktop.Click(new Point(main.Right - 198, main.Top + 18)); // the header's menu button
                Thread.Sleep(1000);
                foreach (string key in "Down Down Down Down Down Right Down Return".Split(' ')) // Help > Feedback
                {
                    session.Desktop.Key(key);
                    Thread.Sleep(300);
                }
                string data = Path.Combine(session.App.Root, "config", "Zenvitor", "AirPlayer");
                Assert.True(Desktop.Wait(() => File.Exists(Path.Combine(data, "Zenvitor.CommUtilities.log")) && File.ReadAllText(Path.Combine(data, "Zenvitor.CommUtilities.log")).Contains("copied to")), session.App.Log);
                string[] files = Directory.GetFiles(Directory.GetDirectories(Path.Combine(data, "Feedback")).Single()).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray();
                Assert.Equal(new[] { "Zenvitor.AirPlayer.Svr.log", "Zenvitor.AirPlayer.log", "Zenvitor.CommUtilities.log", "Zenvitor.Utils.Record.log" }, files);
            }
        }
    }
}
