using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace Zenvitor.AirPlayer.Tests
{
    /// <summary>
    /// The program started as a user starts it (mono Zenvitor.AirPlayer.exe under the test's X
    /// display), with its own app and output folders and engine port, and read through its log.
    /// </summary>
    public sealed class AppProcess : IDisposable
    {
        public readonly string Root;
        public readonly string AppFolder;
        public readonly string OutFolder;
        public readonly int Port;
        public readonly Process Process;

        public static string AppDir
        {
            get
            {
                return typeof(AppProcess).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "AppDir").Value;
            }
        }

        public AppProcess(string extraArgs = "", Action<ProcessStartInfo> setup = null, int port = 0, string outFolderName = "out")
        {
            Root = Path.Combine(Path.GetTempPath(), "airplayer-test-" + Guid.NewGuid().ToString("N"));
            AppFolder = Path.Combine(Root, "app");
            OutFolder = Path.Combine(Root, outFolderName);
            Directory.CreateDirectory(AppFolder);
            Port = port != 0 ? port : Desktop.FreePort();
            ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("Zenvitor.AirPlayer.exe -appFolder \"{0}\" -outFolder \"{1}\" {2}", AppFolder, OutFolder, extraArgs));
            psi.WorkingDirectory = AppDir;
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["AIRPLAY_STUB_PORT"] = Port.ToString();
            psi.EnvironmentVariables["HOME"] = Root;
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Root, "config");
            if (setup != null)
            {
                setup(psi);
            }
            Process = Process.Start(psi);
        }

        public string LogFile { get { return Path.Combine(AppFolder, "Zenvitor.AirPlayer.log"); } }

        public string Log
        {
            get
            {
                try
                {
                    using (FileStream fs = new FileStream(LogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader reader = new StreamReader(fs))
                    {
                        return reader.ReadToEnd();
                    }
                }
                catch (IOException)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Waits until the log holds the text; false after the timeout.
        /// </summary>
        public bool WaitForLog(string text, int timeoutSeconds = 60)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < timeoutSeconds)
            {
                if (Log.Contains(text))
                {
                    return true;
                }
                if (Process.HasExited)
                {
                    return Log.Contains(text);
                }
                Thread.Sleep(200);
            }
            return false;
        }

        /// <summary>
        /// Sends one command line to the engine stand-in and returns its answer.
        /// </summary>
        public string Device(string command)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", Port))
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream))
            using (StreamWriter writer = new StreamWriter(stream))
            {
                client.ReceiveTimeout = 30000;
                writer.Write(command + "\n");
                writer.Flush();
                return reader.ReadLine();
            }
        }

        public void Dispose()
        {
            try
            {
                if (!Process.HasExited)
                {
                    Process.Kill();
                    Process.WaitForExit(10000);
                }
            }
            catch (InvalidOperationException)
            {
            }
            Process.Dispose();
        }
    }
}
