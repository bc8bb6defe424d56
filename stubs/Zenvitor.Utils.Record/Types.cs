/*
 * Stands in for the maker's recording library (Zenvitor.Utils.Record), which is not available.
 * Enums, option holders, the audio device entry and MediaInfo, with only the members the program
 * uses. The recording itself is done with Debian's ffmpeg (see Rec.cs).
 */
using System;
using System.Drawing;

namespace Zenvitor.Utils.Record
{
    public enum enumErrorCode
    {
        Success = 0,
        NotInitialized,
        InvalidParameter,
        NotEnoughSpace,
        Failed,
    }

    /// <summary>Why a recording stopped: None is a stop by Rec.Stop, Duration the time limit.</summary>
    public enum enumRecStopType
    {
        None = 0,
        Duration,
    }

    public enum enumRecType
    {
        Area = 0,
    }

    public enum enumAudioQuality
    {
        Normal = 0,
    }

    public enum enumPriority
    {
        High = 0,
        Low,
    }

    public enum enumAudioInput
    {
        None = 0,
        Playback,
        Recording,
        PlaybackAndRecording,
    }

    public enum enumAudioDeviceType
    {
        Playback = 0,
        Recording,
    }

    /// <summary>Settings of the next recording (Rec.Options).</summary>
    public class RecOptions
    {
        public enumRecType RecordType = enumRecType.Area;
        public string OutputFile = "";
        public enumAudioInput AudioInput = enumAudioInput.None;
        public enumAudioQuality AudioQuality = enumAudioQuality.Normal;
        /// <summary>Area of the X screen to record, in screen coordinates.</summary>
        public Rectangle RecordRect = Rectangle.Empty;
        public enumPriority Priority = enumPriority.High;
        public int VideoFramerate = 15;
        /// <summary>Bits per second; 0 lets the codec use its quality default.</summary>
        public int VideoBitrate = 0;
        /// <summary>An ffmpeg encoder name as listed by RecVideo.GetVideoCodecs.</summary>
        public string VideoCodec = "";
        public string WatermarkText = "";
        public Image WatermarkImage = null;
        /// <summary>Where the watermark image goes, relative to RecordRect.</summary>
        public Rectangle WatermarkImageBounds = Rectangle.Empty;
        public enumRecStopType StopType = enumRecStopType.None;
        /// <summary>Milliseconds; used when StopType is Duration.</summary>
        public long StopForDuration = Int64.MaxValue;
    }

    /// <summary>Default audio settings (RecAudio.DefaultOptions).</summary>
    public class AudioOptions
    {
        public enumAudioInput Input = enumAudioInput.Playback;
        public enumAudioQuality Quality = enumAudioQuality.Normal;
    }

    /// <summary>One ALSA PCM device and direction, from /proc/asound/pcm.</summary>
    public class AudioDevice
    {
        /// <summary>ALSA device name for ffmpeg, e.g. plughw:0,0.</summary>
        public string ID { get; internal set; }
        public string Name { get; internal set; }
        public enumAudioDeviceType Type { get; internal set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>What a finished recording produced.</summary>
    public class MediaInfo
    {
        public string FileName { get; internal set; }
        /// <summary>Milliseconds.</summary>
        public long Duration { get; internal set; }
        public long FileSize { get; internal set; }
        public int Width { get; internal set; }
        public int Height { get; internal set; }
    }
}
