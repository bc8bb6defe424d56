/*
 * Stands in for the maker's recording library (Zenvitor.Utils.Record), which is not available.
 * Audio devices are the ALSA PCMs listed in /proc/asound/pcm, one entry per direction.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zenvitor.Utils.Record
{
    public static class RecAudio
    {
        public static AudioOptions DefaultOptions { get; } = new AudioOptions();

        /// <summary>The enumAudioInput names, None first.</summary>
        public static string[] AudioInputs
        {
            get { return Enum.GetNames(typeof(enumAudioInput)); }
        }

        static AudioDevice[] audioDevices;

        public static AudioDevice[] AudioDevices
        {
            get
            {
                if (audioDevices == null)
                    audioDevices = ScanAlsa();
                return audioDevices;
            }
        }

        internal static void Rescan()
        {
            audioDevices = ScanAlsa();
        }

        /// <summary>Lines look like "00-01: id : name : playback 1 : capture 1".</summary>
        static AudioDevice[] ScanAlsa()
        {
            var list = new List<AudioDevice>();
            try
            {
                foreach (string line in File.ReadAllLines("/proc/asound/pcm"))
                {
                    string[] parts = line.Split(new[] { " : " }, StringSplitOptions.None);
                    string[] nums = parts[0].Split(':')[0].Split('-');
                    if (parts.Length < 3 || nums.Length != 2) continue;
                    string id = string.Format("plughw:{0},{1}", int.Parse(nums[0]), int.Parse(nums[1]));
                    string name = parts[1].Trim();
                    for (int i = 2; i < parts.Length; i++)
                    {
                        string dir = parts[i].Trim();
                        if (dir.StartsWith("playback"))
                            list.Add(new AudioDevice { ID = id, Name = name, Type = enumAudioDeviceType.Playback });
                        else if (dir.StartsWith("capture"))
                            list.Add(new AudioDevice { ID = id, Name = name, Type = enumAudioDeviceType.Recording });
                    }
                }
            }
            catch (Exception ex)
            {
                Config.Log("No ALSA devices: {0}", ex.Message);
            }
            return list.ToArray();
        }
    }
}
