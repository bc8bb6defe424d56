/*
 * Relays the recording library's events through its own static events and fills the library's
 * options before a recording. Initialize subscribes the private handlers to Rec's events and
 * Uninitialize removes them, and each handler only re-raises the matching public event, so outside
 * code never attaches to Rec directly. Before Start, SetRecOptions sets the file path, audio
 * input, capture area, frame rate and codec for an AirPlay session. SetTrialVersionLimit then adds
 * or clears the watermark and the duration cap according to registration.
 */
using System;
using System.Drawing;
using Zenvitor.Utils.Record;

namespace Zenvitor.AirPlayer
{
    public static class RecWrapper
    {
        /// <summary>
        /// Each event starts with an empty delegate, so raising it needs no null check even when
        /// nothing is subscribed.
        /// </summary>
        public static event Rec.onStartEventHandler onStart = delegate { };
        public static event Rec.onRecordingEventHandler onRecording = delegate { };
        public static event Rec.onStoppingEventHandler onStopping = delegate { };
        public static event Rec.onStoppedEventHandler onStopped = delegate { };
        public static event Rec.onProcessingEventHandler onProcessing = delegate { };
        public static event Rec.onCompletedEventHandler onCompleted = delegate { };
        public static event Rec.onErrorEventHandler onError = delegate { };

        public static void Initialize()
        {
            Rec.onStart += OnUtilsRecStart;
            Rec.onRecording += OnUtilsRecRecording;
            Rec.onStopping += OnUtilsRecStopping;
            Rec.onStopped += OnUtilsRecStopped;
            Rec.onProcessing += OnUtilsRecProcessing;
            Rec.onCompleted += OnUtilsRecCompleted;
            Rec.onError += OnUtilsRecError;
        }

        public static void Uninitialize()
        {
            Rec.onStart -= OnUtilsRecStart;
            Rec.onRecording -= OnUtilsRecRecording;
            Rec.onStopping -= OnUtilsRecStopping;
            Rec.onStopped -= OnUtilsRecStopped;
            Rec.onProcessing -= OnUtilsRecProcessing;
            Rec.onCompleted -= OnUtilsRecCompleted;
            Rec.onError -= OnUtilsRecError;
        }

        public static enumErrorCode Start()
        {
            return Rec.Start();
        }

        public static void Stop()
        {
            Rec.Stop();
        }

        /// <summary>
        /// Reports a failure found before the library starts through the same onError event,
        /// passing the literal starting where a session id would go.
        /// </summary>
        public static void RaiseRecError(enumErrorCode code, string message)
        {
            onError("starting", code, message);
        }

        /// <summary>
        /// Reads AppConfig and RecordEnv.UsingAudioInput, and can overwrite
        /// AppConfig.OutputAutoSaveDir through GetOutputFilePath.
        /// </summary>
        public static void SetRecOptions(ulong airPlaySessionID)
        {
            // 设置录制选项
            {
                Rec.Options.RecordType = enumRecType.Area;
                Rec.Options.OutputFile = GetOutputFilePath();
                Rec.Options.AudioInput = RecordEnv.UsingAudioInput;
                Rec.Options.AudioQuality = enumAudioQuality.Normal;
                int recWidth = AirPlayLib.GetRecordWidthEx(airPlaySessionID);
                int recHeight = AirPlayLib.GetRecordHeightEx(airPlaySessionID);
                // The capture area is the session's record size, starting at the origin.
                Rec.Options.RecordRect = new Rectangle(0, 0, recWidth, recHeight);
                // High gives 24 fps and Low 10 fps at low priority; Standard or any other value
                // gives 15 fps at high priority.
                if (AppConfig.RecVideoQuality == "High")
                {
                    Rec.Options.Priority = enumPriority.High;
                    Rec.Options.VideoFramerate = 24;
                }
                else if (AppConfig.RecVideoQuality == "Low")
                {
                    Rec.Options.Priority = enumPriority.Low;
                    Rec.Options.VideoFramerate = 10;
                }
                else
                {
                    Rec.Options.Priority = enumPriority.High;
                    Rec.Options.VideoFramerate = 15;
                }
                Rec.Options.VideoBitrate = 0;
                string[] videoCodecs = RecVideo.GetVideoCodecs(AppConfig.OutputVideoFileFormat);
                // Takes the first codec listed for the chosen file format, or an empty string when
                // the library lists none.
                Rec.Options.VideoCodec = videoCodecs != null && videoCodecs.Length > 0 ? videoCodecs[0] : "";
            }
        }

