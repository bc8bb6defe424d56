using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zenvitor.Utils.Record;

namespace Zenvitor.AirPlayer.Tests
{
    /// <summary>
    /// The engine stand-in started in this process with a mirrored 640x480 session, so that
    /// AirPlayLib.GetRecordWidthEx/HeightEx give the record size the app's record code reads.
    /// </summary>
    public sealed class MirroredSession : IDisposable
    {
        public const ulong ID = 7;
        private readonly CallBackReprotConnectInfo connectInfo = (ref ConnectStatusStruct cs, ulong id) => 1;

        public MirroredSession()
        {
            int port;
            if (!int.TryParse(Environment.GetEnvironmentVariable("AIRPLAY_STUB_PORT"), out port))
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                Environment.SetEnvironmentVariable("AIRPLAY_STUB_PORT", port.ToString());
            }
            string log = Path.Combine(Path.GetTempPath(), "airplayer-test-engine-" + port + ".log");
            Assert.Equal(0, AirPlayLib.StartAirplayEx("test", log, null, null, connectInfo, null, null, null, null, null, null));
            using (TcpClient client = new TcpClient("127.0.0.1", port))
            using (StreamReader reader = new StreamReader(client.GetStream()))
            using (StreamWriter writer = new StreamWriter(client.GetStream()))
            {
                writer.Write("mirror " + ID + " 640 480\n");
                writer.Flush();
                Assert.StartsWith("ok", reader.ReadLine());
            }
        }

