using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Zenvitor.AirPlayer.Tests
{
    /// <summary>
    /// The AirPlay service failing to start (its port taken), the failure dialog's Start service
    /// and Bonjour download, the retry; the `startservice` argument; the window handle a second
    /// start would use.
    /// </summary>
    public class ServiceTests
    {
        /// <summary>Serves one file on 127.0.0.1 at a port of the suite's range, in small pieces.</summary>
        private sealed class FileServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            public readonly string Url;
            public int Requests;

            public FileServer(string name, byte[] data)
            {
                int port = Desktop.FreePort();
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Url = "http://127.0.0.1:" + port + "/" + name;
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        while (listener.IsListening)
                        {
                            HttpListenerContext context = listener.GetContext();
                            Interlocked.Increment(ref Requests);
                            using (HttpListenerResponse response = context.Response)
                            {
                                if (context.Request.Url.AbsolutePath != "/" + name)
                                {
                                    response.StatusCode = 404;
                                    continue;
                                }
                                response.ContentLength64 = data.Length;
                                for (int offset = 0; offset < data.Length; offset += 65536)
                                {
                                    response.OutputStream.Write(data, offset, Math.Min(65536, data.Length - offset));
                                    Thread.Sleep(20);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
                thread.IsBackground = true;
                thread.Start();
            }

            public void Dispose()
            {
                listener.Close();
            }
        }

        [Fact]
        public void ServiceFailureOffersBonjourDownloadAndRetries()
        {
            byte[] installer = new byte[1500000];
            new Random(3).NextBytes(installer);
            int port = Desktop.FreePort();
            TcpListener taken = new TcpListener(IPAddress.Loopback, port);
            taken.Start();
            using (FileServer server = new FileServer("Bonjour64.msi", installer))
            using (DeviceSession s = new DeviceSession("-appLang English", port, folder =>
                File.WriteAllText(Path.Combine(folder, "AirPlayerConfig.ini"), "[Main]\nBonjourInstallerUrl=" + server.Url + "\n")))
            {
                try
                {
                    s.WaitStarted();
                    Assert.Contains("Start airplay ret: 1", s.App.Log);
                    // Under Mono ServiceController is not implemented: the helper answers "no service".
                    Assert.True(s.App.WaitForLog("Failed to list services"), s.App.Log);

                    s.Desktop.ClickNamed("Start service");
                    Assert.True(s.App.WaitForLog("Failed to query service Bonjour Service"), s.App.Log);
                    // No Bonjour service: the offer to download and install it.
                    Assert.NotEqual(0, s.Desktop.WaitForWindow("^The Bonjour service is not installed"));
                    s.Desktop.ClickNamed("Yes");

                    string saved = Path.Combine(s.TempFolder, "Bonjour64.msi");
                    Assert.True(s.App.WaitForLog("Downloading started, " + saved + ", " + server.Url + "."), s.App.Log);
                    // Downloaded, the installer cannot run here (an .msi): the dialog says so.
                    Assert.True(s.App.WaitForLog("Error in running Bonjour installer"), s.App.Log);
                    Assert.Equal(installer, File.ReadAllBytes(saved));
                    Assert.NotEqual(0, s.Desktop.WaitForWindow("^Failed to start the Bonjour service\\.$"));
                    s.Desktop.ClickNamed("Cancel");

                    // The port is free again: OK closes the dialog and the retry starts the service.
                    taken.Stop();
                    s.Desktop.ClickNamed("OK");
                    Assert.True(s.App.WaitForLog("Restart succeeded."), s.App.Log);
                    Assert.StartsWith("ok connect=1 ", s.Device("mirror 7 750 1334"));
                }
                finally
                {
                    taken.Stop();
                }
            }
        }

        [Fact]
        public void StartServiceArgumentStartsBonjourAndExitsWithoutWindow()
        {
            using (Desktop desktop = new Desktop())
            using (AppProcess app = new AppProcess("startservice", psi => psi.EnvironmentVariables["DISPLAY"] = desktop.Display))
            {
                Assert.True(app.Process.WaitForExit(60000), app.Log);
                Assert.Equal(0, app.Process.ExitCode);
                Assert.Contains("Failed to start service Bonjour Service", app.Log);
                Assert.DoesNotContain("App starting", app.Log);
                Assert.False(File.Exists(Path.Combine(app.AppFolder, "AirPlayerConfig.ini")));
            }
        }

        [Fact]
        public void MainWindowWritesItsHandleForASecondStart()
        {
            using (DeviceSession s = new DeviceSession())
            {
                s.WaitStarted();
                // The handle in the ini is the main window's: an X window inside the one named
                // after the program.
                string tree = s.Desktop.Run("xwininfo", "-id " + s.MainWindow + " -tree");
                Assert.Contains("Parent window id: ", tree);
                Assert.Contains("\"VelreDex AirPlayer\"", tree.Split('\n').First(l => l.Contains("Parent window id")));
                Assert.Equal(new System.Drawing.Size(804, 497), s.MainBounds.Size);
            }
        }
    }
}
