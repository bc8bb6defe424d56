// Stand-in for the maker's common library (Zenvitor.CommUtilities): Ini.
// The app's settings file: a plain INI file ([section] lines, key=value lines, ';' or '#'
// comments) at Ini.IniFilePath. Get reads a value (a missing file, section or key gives the
// default); Write changes or adds one key and keeps every other line of the file as it was.
// Sections and keys match without regard to case. Files are read and written as UTF-8.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Zenvitor.CommUtilities
{
    public static class Ini
    {
        private static readonly object fileLock = new object();

        /// <summary>The settings file that Get and Write use.</summary>
        public static string IniFilePath { get; set; }

        public static string Get(string section, string key, string defaultValue)
        {
            string value;
            return TryRead(section, key, out value) ? value : defaultValue;
        }

        /// <summary>true/false, 1/0, yes/no, on/off; anything else gives the default.</summary>
        public static bool Get(string section, string key, bool defaultValue)
        {
            string value;
            if (!TryRead(section, key, out value))
            {
                return defaultValue;
            }
            switch (value.Trim().ToLowerInvariant())
            {
                case "1": case "true": case "yes": case "on": return true;
                case "0": case "false": case "no": case "off": return false;
                default: return defaultValue;
            }
        }

        /// <summary>A decimal integer; anything else gives the default.</summary>
        public static int Get(string section, string key, int defaultValue)
        {
            string value;
            int result;
            if (TryRead(section, key, out value)
                && int.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return defaultValue;
        }

        public static void Write(string section, string key, string value)
        {
            string path = IniFilePath;
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            lock (fileLock)
            {
                try
                {
                    IniFile.SetValue(path, section, key, value);
                }
                catch (Exception ex)
                {
                    CommLog.Error("Ini", "Write", string.Format("{0}: [{1}] {2}: {3}", path, section, key, ex.Message));
                }
            }
        }

        /// <summary>Written as 1 or 0.</summary>
        public static void Write(string section, string key, bool value)
        {
            Write(section, key, value ? "1" : "0");
        }

        public static void Write(string section, string key, int value)
        {
            Write(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        private static bool TryRead(string section, string key, out string value)
        {
            value = null;
            string path = IniFilePath;
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            lock (fileLock)
            {
                try
                {
                    return IniFile.TryGetValue(path, section, key, out value);
                }
                catch (Exception ex)
                {
                    CommLog.Error("Ini", "Get", string.Format("{0}: [{1}] {2}: {3}", path, section, key, ex.Message));
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// The INI reader and writer behind Ini and the language files.
    /// </summary>
    internal static class IniFile
    {
        private static readonly Encoding utf8 = new UTF8Encoding(false);

        /// <summary>Reads every section of a file: section name to (key to value). Later keys win.</summary>
        public static Dictionary<string, Dictionary<string, string>> ReadAll(string path)
        {
            var result = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(path))
            {
                return result;
            }
            Dictionary<string, string> current = null;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                string name;
                if (IsSectionLine(line, out name))
                {
                    if (!result.TryGetValue(name, out current))
                    {
                        current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        result[name] = current;
                    }
                    continue;
                }
                string key, value;
                if (current != null && IsKeyLine(line, out key, out value))
                {
                    current[key] = value;
                }
            }
            return result;
        }

        public static bool TryGetValue(string path, string section, string key, out string value)
        {
            value = null;
            Dictionary<string, string> keys;
            return ReadAll(path).TryGetValue(section ?? "", out keys) && keys.TryGetValue(key ?? "", out value);
        }

        /// <summary>Sets one key, keeping every other line; adds the key or the section if missing.</summary>
        public static void SetValue(string path, string section, string key, string value)
        {
            section = (section ?? "").Trim();
            key = (key ?? "").Trim();
            value = (value ?? "").Replace("\r", " ").Replace("\n", " ");
            string newLine = key + "=" + value;

            var lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();

            int sectionStart = -1;   // index of the [section] line
            int sectionEnd = lines.Count; // index after the section's last line
            for (int n = 0; n < lines.Count; n++)
            {
                string name;
                if (!IsSectionLine(lines[n].Trim(), out name))
                {
                    continue;
                }
                if (sectionStart >= 0)
                {
                    sectionEnd = n;
                    break;
                }
                if (string.Equals(name, section, StringComparison.OrdinalIgnoreCase))
                {
                    sectionStart = n;
                }
            }

            if (sectionStart < 0)
            {
                if (lines.Count > 0 && lines[lines.Count - 1].Trim().Length > 0)
                {
                    lines.Add("");
                }
                lines.Add("[" + section + "]");
                lines.Add(newLine);
            }
            else
            {
                int found = -1;
                string foundKey = key;
                int lastContent = sectionStart;
                for (int n = sectionStart + 1; n < sectionEnd; n++)
                {
                    string trimmed = lines[n].Trim();
                    if (trimmed.Length > 0)
                    {
                        lastContent = n;
                    }
                    string k, v;
                    if (IsKeyLine(trimmed, out k, out v) && string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
                    {
                        found = n;
                        foundKey = k; // keep the key as the file spells it
                    }
                }
                if (found >= 0)
                {
                    lines[found] = foundKey + "=" + value;
                }
                else
                {
                    lines.Insert(lastContent + 1, newLine);
                }
            }

            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllText(path, string.Join(Environment.NewLine, lines) + Environment.NewLine, utf8);
        }

        private static bool IsSectionLine(string line, out string name)
        {
            name = null;
            if (line.Length >= 2 && line[0] == '[' && line[line.Length - 1] == ']')
            {
                name = line.Substring(1, line.Length - 2).Trim();
                return true;
            }
            return false;
        }

        private static bool IsKeyLine(string line, out string key, out string value)
        {
            key = value = null;
            if (line.Length == 0 || line[0] == ';' || line[0] == '#')
            {
                return false;
            }
            int eq = line.IndexOf('=');
            if (eq <= 0)
            {
                return false;
            }
            key = line.Substring(0, eq).Trim();
            value = line.Substring(eq + 1).Trim();
            return key.Length > 0;
        }
    }
}
