using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Zenvitor.AirPlayer.Tests
{
    /// <summary>
    /// The rules the device jobs rest on, on MainForm.Instance in this process: the one-session
    /// rule of OnAirplayReprotConnectInfo and what it shows, UpdateWindowLayout's limits,
    /// GetWindowPixel's mapping, the header's topmost button and title, the frame drawing, the
    /// auto-hiding panel, and a second start's WM_COPYDATA (SHOW_MAIN_WINDOW) built here, since
    /// Mono does not carry it between processes.
    /// </summary>
    public class MainFormRuleTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static MainFormRuleTests()
        {
            // The window is shown, so the engine starts in this process: on a port of this
            // suite's range, logging into a folder of the test's.
            Environment.SetEnvironmentVariable("AIRPLAY_STUB_PORT", Desktop.FreePort().ToString());
            string folder = Path.Combine(Path.GetTempPath(), "airplayer-rules-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Config.SetLogFilePath(Path.Combine(folder, "Zenvitor.AirPlayer.log"), Path.Combine(folder, "Zenvitor.AirPlayer.Svr.log"));
        }

        /// <summary>The main window, shown as Program shows it (its engine starts in this process).</summary>
        private static MainForm Form
        {
            get
            {
                return Ui.Run(() =>
                {
                    MainForm form = MainForm.Instance;
                    if (!form.Visible)
                    {
                        form.Show();
                        Application.DoEvents();
                    }
                    return form;
                });
            }
        }

        private static object Call(object target, string method, params object[] args)
        {
            Type type = target.GetType();
            while (type != null)
            {
                MethodInfo m = type.GetMethod(method, Any | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    return m.Invoke(target, args);
                }
                type = type.BaseType;
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        /// <summary>What the engine's connect-info callback gets back for this report.</summary>
        private static int Report(MainForm form, int type, int status, ulong id)
        {
            object[] args = { new ConnectStatusStruct { iConnectType = type, eConnectStatus = status }, id };
            return (int)Call(form, "OnAirplayReprotConnectInfo", args);
        }

        private static bool Enabled(MainForm form, int button)
        {
            object toolbar = Field<object>(form, "mainToolFrom");
            return ((Control)Call(toolbar, "GetButtonByID", button)).Enabled;
        }

        private static string ConnectStatus(MainForm form)
        {
            return Field<string>(Field<object>(form, "mainStatusForm"), "connectStatus");
        }

        private static ulong Session(MainForm form)
        {
            return Field<ulong>(form, "airPlaySessionID");
        }

        [Fact]
        public void ConnectInfoKeepsOneSessionAndShowsIt()
        {
            MainForm form = Form;
            Ui.Run(() =>
            {
                Assert.Equal(ulong.MaxValue, Session(form));
                Assert.Equal("", ConnectStatus(form));

                // A mirror connects (type 1, status 2): it is the session.
                Assert.Equal(1, Report(form, 1, 2, 5));
                Assert.Equal(5UL, Session(form));
                Assert.True(form.Mirroring);
                Assert.Equal("Mirror - Connected", ConnectStatus(form));
                Assert.True(Enabled(form, MainToolForm.BTN_ID_RECORD));
                Assert.True(Enabled(form, MainToolForm.BTN_ID_SCREENSHOT));
                Assert.True(Enabled(form, MainToolForm.BTN_ID_DISCONNECT));
                Assert.True(Field<Panel>(form, "pnlPicView").Visible);
                Assert.Equal(Field<Control>(form, "picView").Handle.ToInt32(), (int)Call(form, "GetParentWindow", 5UL));

                // Another device is refused, whether it mirrors or plays, and its reports ignored.
                Assert.Equal(0, Report(form, 1, 2, 7));
                Assert.Equal(0, Report(form, 0, 2, 7));
                Assert.Equal(0, Report(form, 1, 3, 7));
                Assert.Equal(0, (int)Call(form, "GetParentWindow", 7UL));
                Assert.Equal(5UL, Session(form));
                Assert.True(form.Mirroring);

                // The session's own disconnect (status 3) frees it.
                Assert.Equal(1, Report(form, 1, 3, 5));
                Assert.Equal(ulong.MaxValue, Session(form));
                Assert.False(form.Mirroring);
                Assert.Equal("", ConnectStatus(form));
                Assert.False(Enabled(form, MainToolForm.BTN_ID_RECORD));
                Assert.False(Enabled(form, MainToolForm.BTN_ID_SCREENSHOT));
                Assert.False(Enabled(form, MainToolForm.BTN_ID_DISCONNECT));
                Assert.False(Field<Panel>(form, "pnlPicView").Visible);

                // Playback (type 0) counts as connected in any status but 3; it cannot be recorded.
                Assert.Equal(1, Report(form, 0, 1, 9));
                Assert.True(form.Playing);
                Assert.Equal("Play", ConnectStatus(form));
                Assert.False(Enabled(form, MainToolForm.BTN_ID_RECORD));
                Assert.True(Enabled(form, MainToolForm.BTN_ID_SCREENSHOT));
                Assert.True(Enabled(form, MainToolForm.BTN_ID_DISCONNECT));
                Assert.Equal(0, Report(form, 1, 2, 5));
                Assert.Equal(1, Report(form, 0, 3, 9));
                Assert.False(form.Playing);
                Assert.Equal(ulong.MaxValue, Session(form));

                // A report for no session at all is not taken.
                Assert.Equal(0, Report(form, 1, 3, 9));
            });
        }

        [Fact]
        public void UpdateWindowLayoutKeepsTheWindowWithinTheWorkingArea()
        {
            MainForm form = Form;
            Ui.Run(() =>
            {
                PropertyInfo screenSize = typeof(MainForm).GetProperty("ShowScreenSize", Any);
                Rectangle area = Screen.FromHandle(form.Handle).WorkingArea;
                Size max = new Size(area.Width * 9 / 10 / 2 * 2, area.Height * 9 / 10 / 2 * 2);
                int padding = form.Padding.Vertical;
                Size defaultSize = DpiHelper.GetScaledSize(804, 497);
                try
                {
                    form.Location = new Point(area.Left + 10, area.Top + 10);

                    // Fits: the picture plus the header.
                    screenSize.SetValue(form, new Size(300, 200));
                    Size small = DpiHelper.GetScaledSize(300, 200);
                    Assert.Equal(new Size(small.Width, small.Height + padding), form.Size);

                    // Too tall: the height is the limit, the width follows the picture.
                    screenSize.SetValue(form, new Size(750, 20000));
                    Assert.Equal(new Size((int)(750.0 * (max.Height - padding) / 20000), max.Height), form.Size);

                    // Too wide: the width is the limit, the height follows the picture.
                    screenSize.SetValue(form, new Size(20000, 750));
                    Assert.Equal(new Size(max.Width, (int)(750.0 * max.Width / 20000) + padding), form.Size);

                    // No picture: the default size.
                    screenSize.SetValue(form, Size.Empty);
                    Assert.Equal(defaultSize, form.Size);

                    // The left and top edges stay on the working area...
                    form.Location = new Point(area.Left - 3000, area.Top - 3000);
                    screenSize.SetValue(form, new Size(300, 200));
                    Assert.Equal(new Point(area.Left, area.Top), form.Location);
                    // ...half the width and a quarter of the height stay above its right and bottom.
                    screenSize.SetValue(form, Size.Empty);
                    form.Location = new Point(area.Right + 3000, area.Bottom + 3000);
                    screenSize.SetValue(form, new Size(300, 200));
                    Assert.Equal(new Point(area.Right - form.Width / 2, area.Bottom - form.Height / 4), form.Location);
                }
                finally
                {
                    screenSize.SetValue(form, Size.Empty);
                    form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
                }
            });
        }

        [Fact]
        public void GetWindowPixelMapsTheViewQuality()
        {
            MainForm form = Form;
            Ui.Run(() =>
            {
                string saved = AppConfig.AppViewQuality;
                try
                {
                    Assert.Equal(WindowPixel.TYPE_IPHONE6PLUS, Pixel(form, "IPHONE6PLUS"));
                    Assert.Equal(WindowPixel.TYPE_IPHONE6, Pixel(form, "IPHONE6"));
                    Assert.Equal(WindowPixel.TYPE_1080P, Pixel(form, "1080P"));
                    Assert.Equal(WindowPixel.TYPE_720P, Pixel(form, "720P"));
                    // Anything else, another case included, is 720P.
                    Assert.Equal(WindowPixel.TYPE_720P, Pixel(form, "iphone6"));
                    Assert.Equal(WindowPixel.TYPE_720P, Pixel(form, ""));
                }
                finally
                {
                    AppConfig.AppViewQuality = saved;
                }
            });
        }

        private static WindowPixel Pixel(MainForm form, string quality)
        {
            AppConfig.AppViewQuality = quality;
            return (WindowPixel)Call(form, "GetWindowPixel");
        }

        [Fact]
        public void HeaderTopmostButtonPinsTheWindow()
        {
            MainForm form = Form;
            Ui.Run(() =>
            {
                Rectangle button = (Rectangle)Call(form, "GetTopMostButtonRect", false);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, button.X + button.Width / 2, button.Y + button.Height / 2, 0);
                bool before = form.TopMosted;
                try
                {
                    Call(form, "OnMouseClick", click);
                    Assert.Equal(!before, form.TopMosted);
                    Assert.Equal(!before, form.TopMost);
                    Call(form, "OnMouseClick", click);
                    Assert.Equal(before, form.TopMosted);
                    Assert.Equal(before, form.TopMost);
                }
                finally
                {
                    form.TopMosted = before;
                }
            });
        }

        /// <summary>A title wider than its place in the header is drawn cut short, not left out.</summary>
        [Fact]
        public void HeaderDrawsATitleTooLongForItsPlace()
        {
            Ui.Run(() =>
            {
                using (AppMainForm form = new AppMainForm { Width = 400, Text = new string('W', 100) })
                using (Bitmap header = new Bitmap(400, 40))
                using (Graphics g = Graphics.FromImage(header))
                {
                    Call(form, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 400, 40)));
                    Rectangle title = (Rectangle)Call(form, "GetTitleRect");
                    Color background = header.GetPixel(title.X, title.Y);
                    bool drawn = false;
                    for (int x = title.Left; x < title.Right && !drawn; x++)
                    {
                        drawn = header.GetPixel(x, title.Y + title.Height / 2) != background;
                    }
                    Assert.True(drawn, "no title in " + title);
                }
            });
        }

        /// <summary>A frame drawn with rounded corners paints its right edge band at the edge, as the left one.</summary>
        [Fact]
        public void RoundedFramePaintsBothEdgeBands()
        {
            using (Bitmap frame = new Bitmap(40, 40))
            using (Bitmap target = new Bitmap(40, 40))
            using (Graphics g = Graphics.FromImage(target))
            {
                using (Graphics f = Graphics.FromImage(frame))
                {
                    f.Clear(Color.Red);
                }
                typeof(MainForm).Assembly.GetType("Zenvitor.AirPlayer.BaseForms.ImageRectHelper").GetMethod("DrawRect2")
                    .Invoke(null, new object[] { g, frame, new Rectangle(0, 0, 40, 40), new Rectangle(8, 8, 8, 8), 4 });
                Assert.Equal(new byte[] { 255, 255, 0 }, new[] { target.GetPixel(1, 20).A, target.GetPixel(38, 20).A, target.GetPixel(20, 20).A });
            }
        }

        /// <summary>An auto-hiding panel stays while the mouse has only moved onto a control of its own.</summary>
        [Fact]
        public void AutoHidePanelStaysWhileTheMouseIsOnItsChild()
        {
            Ui.Run(() =>
            {
                using (Form form = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 300, 200) })
                {
                    Controls.AutoHidePanel panel = new Controls.AutoHidePanel { Dock = DockStyle.Fill, EnableAutoShowHide = true };
                    Button child = new Button { Bounds = new Rectangle(20, 20, 100, 40) };
                    panel.Controls.Add(child);
                    form.Controls.Add(panel);
                    form.Show();
                    Cursor.Position = child.PointToScreen(new Point(50, 20));
                    Application.DoEvents();
                    Call(panel, "OnMouseLeave", EventArgs.Empty);
                    for (DateTime end = DateTime.Now.AddSeconds(2.5); DateTime.Now < end; Thread.Sleep(50))
                    {
                        Application.DoEvents();
                    }
                    Assert.True(panel.Visible);
                }
            });
        }

        [Fact]
        public void CopyDataShowMainWindowRestoresTheWindow()
        {
            MainForm form = Form;
            Ui.Run(() =>
            {
                // Without a window manager Mono cannot iconify an X window (WindowState stays
                // Normal): the window is hidden instead.
                form.Hide();
                SendCopyData(form, "SOMETHING_ELSE");
                Assert.False(form.Visible);
                SendCopyData(form, "SHOW_MAIN_WINDOW");
                Assert.True(form.Visible);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
            });
        }

        /// <summary>
        /// WM_COPYDATA as Win32.SendArgs builds it (dwData 1, the text in UTF-16 with its NUL),
        /// handed to the window procedure, which diverts it to OnWmCopyDataMsg.
        /// </summary>
        private static void SendCopyData(Form form, string text)
        {
            CopyDataStruct cds = new CopyDataStruct();
            cds.dwData = new IntPtr(1);
            cds.cbData = (text.Length + 1) * 2;
            cds.lpData = Marshal.StringToHGlobalUni(text);
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CopyDataStruct)));
            try
            {
                Marshal.StructureToPtr(cds, lParam, false);
                Message m = Message.Create(form.Handle, 0x004A, IntPtr.Zero, lParam);
                object[] args = { m };
                MethodInfo wndProc = typeof(MainForm).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(Message).MakeByRefType() }, null);
                wndProc.Invoke(form, args);
            }
            finally
            {
                Marshal.FreeHGlobal(cds.lpData);
                Marshal.FreeHGlobal(lParam);
            }
        }
    }
}
