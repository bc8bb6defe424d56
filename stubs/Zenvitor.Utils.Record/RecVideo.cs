/*
 * Stands in for the maker's recording library (Zenvitor.Utils.Record), which is not available.
 * The file formats and video codecs offered are those of a fixed table that the installed ffmpeg
 * can write: a format is listed when ffmpeg has its muxer and at least one of its encoders.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Zenvitor.Utils.Record
{
    public static class RecVideo
    {
        // format name (also the file extension), ffmpeg muxer, video encoders in order of
        // preference, audio encoder
        internal class Format
        {
            public string Name, Muxer, AudioCodec;
            public string[] Codecs;
        }

        static readonly Format[] table =
        {
            new Format { Name = "MP4", Muxer = "mp4", Codecs = new[] { "libx264", "mpeg4" }, AudioCodec = "aac" },
            new Format { Name = "WMV", Muxer = "asf", Codecs = new[] { "wmv2", "msmpeg4v2" }, AudioCodec = "wmav2" },
            new Format { Name = "AVI", Muxer = "avi", Codecs = new[] { "mpeg4", "msmpeg4v2" }, AudioCodec = "mp2" },
            new Format { Name = "FLV", Muxer = "flv", Codecs = new[] { "flv", "libx264" }, AudioCodec = "aac" },
        };

        static Format[] available;

        internal static Format[] Available
        {
            get
            {
                if (available == null)
                {
                    HashSet<string> muxers = FfmpegList("-muxers", 1);
                    HashSet<string> encoders = FfmpegList("-encoders", 1);
                    available = table
                        .Where(f => muxers.Contains(f.Muxer) && f.Codecs.Any(encoders.Contains))
                        .Select(f => new Format { Name = f.Name, Muxer = f.Muxer, AudioCodec = f.AudioCodec, Codecs = f.Codecs.Where(encoders.Contains).ToArray() })
                        .ToArray();
                    Config.Log("Formats: {0}", string.Join(", ", available.Select(f => f.Name + "(" + string.Join("/", f.Codecs) + ")")));
                }
                return available;
            }
        }

        /// <summary>Names such as MP4, WMV, AVI, FLV.</summary>
        public static string[] OutputFormats
        {
            get { return Available.Select(f => f.Name).ToArray(); }
        }

        /// <summary>ffmpeg encoder names usable for the format, best first; null for an unknown format.</summary>
        public static string[] GetVideoCodecs(string format)
        {
            Format f = Find(format);
            return f == null ? null : (string[])f.Codecs.Clone();
        }

        internal static Format Find(string format)
        {
            return Available.FirstOrDefault(f => string.Equals(f.Name, format, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The names in column `column` of an `ffmpeg -hide_banner LIST` table (after its -- line).</summary>
        static HashSet<string> FfmpegList(string list, int column)
        {
            var names = new HashSet<string>();
            try
            {
                var psi = new ProcessStartInfo(Rec.FfmpegPath, "-hide_banner " + list)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                };
                using (Process p = Process.Start(psi))
                {
                    p.ErrorDataReceived += (s, e) => { };
                    p.BeginErrorReadLine();
                    string text = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    bool table = false;
                    foreach (string line in text.Split('\n'))
                    {
                        string[] cols = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        if (!table)
                        {
                            table = cols.Length > 0 && cols[0].StartsWith("--");
                            continue;
                        }
                        if (cols.Length > column)
                        {
                            foreach (string name in cols[column].Split(','))
                                names.Add(name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Config.Log("ffmpeg {0} failed: {1}", list, ex.Message);
            }
            return names;
        }
    }
}
