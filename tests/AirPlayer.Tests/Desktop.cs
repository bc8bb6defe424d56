using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace Zenvitor.AirPlayer.Tests
{
    /// <summary>
    /// An X display of the test's own (Xvfb, 1280x1024, 96 DPI), so that clicks and keys sent with
    /// xdotool reach only the program under test, and what its windows look like read with xwininfo.
    /// </summary>
    public sealed class Desktop : IDisposable
    {
        public const int ScreenWidth = 1280;
        public const int ScreenHeight = 1024;

        private readonly Process xvfb;

        /// <summary>":N", for DISPLAY.</summary>
        public readonly string Display;

        public Desktop()
        {
            ProcessStartInfo psi = new ProcessStartInfo("Xvfb", string.Format("-displayfd 1 -screen 0 {0}x{1}x24 -dpi 96 -nolisten tcp", ScreenWidth, ScreenHeight));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            xvfb = Process.Start(psi);
            xvfb.ErrorDataReceived += (s, e) => { };
            xvfb.BeginErrorReadLine();
            string number = xvfb.StandardOutput.ReadLine();
            if (string.IsNullOrEmpty(number))
            {
                throw new InvalidOperationException("Xvfb did not start.");
            }
            Display = ":" + number.Trim();
        }

        /// <summary>Runs an X tool (xdotool, xwininfo) on this display; its standard output.</summary>
        public string Run(string tool, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(tool, args);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.EnvironmentVariables["DISPLAY"] = Display;
            using (Process p = Process.Start(psi))
            {
                p.ErrorDataReceived += (s, e) => { };
                p.BeginErrorReadLine();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit(20000);
                return output;
            }
        }

        /// <summary>The mapped windows whose name matches the pattern (a regular expression).</summary>
        public List<long> FindWindows(string namePattern)
        {
            return Run("xdotool", "search --onlyvisible --name \"" + namePattern + "\"")
                .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => long.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToList();
        }

        /// <summary>Waits for a mapped window whose name matches; 0 after the timeout.</summary>
        public long WaitForWindow(string namePattern, int timeoutSeconds = 30)
        {
            long id = 0;
            Wait(() => (id = FindWindows(namePattern).FirstOrDefault()) != 0, timeoutSeconds);
            return id;
        }

        /// <summary>A window's bounds on the screen.</summary>
        public Rectangle Bounds(long id)
        {
            string info = Run("xwininfo", "-id " + id);
            return new Rectangle(Field(info, "Absolute upper-left X"), Field(info, "Absolute upper-left Y"), Field(info, "Width"), Field(info, "Height"));
        }

        public bool IsViewable(long id)
        {
            return Run("xwininfo", "-id " + id).Contains("IsViewable");
        }

        /// <summary>The direct children of a window (or of the root with 0), each with its bounds on the screen.</summary>
        public List<KeyValuePair<long, Rectangle>> Children(long id)
        {
            string info = Run("xwininfo", (id == 0 ? "-root" : "-id " + id) + " -children");
            List<KeyValuePair<long, Rectangle>> children = new List<KeyValuePair<long, Rectangle>>();
            foreach (Match m in Regex.Matches(info, @"^\s+(0x[0-9a-f]+) .*?\s(\d+)x(\d+)[+-]-?\d+[+-]-?\d+\s+\+(-?\d+)\+(-?\d+)\s*$", RegexOptions.Multiline))
            {
                long child = Convert.ToInt64(m.Groups[1].Value, 16);
                children.Add(new KeyValuePair<long, Rectangle>(child, new Rectangle(int.Parse(m.Groups[4].Value), int.Parse(m.Groups[5].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value))));
            }
            return children;
        }

        public void Click(Point p, int count = 1)
        {
            Run("xdotool", string.Format("mousemove {0} {1}", p.X, p.Y));
            Thread.Sleep(300);
            Run("xdotool", string.Format("click --repeat {0} --delay 80 1", count));
        }

        public void ClickCenter(long id, int count = 1)
        {
            Rectangle r = Bounds(id);
            Click(new Point(r.X + r.Width / 2, r.Y + r.Height / 2), count);
        }

        /// <summary>Clicks the control whose text is exactly the given one (Mono names its X window so).</summary>
        public void ClickNamed(string text, int timeoutSeconds = 30)
        {
            long id = WaitForWindow("^" + Regex.Escape(text) + "$", timeoutSeconds);
            if (id == 0)
            {
                throw new InvalidOperationException("No window named " + text + ".");
            }
            ClickCenter(id);
        }

        public void MoveMouse(Point p)
        {
            Run("xdotool", string.Format("mousemove {0} {1}", p.X, p.Y));
        }

        public void Key(string key)
        {
            Run("xdotool", "key " + key);
        }

        public static bool Wait(Func<bool> condition, int timeoutSeconds = 30)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < timeoutSeconds)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(250);
            }
            return condition();
        }

        private static int Field(string info, string name)
        {
            Match m = Regex.Match(info, "^\\s*" + Regex.Escape(name) + ":\\s*(-?\\d+)", RegexOptions.Multiline);
            return m.Success ? int.Parse(m.Groups[1].Value) : -1;
        }

        public void Dispose()
        {
            try
            {
                if (!xvfb.HasExited)
                {
                    xvfb.Kill();
                    xvfb.WaitForExit(5000);
                }
            }
            catch (InvalidOperationException)
            {
            }
            xvfb.Dispose();
        }

        private static int nextPort = 7300;

        /// <summary>
        /// A free loopback port of this suite's range, 7300-7399, for the engine stand-in or a test's
        /// own server.
        /// </summary>
        public static int FreePort()
        {
            for (int i = 0; i < 100; i++)
            {
                int port = 7300 + (Interlocked.Increment(ref nextPort) - 7300) % 100;
                try
                {
                    TcpListener probe = new TcpListener(IPAddress.Loopback, port);
                    probe.Start();
                    probe.Stop();
                    return port;
                }
                catch (SocketException)
                {
                }
            }
            throw new InvalidOperationException("No free port in 7300-7399.");
        }
    }
}
