using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Zenvitor.AirPlayer.Tests
{
    /// <summary>
    /// The program started as a user starts it, on a display of its own, with its engine stand-in
    /// on a port of 7300-7399, a device played through that port, and its windows read off the
    /// display: the main window (its handle is in the ini), the content panel, the tool and status
    /// bars that float over it.
    /// </summary>
    public sealed class DeviceSession : IDisposable
    {
        public readonly Desktop Desktop;
        public readonly AppProcess App;
        public readonly int Port;

        public DeviceSession(string extraArgs = "-appLang English", int port = 0, Action<string> prepareAppFolder = null)
        {
            Desktop = new Desktop();
            Port = port != 0 ? port : Desktop.FreePort();
            App = new AppProcess(extraArgs, psi =>
            {
                psi.EnvironmentVariables["DISPLAY"] = Desktop.Display;
                string tmp = Path.Combine(Path.GetDirectoryName(psi.EnvironmentVariables["XDG_CONFIG_HOME"]), "tmp");
                Directory.CreateDirectory(tmp);
                psi.EnvironmentVariables["TMPDIR"] = tmp;
                if (prepareAppFolder != null)
                {
                    string args = psi.Arguments;
                    prepareAppFolder(Regex.Match(args, "-appFolder \"([^\"]+)\"").Groups[1].Value);
                }
            }, Port);
        }

        public string TempFolder { get { return Path.Combine(App.Root, "tmp"); } }

        /// <summary>Waits until the window is up and the engine has started (or failed to).</summary>
        public void WaitStarted()
        {
            if (!App.WaitForLog("Start airplay ret:"))
            {
                throw new InvalidOperationException("The program did not start: " + App.Log);
            }
            if (!Desktop.Wait(() => MainWindow != 0))
            {
                throw new InvalidOperationException("No main window handle in the ini.");
            }
        }

        /// <summary>Sends one command line to the engine stand-in; its answer.</summary>
        public string Device(string command)
        {
            return App.Device(command);
        }

        public string Ini
        {
            get
            {
                string path = Path.Combine(App.AppFolder, "AirPlayerConfig.ini");
                try
                {
                    return File.Exists(path) ? File.ReadAllText(path) : "";
                }
                catch (IOException)
                {
                    return "";
                }
            }
        }

        /// <summary>The main window's handle as the program wrote it to the ini (Main/MainWindowHandle).</summary>
        public long MainWindow
        {
            get
            {
                Match m = Regex.Match(Ini, @"^MainWindowHandle=(\d+)", RegexOptions.Multiline);
                return m.Success ? long.Parse(m.Groups[1].Value) : 0;
            }
        }

        public Rectangle MainBounds { get { return Desktop.Bounds(MainWindow); } }

        /// <summary>The content panel (below the header), the first child of the main window.</summary>
        public Rectangle ContentBounds { get { return Desktop.Children(MainWindow).First().Value; } }

        /// <summary>Waits until the main window has settled at bounds that satisfy the condition.</summary>
        public Rectangle WaitForMainBounds(Func<Rectangle, bool> condition)
        {
            Rectangle bounds = Rectangle.Empty;
            Desktop.Wait(() => condition(bounds = MainBounds));
            return bounds;
        }

        /// <summary>The top-level window at the content panel's top-left corner: the floating toolbar.</summary>
        public long ToolBar
        {
            get
            {
                Rectangle content = ContentBounds;
                long frame = MainWindowFrame;
                return Desktop.Children(0).Where(c => c.Value.Location == content.Location && c.Key != frame)
                    .Where(c => Desktop.Children(c.Key).Any(child => child.Value.Width == content.Width))
                    .Select(c => c.Key).FirstOrDefault();
            }
        }

        /// <summary>The top-level window whose bottom-left corner is the content panel's: the status bar.</summary>
        public long StatusBar
        {
            get
            {
                Rectangle content = ContentBounds;
                return Desktop.Children(0).Where(c => c.Value.Left == content.Left && c.Value.Bottom == content.Bottom && c.Value.Height < content.Height / 4).Select(c => c.Key).FirstOrDefault();
            }
        }

        private long MainWindowFrame
        {
            get
            {
                Rectangle main = MainBounds;
                return Desktop.Children(0).Where(c => c.Value == main).Select(c => c.Key).FirstOrDefault();
            }
        }

        /// <summary>
        /// The toolbar's buttons from left to right (windowed: record, screenshot, open folder,
        /// disconnect). The mouse is brought over the picture first, so that a bar that auto-hides
        /// shows again.
        /// </summary>
        public List<long> ToolButtons()
        {
            long bar = 0;
            Desktop.Wait(() =>
            {
                Rectangle content = ContentBounds;
                Desktop.MoveMouse(new Point(content.X + content.Width / 2, content.Y + content.Height / 2));
                bar = ToolBar;
                return bar != 0 && Desktop.IsViewable(bar);
            });
            if (bar == 0)
            {
                throw new InvalidOperationException("No toolbar over the content panel.");
            }
            long client = Desktop.Children(bar).First().Key;
            return Desktop.Children(client).Where(c => Desktop.IsViewable(c.Key)).OrderBy(c => c.Value.X).Select(c => c.Key).ToList();
        }

        public void Dispose()
        {
            App.Dispose();
            Desktop.Dispose();
        }
    }
}