        public void Dispose()
        {
            AirPlayLib.StopAirplayEx();
        }
    }

    public class RecordTests : IClassFixture<MirroredSession>
    {
        private static readonly Type RecordEnv = typeof(RecWrapper).Assembly.GetType("Zenvitor.AirPlayer.RecordEnv");

        public RecordTests()
        {
            AppConfig.OutputAutoSaveDir = Path.Combine(Path.GetTempPath(), "airplayer-test-" + Guid.NewGuid().ToString("N"));
            AppConfig.OutputVideoFileFormat = "MP4";
            AppConfig.RecVideoQuality = "Standard";
            AppConfig.RecAudioInput = "None";
        }

        [Fact]
        public void RecordingTheMirroredSessionWritesTheFileWithEventsInOrder()
        {
            List<string> events = new List<string>();
            ManualResetEvent recording = new ManualResetEvent(false), completed = new ManualResetEvent(false);
            Rec.onRecordingEventHandler onRecording = (id, ms, size) => { lock (events) events.Add("recording"); recording.Set(); };
            Rec.onStartEventHandler onStart = id => { lock (events) events.Add("start"); };
            Rec.onStoppingEventHandler onStopping = (id, type, file, ms) => { lock (events) events.Add("stopping"); };
            Rec.onStoppedEventHandler onStopped = (id, type, file) => { lock (events) events.Add("stopped"); };
            Rec.onProcessingEventHandler onProcessing = (id, percent, video, audio, file) => { lock (events) events.Add("processing"); };
            Rec.onCompletedEventHandler onCompleted = (id, mi) => { lock (events) events.Add("completed " + Path.GetFileName(mi.FileName)); completed.Set(); };
            Rec.onErrorEventHandler onError = (id, code, message) => { lock (events) events.Add("error " + code); completed.Set(); };
            RecordEnv.GetMethod("InitRecorder").Invoke(null, null);
            RecWrapper.onStart += onStart;
            RecWrapper.onRecording += onRecording;
            RecWrapper.onStopping += onStopping;
            RecWrapper.onStopped += onStopped;
            RecWrapper.onProcessing += onProcessing;
            RecWrapper.onCompleted += onCompleted;
            RecWrapper.onError += onError;
            try
            {
                RecordHelper.StartRecording(MirroredSession.ID);
                Assert.True(RecordHelper.Recording);
                Assert.True(recording.WaitOne(15000), string.Join(", ", events));
                RecordHelper.StopRecording();
                Assert.True(completed.WaitOne(15000), string.Join(", ", events));
                Thread.Sleep(200);
                string[] files = Directory.GetFiles(AppConfig.OutputAutoSaveDir);
                Assert.Single(files);
                Assert.Matches(@"^\d{8}_\d{6}\.mp4$", Path.GetFileName(files[0]));
                Assert.True(new FileInfo(files[0]).Length > 0);
                Assert.Equal(new[] { "start", "recording", "stopping", "stopped", "processing", "completed " + Path.GetFileName(files[0]) }, events.Distinct());
                Assert.False(RecordHelper.Recording);
            }
            finally
            {
                RecWrapper.onStart -= onStart;
                RecWrapper.onRecording -= onRecording;
                RecWrapper.onStopping -= onStopping;
                RecWrapper.onStopped -= onStopped;
                RecWrapper.onProcessing -= onProcessing;
                RecWrapper.onCompleted -= onCompleted;
                RecWrapper.onError -= onError;
                RecordEnv.GetMethod("UninitRecorder").Invoke(null, null);
                Directory.Delete(AppConfig.OutputAutoSaveDir, true);
            }
        }

        [Fact]
        public void AutoStartAfterARotatedRecordingWarnsTheTrialOnTheWindowsThread()
        {
            Zenvitor.CommUtilities.Lang.CurrentLanguageName = "English";
            MainForm mainForm = Ui.Run(() =>
            {
                MainForm form = (MainForm)Activator.CreateInstance(typeof(MainForm), true);
                IntPtr handle = form.Handle;
                form.Mirroring = true;
                typeof(MainForm).GetProperty("AutoStartRecWhenStopped", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
                return form;
            });
            List<bool> offTheWindowsThread = new List<bool>();
            try
            {
                // The recording's own thread raises onCompleted, as Rec does once the file is done.
                var seen = Ui.Answer(() => new Thread(() => Ui.Call(mainForm, "OnRecCompleted", "id", null)) { IsBackground = true }.Start(), f =>
                {
                    offTheWindowsThread.Add(f.InvokeRequired);
                    f.BeginInvoke(new Action(f.Close));
                }, 1);
                Assert.StartsWith("Trial", Assert.Single(seen));
                Assert.Equal(new[] { false }, offTheWindowsThread);
            }
            finally
            {
                Ui.Run(() => mainForm.Dispose());
            }
        }

        [Theory]
        [InlineData("High", 24, enumPriority.High)]
        [InlineData("Standard", 15, enumPriority.High)]
        [InlineData("Low", 10, enumPriority.Low)]
        public void SetRecOptionsTakesFrameRateAndPriorityFromVideoQuality(string quality, int framerate, enumPriority priority)
        {
            AppConfig.RecVideoQuality = quality;
            RecWrapper.SetRecOptions(MirroredSession.ID);
            Assert.Equal(framerate, Rec.Options.VideoFramerate);
            Assert.Equal(priority, Rec.Options.Priority);
            Assert.Equal(new System.Drawing.Rectangle(0, 0, 640, 480), Rec.Options.RecordRect);
        }

        [Theory]
        [InlineData(enumRecStopType.None, long.MaxValue, 181000)]
        [InlineData(enumRecStopType.Duration, 60000, 60000)]
        public void UnregisteredRecordingGetsWatermarkAndOnlyATighterDurationLimit(enumRecStopType stopType, long duration, long expected)
        {
            Rec.Options.StopType = stopType;
            Rec.Options.StopForDuration = duration;
            Rec.Options.WatermarkImage = null;
            RecWrapper.SetTrialVersionLimit(MirroredSession.ID);
            Assert.Equal(enumRecStopType.Duration, Rec.Options.StopType);
            Assert.Equal(expected, Rec.Options.StopForDuration);
            System.Drawing.Image watermark = Rec.Options.WatermarkImage;
            Assert.NotNull(watermark);
            Assert.InRange(watermark.Width, 1, 640);
            Assert.Equal(new System.Drawing.Rectangle((640 - watermark.Width) / 2, 10, watermark.Width, watermark.Height), Rec.Options.WatermarkImageBounds);
        }

        [Theory]
        [InlineData("PlaybackAndRecording", true, true, enumAudioInput.PlaybackAndRecording)]
        [InlineData("PlaybackAndRecording", true, false, enumAudioInput.Playback)]
        [InlineData("PlaybackAndRecording", false, true, enumAudioInput.Recording)]
        [InlineData("PlaybackAndRecording", false, false, enumAudioInput.None)]
        [InlineData("Playback", false, true, enumAudioInput.None)]
        [InlineData("Recording", false, true, enumAudioInput.Recording)]
        [InlineData("", true, true, enumAudioInput.None)]
        public void UsingAudioInputNarrowsTheSettingToTheDevicesFound(string setting, bool playback, bool recording, enumAudioInput expected)
        {
            string saved = AppConfig.RecAudioInput;
            PropertyInfo hasPlayback = RecordEnv.GetProperty("HasPlaybackDevice");
            PropertyInfo hasRecording = RecordEnv.GetProperty("HasRecordingDevice");
            bool savedPlayback = (bool)hasPlayback.GetValue(null), savedRecording = (bool)hasRecording.GetValue(null);
            try
            {
                AppConfig.RecAudioInput = setting;
                hasPlayback.SetValue(null, playback);
                hasRecording.SetValue(null, recording);
                Assert.Equal(expected, RecordEnv.GetProperty("UsingAudioInput").GetValue(null));
            }
            finally
            {
                AppConfig.RecAudioInput = saved;
                hasPlayback.SetValue(null, savedPlayback);
                hasRecording.SetValue(null, savedRecording);
            }
        }

        [Theory]
        [InlineData(enumErrorCode.NotEnoughSpace, "E:\\", "There is not enough free space on drive E. Please free some space or choose another output folder.")]
        [InlineData(enumErrorCode.Failed, "E:\\", null)]
        public void RecordingErrorShowsOnlyTheNotEnoughSpaceMessage(enumErrorCode code, string message, string expected)
        {
            Zenvitor.CommUtilities.Lang.CurrentLanguageName = "English";
            var seen = Ui.Answer(() =>
            {
                using (Form mainForm = (Form)Activator.CreateInstance(typeof(MainForm), true))
                {
                    Ui.Call(mainForm, "ShowErrorMessage", code, message);
                }
            }, f => f.Close());
            Assert.Equal(expected == null ? 0 : 1, seen.Count);
            if (expected != null)
            {
                Assert.StartsWith("MessageBoxForm: " + expected, seen[0]);
            }
        }
    }
}