        public static void SetTrialVersionLimit(ulong airPlaySessionID)
        {
            // Registered users have every trial limit cleared, and the duration is set to the
            // largest value so no time stop applies.
            if (RegisterMgr.IsRegistered)
            {
                // 设置录制选项
                Rec.Options.WatermarkText = "";
                Rec.Options.WatermarkImage = null;
                Rec.Options.StopType = enumRecStopType.None;
                Rec.Options.StopForDuration = Int64.MaxValue;
                return;
            }

            {
                int recWidth = AirPlayLib.GetRecordWidthEx(airPlaySessionID);
                Image wmImage = GetWatermarkImage(airPlaySessionID);
                Rec.Options.WatermarkImage = wmImage;
                // Centres the watermark across the width, 10 pixels below the top; e.g. a record
                // width of 1280 and a 300-wide watermark give x = 490.
                Rec.Options.WatermarkImageBounds = new Rectangle((recWidth - wmImage.Width) / 2, 10, wmImage.Width, wmImage.Height);

                // This only tightens the limit. An existing duration stop of at most 181000 ms is
                // kept, while any other stop type or a longer duration becomes 181000 ms, which is
                // three minutes plus one second.
                if (Rec.Options.StopType != enumRecStopType.Duration || Rec.Options.StopForDuration > 3 * 60 * 1000 + 1000)
                {
                    Rec.Options.StopType = enumRecStopType.Duration;
                    // 可录制3分钟，设置成略大于3分钟，以确保末尾不会被截断
                    Rec.Options.StopForDuration = 3 * 60 * 1000 + 1000;
                }
            }
        }

        private static string GetOutputFilePath()
        {
            // A missing drive resets the saved output folder to the default, and the change stays
            // in AppConfig.
            if (!FileDirectoryHelper.DriveOfPathExist(AppConfig.OutputAutoSaveDir))
            {
                Logger.WarnFormat("Output dir drive not exists, setting to default, {0}.", AppConfig.OutputAutoSaveDir);
                AppConfig.OutputAutoSaveDir = FileDirectoryHelper.DefaultOutputDirectory;
            }
            DateTime dt = DateTime.Now;
            // The name is the zero-padded year, month, day, an underscore, then hour, minute and
            // second, with the lower-cased format as extension. Two recordings started in the same
            // second therefore get the same path.
            string fileName = String.Format("{0:d4}{1:d2}{2:d2}_{3:d2}{4:d2}{5:d2}.{6}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, AppConfig.OutputVideoFileFormat.ToLower());
            return System.IO.Path.Combine(AppConfig.OutputAutoSaveDir, fileName);
        }

        private static Bitmap GetWatermarkImage(ulong airPlaySessionID)
        {
            string name = App.Name;
            int recWidth = AirPlayLib.GetRecordWidthEx(airPlaySessionID);
            int recHeight = AirPlayLib.GetRecordHeightEx(airPlaySessionID);
            float realWidth;
            // Sizes a font for the app name against the record area, passing 0.6 and 0.2 on to
            // FontHelper, and gets the drawn text width back in realWidth.
            Font font = FontHelper.CalcSuitableFont(name, new Size(recWidth, recHeight), 0.6f, 0.2f, Fonts.Font11.FontFamily.Name, out realWidth);
            try
            {
                // The bitmap is 1.2 times the text width and 1.6 times the font line height, e.g.
                // text 400 wide with a line height of 30 gives a 480 by 48 image.
                recWidth = (int)(realWidth * 1.2);
                recHeight = (int)(font.GetHeight() * 1.6);
                Bitmap wmImage = new Bitmap(recWidth, recHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(wmImage))
                {
                    g.Clear(Color.FromArgb(127, Color.White));
                    g.DrawString(name, font, Brushes.Red, new Rectangle(0, 0, recWidth, recHeight), StrFormat.BothCentered);
                }
                return wmImage;
            }
            catch { }

            return null;
        }

        private static void OnUtilsRecStart(string sessionID)
        {
            onStart(sessionID);
        }

        private static void OnUtilsRecRecording(string sessionID, long millisecond, long fileSize)
        {
            onRecording(sessionID, millisecond, fileSize);
        }

        private static void OnUtilsRecStopping(string sessionID, enumRecStopType stopType, string outputFile, long millisecond)
        {
            onStopping(sessionID, stopType, outputFile, millisecond);
        }

        private static void OnUtilsRecStopped(string sessionID, enumRecStopType stopType, string outputFile)
        {
            onStopped(sessionID, stopType, outputFile);
        }

        private static void OnUtilsRecProcessing(string sessionID, int percent, string videoFile, string audioFile, string outputFile)
        {
            onProcessing(sessionID, percent, videoFile, audioFile, outputFile);
        }

        private static void OnUtilsRecCompleted(string sessionID, MediaInfo mi)
        {
            onCompleted(sessionID, mi);
        }

        private static void OnUtilsRecError(string sessionID, enumErrorCode erroCode, string message)
        {
            onError(sessionID, erroCode, message);
        }
    }
}
