using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Zenvitor.AirPlayer.Tests
{
    /// <summary>
    /// The jobs a device drives (mirror, play, rotate, disconnect) and the toolbar's, header's and
    /// keyboard's (screenshot, open folder, disconnect, full screen), on the program started as a
    /// user starts it, with the engine stand-in played through its port and the windows read off
    /// the test's own X display. At 96 DPI the default window is 804x497 and the working area the
    /// whole 1280x1024 screen, so a picture may take up to 1152x920.
    /// </summary>
    public class DeviceTests
    {
        private static readonly Size DefaultSize = new Size(804, 497);

        private static DeviceSession Start()
        {
            DeviceSession s = new DeviceSession();
            s.WaitStarted();
            Assert.Contains("Start airplay ret: 0", s.App.Log);
            s.WaitForMainBounds(b => b.Size == DefaultSize);
            return s;
        }

        private static Point Centre(Rectangle r)
        {
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        /// <summary>The same size, and a place at most 2 pixels off (a centre rounds either way).</summary>
        private static bool Near(Rectangle a, Rectangle b)
        {
            return a.Size == b.Size && Math.Abs(a.X - b.X) <= 2 && Math.Abs(a.Y - b.Y) <= 2;
        }

        private static Rectangle Mirror(DeviceSession s, string id = "7")
        {
            Assert.StartsWith("ok connect=1 ", s.Device("mirror " + id + " 750 1334"));
            Assert.True(s.App.WaitForLog("Connection: " + id + ", type: MIRROR, status: CONNECTED."), s.App.Log);
            return s.WaitForMainBounds(b => b.Height > b.Width);
        }

        [Fact]
        public void MirrorTakesThePortraitAspectWithinTheLimitAndTheBarsFollow()
        {
            using (DeviceSession s = Start())
            {
                Rectangle before = s.MainBounds;
                Rectangle after = Mirror(s);
                Rectangle content = s.ContentBounds;
                // 750x1334 is too tall for 920: the height is capped, the width follows the picture.
                Assert.Equal(920, after.Height);
                Assert.Equal((int)(750.0 * content.Height / 1334), after.Width);
                Assert.InRange(Centre(after).X - Centre(before).X, -1, 1);
                Assert.InRange(Centre(after).Y - Centre(before).Y, -1, 1);
                // The floating bars moved with the window: the toolbar at the content's top, the
                // status bar at its bottom.
                Assert.True(Desktop.Wait(() => s.ToolBar != 0), "no toolbar at " + content);
                Assert.True(Desktop.Wait(() => s.StatusBar != 0), "no status bar at the bottom of " + content);
                Assert.DoesNotContain("Exception", s.App.Log);
            }
        }

        [Fact]
        public void SecondDeviceIsRefused()
        {
            using (DeviceSession s = Start())
            {
                Rectangle mirrored = Mirror(s, "7");
                Assert.Equal("refused connect=0", s.Device("mirror 8 1334 750"));
                Assert.True(s.App.WaitForLog("New connection refused for already connected, 8."));
                Thread.Sleep(1000);
                Assert.Equal(mirrored, s.MainBounds);
                Assert.StartsWith("ok status=0 size=1334x750", s.Device("rotate 7"));
            }
        }

        [Fact]
        public void RotateTurnsTheWindowToLandscape()
        {
            using (DeviceSession s = Start())
            {
                Mirror(s);
                Assert.Equal("ok status=0 size=1334x750", s.Device("rotate 7"));
                Rectangle landscape = s.WaitForMainBounds(b => b.Width > b.Height);
                // 1334 is too wide for 1152: the width is capped, the height follows the picture.
                Assert.Equal(1152, landscape.Width);
                Assert.Equal(s.ContentBounds.Height, (int)(750.0 * 1152 / 1334));
            }
        }

        [Fact]
        public void DeviceDisconnectReturnsTheWindowToItsDefault()
        {
            using (DeviceSession s = Start())
            {
                Rectangle before = s.MainBounds;
                Mirror(s);
                Assert.Equal("ok connect=1", s.Device("disconnect 7"));
                Assert.True(s.App.WaitForLog("Connection: 7, type: MIRROR, status: DISCONNECT."), s.App.Log);
                Rectangle after = s.WaitForMainBounds(b => b.Size == DefaultSize);
                Assert.True(Near(before, after), before + " " + after);
                // The session is free again for another device.
                Assert.StartsWith("ok connect=1 ", s.Device("mirror 8 750 1334"));
            }
        }

        [Fact]
        public void ToolbarDisconnectButtonDisconnectsTheMirror()
        {
            using (DeviceSession s = Start())
            {
                Mirror(s);
                s.Desktop.ClickCenter(s.ToolButtons()[3]);
                Assert.True(s.App.WaitForLog("Connection: 7, type: MIRROR, status: DISCONNECT."), s.App.Log);
                Assert.Contains("DisconnectAirplayMirrorEx(id=7)", File.ReadAllText(Path.Combine(s.App.AppFolder, "Zenvitor.AirPlayer.Svr.log")));
                s.WaitForMainBounds(b => b.Size == DefaultSize);
                Assert.Equal("error no session 7", s.Device("disconnect 7"));
            }
        }

        [Fact]
        public void HiddenToolbarShowsAgainWhenTheMouseComesBackIntoTheWindow()
        {
            using (DeviceSession s = Start())
            {
                Rectangle main = Mirror(s);
                long bar = 0;
                Assert.True(Desktop.Wait(() => (bar = s.ToolBar) != 0 && s.Desktop.IsViewable(bar)));
                s.Desktop.MoveMouse(Centre(s.Desktop.Bounds(bar)));
                Thread.Sleep(500);
                s.Desktop.MoveMouse(Centre(s.ContentBounds));
                Assert.True(Desktop.Wait(() => !s.Desktop.IsViewable(bar), 10), "the toolbar did not hide");
                s.Desktop.MoveMouse(new Point(main.Right + 50, main.Y));
                Thread.Sleep(1000);
                s.Desktop.MoveMouse(Centre(s.ContentBounds));
                Assert.True(Desktop.Wait(() => s.Desktop.IsViewable(bar), 10), "the toolbar did not show again");
                s.Desktop.ClickCenter(s.ToolButtons()[3]);
                Assert.True(s.App.WaitForLog("Connection: 7, type: MIRROR, status: DISCONNECT."), s.App.Log);
            }
        }

        [Fact]
        public void PlayShowsTheVideoLandscape()
        {
            using (DeviceSession s = Start())
            {
                string answer = s.Device("play 9");
                Assert.Matches(@"^ok connect=1 parent=[1-9]\d* status=0 size=1280x720$", answer);
                Assert.True(s.App.WaitForLog("Connection: 9, type: PLAY, status: CONNECTED."), s.App.Log);
                Rectangle playing = s.WaitForMainBounds(b => b.Width == 1152);
                Assert.Equal(648, s.ContentBounds.Height);
                Assert.Equal("ok connect=1", s.Device("disconnect 9"));
                s.WaitForMainBounds(b => b.Size == DefaultSize);
            }
        }

        [Fact]
        public void ScreenshotAfterTheTrialDialogSavesThePictureAsPng()
        {
            using (DeviceSession s = Start())
            {
                string answer = s.Device("mirror 7 750 1334");
                long picture = long.Parse(Regex.Match(answer, @"parent=(\d+)").Groups[1].Value);
                s.WaitForMainBounds(b => b.Height > b.Width);
                s.Desktop.ClickCenter(s.ToolButtons()[1]);
                // Unregistered: the trial reminder comes first; Evaluate goes on.
                Assert.NotEqual(0, s.Desktop.WaitForWindow("^Trial version reminder$"));
                s.Desktop.ClickNamed("Evaluate");
                string file = null;
                Assert.True(Desktop.Wait(() => (file = Directory.GetFiles(s.App.OutFolder).FirstOrDefault()) != null && s.App.Log.Contains("Screenshot saved")), s.App.Log);
                Assert.Matches(@"^\d{8}_\d{6}\.png$", Path.GetFileName(file));
                byte[] bytes = File.ReadAllBytes(file);
                Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, bytes.Take(4).ToArray());
                Size pictureSize = s.Desktop.Bounds(picture).Size;
                using (Bitmap bmp = new Bitmap(new MemoryStream(bytes)))
                {
                    Assert.Equal(pictureSize, bmp.Size);
                    // What the picture shows: black while the stand-in renders nothing.
                    Color c = bmp.GetPixel(bmp.Width / 2, bmp.Height / 2);
                    Assert.Equal(Color.Black.ToArgb(), Color.FromArgb(255, c).ToArgb());
                }
            }
        }

        [Fact]
        public void OpenFolderButtonOpensTheOutputFolder()
        {
            using (DeviceSession s = Start())
            {
                s.Desktop.ClickCenter(s.ToolButtons()[2]);
                // Mono has no shell to show a folder: the program's attempt is logged.
                Assert.True(s.App.WaitForLog("Failed to open " + s.App.OutFolder + ","), s.App.Log);
            }
        }

        [Fact]
        public void FullScreenByDoubleClickOrHeaderButtonAndBackWithEscOrToolbar()
        {
            using (DeviceSession s = Start())
            {
                Rectangle windowed = Mirror(s);
                Rectangle screen = new Rectangle(0, 0, Desktop.ScreenWidth, Desktop.ScreenHeight);
                s.Desktop.Click(Centre(s.ContentBounds), 2);
                Assert.Equal(screen, s.WaitForMainBounds(b => b == screen));
                s.Desktop.Key("Escape");
                Assert.True(Near(windowed, s.WaitForMainBounds(b => Near(b, windowed))));

                // The header's full-screen button; full screen, the toolbar shows near the top
                // edge, and Esc still reaches the window: the bar that shows by itself does not
                // take the keyboard.
                HeaderFullScreen(s);
                Assert.Equal(screen, s.WaitForMainBounds(b => b == screen));
                long restore = ShowFullScreenToolbar(s);
                s.Desktop.MoveMouse(new Point(640, 600));
                s.Desktop.Key("Escape");
                Assert.True(Near(windowed, s.WaitForMainBounds(b => Near(b, windowed))));

                // The toolbar's first button, full screen, restores the window.
                HeaderFullScreen(s);
                Assert.Equal(screen, s.WaitForMainBounds(b => b == screen));
                restore = ShowFullScreenToolbar(s);
                s.Desktop.ClickCenter(restore);
                Assert.True(Near(windowed, s.WaitForMainBounds(b => Near(b, windowed))));
            }
        }

        /// <summary>The header's full-screen button: two 36 px slots left of minimize.</summary>
        private static void HeaderFullScreen(DeviceSession s)
        {
            Rectangle bounds = s.MainBounds;
            s.Desktop.Click(new Point(bounds.Right - 36 * 5 + 18, bounds.Top + 18));
        }

        /// <summary>Brings the mouse to the top edge in full screen; the toolbar's restore button.</summary>
        private static long ShowFullScreenToolbar(DeviceSession s)
        {
            long restore = 0;
            Assert.True(Desktop.Wait(() =>
            {
                s.Desktop.MoveMouse(new Point(640, 600));
                s.Desktop.MoveMouse(new Point(640, 10));
                long bar = s.ToolBar;
                if (bar == 0 || !s.Desktop.IsViewable(bar))
                {
                    return false;
                }
                restore = s.Desktop.Children(s.Desktop.Children(bar).First().Key).Where(c => s.Desktop.IsViewable(c.Key)).OrderBy(c => c.Value.X).First().Key;
                return true;
            }), "no toolbar at the top edge");
            return restore;
        }
    }
}
