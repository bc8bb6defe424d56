/*
 * Sets up the recording library once, notes which kinds of audio device exist, and exposes the
 * lists the settings read. InitRecorder starts the library, scans devices into the two flags, then
 * hooks up event relaying. UsingAudioInput later combines those flags with the configured input
 * name to pick what a recording actually captures. UninitRecorder undoes the hook-up and releases
 * the library, clearing the flag so InitRecorder can run again.
 */
using System;
using System.Collections.Generic;
using Zenvitor.Utils.Record;

namespace Zenvitor.AirPlayer
{
    static class RecordEnv
    {
        /// <summary>
        /// Set only once every step of InitRecorder succeeds, so a failed start is tried again on
        /// the next call; UninitRecorder clears it.
        /// </summary>
        static bool initialized = false;

        /// <summary>
        /// RecWrapper.SetRecOptions compares these strings with AppConfig.RecVideoQuality, and any
        /// value but High or Low gets the 15 fps setting.
        /// </summary>
        static string[] videoQualities = { "High", "Standard", "Low" };

        public static bool HasPlaybackDevice { get; private set; }
        public static bool HasRecordingDevice { get; private set; }

        public static string[] VideoFileFormats
        {
            get { return RecVideo.OutputFormats ?? new string[0]; }
        }

        public static enumAudioInput UsingAudioInput
        {
            get
            {
                // Narrows the configured input to what the scanned devices allow, e.g.
                // PlaybackAndRecording with only a playback device gives Playback, and an empty or
                // unknown setting gives None.
                if (AppConfig.RecAudioInput == enumAudioInput.PlaybackAndRecording.ToString())
                {
                    if (HasPlaybackDevice && HasRecordingDevice)
                        return enumAudioInput.PlaybackAndRecording;
                    else if (HasPlaybackDevice)
                        return enumAudioInput.Playback;
                    else if (HasRecordingDevice)
                        return enumAudioInput.Recording;
                    else
                        return enumAudioInput.None;
                }
                else if (AppConfig.RecAudioInput == enumAudioInput.Playback.ToString())
                {
                    return HasPlaybackDevice ? enumAudioInput.Playback : enumAudioInput.None;
                }
                else if (AppConfig.RecAudioInput == enumAudioInput.Recording.ToString())
                {
                    return HasRecordingDevice ? enumAudioInput.Recording : enumAudioInput.None;
                }
                return enumAudioInput.None;
            }
        }

        public static string[] AudioInputs
        {
            get
            {
                // Builds a new array so that a null list from the library comes back empty.
                List<string> strs = new List<string>();
                if (RecAudio.AudioInputs != null)
                {
                    strs.AddRange(RecAudio.AudioInputs);
                }
                return strs.ToArray();
            }
        }

        public static AudioDevice[] AudioDevices
        {
            get { return RecAudio.AudioDevices ?? new AudioDevice[0]; }
        }

        public static string[] VideoQualities
        {
            get { return videoQualities; }
        }

        /// <summary>
        /// 初始化录制
        /// </summary>
        public static void InitRecorder()
        {
            if (initialized) return;

            try
            {
                Rec.Init(true, true, false);
                // Fills the device flags that UsingAudioInput reads later.
                InitAudioDeviceStatus();// 检测设备状态
                RecWrapper.Initialize();
                initialized = true;
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Failed to init Rec, {0}.", ex.Message);
            }

            // Runs even when the try block failed, so an empty audio input setting still gets the
            // library's default.
            InitRecConfig();
        }

        public static void UninitRecorder()
        {
            try
            {
                RecWrapper.Uninitialize();
                Rec.Release();
                initialized = false;
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Failed to release Rec, {0}.", ex.Message);
            }
        }

        /// <summary>
        /// 初始化录制配置
        /// </summary>
        private static void InitRecConfig()
        {
            // Only an empty setting is replaced; a saved choice that no device supports is kept,
            // and UsingAudioInput narrows it later.
            if (AppConfig.RecAudioInput == "")
            {
                AppConfig.RecAudioInput = RecAudio.DefaultOptions.Input.ToString();
            }
        }

        /// <summary>
        /// 检测设备状态
        /// </summary>
        private static void InitAudioDeviceStatus()
        {
            // Both flags are reset first so a rescan reflects removed devices; null entries are
            // skipped, and the loop stops once both kinds are found.
            HasPlaybackDevice = HasRecordingDevice = false;
            foreach (AudioDevice audioDevice in AudioDevices)
            {
                if (audioDevice == null) continue;
                if (audioDevice.Type == enumAudioDeviceType.Playback)
                {
                    HasPlaybackDevice = true;
                }
                else if (audioDevice.Type == enumAudioDeviceType.Recording)
                {
                    HasRecordingDevice = true;
                }
                if (HasPlaybackDevice && HasRecordingDevice)
                {
                    break;
                }
            }
        }
    }
}
