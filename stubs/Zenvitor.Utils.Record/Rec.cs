/*
 * Stands in for the maker's recording library (Zenvitor.Utils.Record), which is not available.
 * Rec records Options.RecordRect of the X display (DISPLAY) with Debian's ffmpeg (x11grab) into
 * Options.OutputFile, overlays the watermark, and stops by itself after StopForDuration when
 * StopType is Duration. One recording at a time. Its events are raised on a background thread:
 * onStart, onRecording about each second, then onStopping, onStopped, onProcessing(100) and
 * onCompleted once ffmpeg has finished the file, or onError instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Zenvitor.Utils.Record
{
    public static class Rec
    {
        public delegate void onStartEventHandler(string sessionID);
        public delegate void onRecordingEventHandler(string sessionID, long millisecond, long fileSize);
        public delegate void onStoppingEventHandler(string sessionID, enumRecStopType stopType, string outputFile, long millisecond);
        public delegate void onStoppedEventHandler(string sessionID, enumRecStopType stopType, string outputFile);
        public delegate void onProcessingEventHandler(string sessionID, int percent, string videoFile, string audioFile, string outputFile);
        public delegate void onCompletedEventHandler(string sessionID, MediaInfo mi);
        public delegate void onErrorEventHandler(string sessionID, enumErrorCode erroCode, string message);

        public static event onStartEventHandler onStart;
        public static event onRecordingEventHandler onRecording;
        public static event onStoppingEventHandler onStopping;
        public static event onStoppedEventHandler onStopped;
        public static event onProcessingEventHandler onProcessing;
        public static event onCompletedEventHandler onCompleted;
        public static event onErrorEventHandler onError;

        public static RecOptions Options { get; } = new RecOptions();

        /// <summary>Below this much free space on the output drive a recording does not start, or stops.</summary>
        const long MinFreeBytes = 50L * 1024 * 1024;

        static readonly object sync = new object();
        static bool initialized;
        static bool verbose;
        static Session current;

        internal static string FfmpegPath { get; private set; } = FindFfmpeg();

        class Session
        {
            public string ID, OutputFile, WatermarkPng;
            public Process Proc;
            public Stopwatch Clock;
            public DriveInfo Drive;
            public long DurationLimit; // ms, or 0 for none
            public int Width, Height;
            public volatile bool StopRequested, LowSpace;
        }

        /// <summary>
        /// The program calls Init(true, true, false). Here the first flag reads ffmpeg's formats
        /// and codecs now, the second scans the ALSA devices now, and the third logs all of
        /// ffmpeg's output instead of its warnings only. Throws when ffmpeg is missing.
        /// </summary>
        public static void Init(bool probeVideo, bool probeAudio, bool verboseLog)
        {
            if (!File.Exists(FfmpegPath))
                throw new FileNotFoundException("ffmpeg not found", "ffmpeg");
            verbose = verboseLog;
            if (probeVideo) { var unused = RecVideo.Available; }
            if (probeAudio) RecAudio.Rescan();
            initialized = true;
            Config.Log("Init: ffmpeg {0}, DISPLAY {1}", FfmpegPath, Environment.GetEnvironmentVariable("DISPLAY"));
        }

        /// <summary>Stops a running recording and ends the library's use.</summary>
        public static void Release()
        {
            Stop();
            initialized = false;
            Config.Log("Release");
        }

        /// <summary>
        /// Starts recording with Options. Success means ffmpeg runs; any other code is also
        /// reported through onError (NotEnoughSpace with the drive's name as message).
        /// </summary>
        public static enumErrorCode Start()
        {
            lock (sync)
            {
                if (current != null)
                    return enumErrorCode.Failed;
                string id = Guid.NewGuid().ToString("N");
                enumErrorCode code;
                string message;
                Session s = TryStart(id, out code, out message);
                if (s == null)
                {
                    Config.Log("Start failed: {0}, {1}", code, message);
                    ThreadPool.QueueUserWorkItem(_ => Raise(() => onError?.Invoke(id, code, message)));
                    return code;
                }
                current = s;
                var t = new Thread(() => Run(s)) { IsBackground = true, Name = "Rec " + id };
                t.Start();
                return enumErrorCode.Success;
            }
        }

        /// <summary>Asks ffmpeg to finish (q on its stdin) and waits until it has.</summary>
        public static void Stop()
        {
            Session s;
            lock (sync) s = current;
            if (s == null) return;
            s.StopRequested = true;
            Config.Log("Stop {0}", s.ID);
            SendQuit(s);
            if (!s.Proc.WaitForExit(15000))
            {
                Config.Log("ffmpeg did not quit, killing it");
                try { s.Proc.Kill(); } catch { }
            }
        }

        static Session TryStart(string id, out enumErrorCode code, out string message)
        {
            code = enumErrorCode.Success;
            message = "";
            RecOptions o = Options;
            if (!initialized)
            {
                code = enumErrorCode.NotInitialized;
                message = "Rec.Init was not called or failed.";
                return null;
            }
            // A native program needs real separators (the app may build paths with backslashes).
            string output = Path.DirectorySeparatorChar == '/' ? (o.OutputFile ?? "").Replace('\\', '/') : o.OutputFile ?? "";
            if (output == "" || o.RecordRect.Width <= 0 || o.RecordRect.Height <= 0 || o.VideoFramerate <= 0)
            {
                code = enumErrorCode.InvalidParameter;
                message = "No output file or an empty record area.";
                return null;
            }
            output = Path.GetFullPath(output);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(output));
            }
            catch (Exception ex)
            {
                code = enumErrorCode.Failed;
                message = ex.Message;
                return null;
            }
            DriveInfo drive = DriveOf(output);
            Config.Log("Output {0} on {1}, {2} bytes free", output, drive.Name, FreeSpace(drive));
            if (FreeSpace(drive) < MinFreeBytes)
            {
                code = enumErrorCode.NotEnoughSpace;
                message = drive.Name;
                return null;
            }

            // The area is clipped to the X screen; libx264 and yuv420p need even sizes.
            Rectangle rect = Rectangle.Intersect(o.RecordRect, SystemInformation.VirtualScreen);
            rect.Width &= ~1;
            rect.Height &= ~1;
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                code = enumErrorCode.InvalidParameter;
                message = "The record area is outside the screen.";
                return null;
            }
            if (rect.Size != o.RecordRect.Size)
                Config.Log("Record area {0} clipped to {1}", o.RecordRect, rect);

            var s = new Session
            {
                ID = id,
                OutputFile = output,
                Drive = drive,
                Width = rect.Width,
                Height = rect.Height,
                DurationLimit = o.StopType == enumRecStopType.Duration && o.StopForDuration > 0 && o.StopForDuration < Int64.MaxValue ? o.StopForDuration : 0,
            };

            try
            {
                var args = BuildArgs(o, s, rect);
                Config.Log("Start {0}: ffmpeg {1}", id, args);
                var psi = new ProcessStartInfo(FfmpegPath, args)
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                };
                s.Proc = new Process { StartInfo = psi };
                s.Proc.OutputDataReceived += (x, e) => { };
                s.Proc.ErrorDataReceived += (x, e) =>
                {
                    if (string.IsNullOrEmpty(e.Data)) return;
                    Config.Log("ffmpeg: {0}", e.Data);
                    // A drive that fills up, also one DriveInfo cannot see (Mono lists no tmpfs).
                    if (e.Data.Contains("No space left on device")) s.LowSpace = true;
                };
                s.Proc.Start();
                s.Clock = Stopwatch.StartNew();
                s.Proc.BeginOutputReadLine();
                s.Proc.BeginErrorReadLine();
                if (o.Priority == enumPriority.Low)
                {
                    try { s.Proc.PriorityClass = ProcessPriorityClass.BelowNormal; } catch { }
                }
                return s;
            }
            catch (Exception ex)
            {
                DeleteFile(s.WatermarkPng);
                code = enumErrorCode.Failed;
                message = ex.Message;
                return null;
            }
        }

        static string BuildArgs(RecOptions o, Session s, Rectangle rect)
        {
            var a = new List<string> { "-hide_banner", "-nostats", "-loglevel", verbose ? "info" : "warning", "-y" };
            string display = Environment.GetEnvironmentVariable("DISPLAY");
            if (string.IsNullOrEmpty(display)) display = ":0";
            a.AddRange(new[] { "-f", "x11grab", "-framerate", o.VideoFramerate.ToString(CultureInfo.InvariantCulture),
                "-video_size", rect.Width + "x" + rect.Height, "-i", display + "+" + rect.X + "," + rect.Y });
            int nextInput = 1;

            // watermark: the image at its bounds
            Image wm = o.WatermarkImage;
            Rectangle wb = o.WatermarkImageBounds;
            var filters = new List<string>();
            string vOut = "0:v";
            if (wm != null)
            {
                s.WatermarkPng = Path.Combine(Path.GetTempPath(), "rec_wm_" + s.ID + ".png");
                wm.Save(s.WatermarkPng, ImageFormat.Png);
                if (wb.Width <= 0 || wb.Height <= 0) wb.Size = wm.Size;
                a.AddRange(new[] { "-i", s.WatermarkPng });
                int x = wb.X + o.RecordRect.X - rect.X, y = wb.Y + o.RecordRect.Y - rect.Y;
                filters.Add(string.Format("[{0}:v]scale={1}:{2}[wm];[0:v][wm]overlay={3}:{4},format=yuv420p[v]", nextInput, wb.Width, wb.Height, x, y));
                vOut = "[v]";
                nextInput++;
            }

            // audio from ALSA: the microphone is the first capture device that is no loopback;
            // what is played can only be had from an ALSA loopback device (snd-aloop).
            var audioIn = new List<int>();
            foreach (string dev in AudioSources(o.AudioInput))
            {
                a.AddRange(new[] { "-f", "alsa", "-i", dev });
                audioIn.Add(nextInput++);
            }
            string aOut = null;
            if (audioIn.Count == 1)
                aOut = audioIn[0] + ":a";
            else if (audioIn.Count > 1)
            {
                filters.Add(string.Join("", audioIn.Select(i => "[" + i + ":a]")) + "amix=inputs=" + audioIn.Count + "[a]");
                aOut = "[a]";
            }

            if (filters.Count > 0)
                a.AddRange(new[] { "-filter_complex", string.Join(";", filters) });
            a.AddRange(new[] { "-map", vOut });
            if (aOut != null) a.AddRange(new[] { "-map", aOut });

            RecVideo.Format format = RecVideo.Find(Path.GetExtension(s.OutputFile).TrimStart('.'));
            string codec = !string.IsNullOrEmpty(o.VideoCodec) ? o.VideoCodec : format != null ? format.Codecs[0] : null;
            if (codec != null) a.AddRange(new[] { "-c:v", codec });
            if (wm == null) a.AddRange(new[] { "-pix_fmt", "yuv420p" });
            if (o.VideoBitrate > 0)
                a.AddRange(new[] { "-b:v", o.VideoBitrate.ToString(CultureInfo.InvariantCulture) });
            else if (codec == "libx264")
                a.AddRange(new[] { "-crf", "23" });
            else
                a.AddRange(new[] { "-q:v", "4" });
            if (codec == "libx264") a.AddRange(new[] { "-preset", "veryfast" });
            if (aOut != null)
            {
                if (format != null) a.AddRange(new[] { "-c:a", format.AudioCodec });
                a.AddRange(new[] { "-b:a", "128k" });
            }
            if (s.DurationLimit > 0)
                a.AddRange(new[] { "-t", (s.DurationLimit / 1000.0).ToString("0.000", CultureInfo.InvariantCulture) });
            if (format != null) a.AddRange(new[] { "-f", format.Muxer });
            a.Add(s.OutputFile);
            return string.Join(" ", a.Select(Quote));
        }

        static IEnumerable<string> AudioSources(enumAudioInput input)
        {
            AudioDevice[] capture = RecAudio.AudioDevices.Where(d => d.Type == enumAudioDeviceType.Recording).ToArray();
            if (input == enumAudioInput.Playback || input == enumAudioInput.PlaybackAndRecording)
            {
                AudioDevice loop = capture.FirstOrDefault(d => d.Name.IndexOf("Loopback", StringComparison.OrdinalIgnoreCase) >= 0);
                if (loop != null) yield return loop.ID;
                else Config.Log("No ALSA loopback capture device: playback sound is not recorded");
            }
            if (input == enumAudioInput.Recording || input == enumAudioInput.PlaybackAndRecording)
            {
                AudioDevice mic = capture.FirstOrDefault(d => d.Name.IndexOf("Loopback", StringComparison.OrdinalIgnoreCase) < 0);
                if (mic != null) yield return mic.ID;
                else Config.Log("No ALSA capture device: microphone is not recorded");
            }
        }

        static void Run(Session s)
        {
            Raise(() => onStart?.Invoke(s.ID));
            while (!s.Proc.WaitForExit(1000))
            {
                long size = 0;
                try { size = new FileInfo(s.OutputFile).Length; } catch { }
                long ms = s.Clock.ElapsedMilliseconds;
                if (s.DurationLimit > 0) ms = Math.Min(ms, s.DurationLimit);
                Raise(() => onRecording?.Invoke(s.ID, ms, size));
                if (!s.StopRequested && FreeSpace(s.Drive) < MinFreeBytes)
                {
                    Config.Log("Free space below {0} bytes, stopping", MinFreeBytes);
                    s.LowSpace = true;
                    s.StopRequested = true;
                    SendQuit(s);
                }
            }
            s.Proc.WaitForExit(); // lets the output readers finish
            long elapsed = s.Clock.ElapsedMilliseconds;
            int exitCode = s.Proc.ExitCode;
            s.Proc.Dispose();
            DeleteFile(s.WatermarkPng);
            lock (sync) current = null;
            Config.Log("ffmpeg ended: code {0}, {1} ms", exitCode, elapsed);

            bool haveFile = File.Exists(s.OutputFile) && new FileInfo(s.OutputFile).Length > 0;
            if (s.LowSpace)
            {
                Raise(() => onError?.Invoke(s.ID, enumErrorCode.NotEnoughSpace, s.Drive.Name));
                return;
            }
            if (!haveFile || (exitCode != 0 && !s.StopRequested))
            {
                string msg = "ffmpeg failed (exit code " + exitCode + "), see " + Config.LogFile;
                Raise(() => onError?.Invoke(s.ID, enumErrorCode.Failed, msg));
                return;
            }
            enumRecStopType stopType = !s.StopRequested && s.DurationLimit > 0 ? enumRecStopType.Duration : enumRecStopType.None;
            long duration = s.DurationLimit > 0 ? Math.Min(elapsed, s.DurationLimit) : elapsed;
            Raise(() => onStopping?.Invoke(s.ID, stopType, s.OutputFile, duration));
            Raise(() => onStopped?.Invoke(s.ID, stopType, s.OutputFile));
            Raise(() => onProcessing?.Invoke(s.ID, 100, s.OutputFile, "", s.OutputFile));
            var mi = new MediaInfo
            {
                FileName = s.OutputFile,
                Duration = duration,
                FileSize = new FileInfo(s.OutputFile).Length,
                Width = s.Width,
                Height = s.Height,
            };
            Raise(() => onCompleted?.Invoke(s.ID, mi));
        }

        static void Raise(Action raise)
        {
            try { raise(); }
            catch (Exception ex) { Config.Log("Event handler failed: {0}", ex); }
        }

        static void SendQuit(Session s)
        {
            try
            {
                s.Proc.StandardInput.Write('q');
                s.Proc.StandardInput.Flush();
            }
            catch { }
        }

        /// <summary>The mounted drive holding path: the one with the longest matching root.</summary>
        static DriveInfo DriveOf(string path)
        {
            DriveInfo best = null;
            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                string root = d.Name;
                bool under = path.StartsWith(root, StringComparison.OrdinalIgnoreCase) &&
                    (root.EndsWith("/") || root.EndsWith("\\") || path.Length == root.Length ||
                     path[root.Length] == '/' || path[root.Length] == '\\');
                if (under && (best == null || root.Length > best.Name.Length))
                    best = d;
            }
            return best ?? new DriveInfo(Path.GetPathRoot(path));
        }

        static long FreeSpace(DriveInfo d)
        {
            try { return d.AvailableFreeSpace; }
            catch { return long.MaxValue; }
        }

        /// <summary>Mono splits Arguments like a POSIX shell: double quotes, backslash escapes.</summary>
        static string Quote(string arg)
        {
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        static void DeleteFile(string path)
        {
            try { if (path != null) File.Delete(path); } catch { }
        }

        static string FindFfmpeg()
        {
            string name = Path.DirectorySeparatorChar == '/' ? "ffmpeg" : "ffmpeg.exe";
            foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
            {
                try
                {
                    string p = Path.Combine(dir, name);
                    if (File.Exists(p)) return p;
                }
                catch { }
            }
            return "/usr/bin/ffmpeg";
        }
    }
}
