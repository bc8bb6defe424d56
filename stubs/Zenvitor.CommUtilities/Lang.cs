// Stand-in for the maker's common library (Zenvitor.CommUtilities): Lang and LangInfo.
// The UI texts. Lang.Init reads every "*.lang" file of a folder. A language file is UTF-8 text in
// INI form:
//     [Language]
//     Name=German          (the LanguageName the app stores in its settings)
//     DisplayName=Deutsch  (shown in the Language menu)
//     Code=de              (the short code)
//     [Strings]
//     Key=Text             (\n in a text is a line break, \\ a backslash)
// Lang.Get(key) gives the current language's text; a key it lacks comes from English when Init was
// told to fall back, else (and when English lacks it too) the key itself is returned.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Zenvitor.CommUtilities
{
    /// <summary>One language file.</summary>
    public class LangInfo
    {
        /// <summary>The name kept in the settings, e.g. "English", "German".</summary>
        public string LanguageName { get; set; }

        /// <summary>The name shown to the user, e.g. "English", "Deutsch".</summary>
        public string DisplayName { get; set; }

        /// <summary>The short language code, e.g. "en", "de".</summary>
        public string LanguageCode { get; set; }

        /// <summary>The file the language was read from.</summary>
        public string FilePath { get; set; }

        internal Dictionary<string, string> Strings { get; set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    public static class Lang
    {
        public const string FileExtension = ".lang";
        private const string DefaultLanguageName = "English";

        private static LangInfo current;
        private static LangInfo fallback;
        private static bool useFallback;

        /// <summary>The languages found by Init (empty before Init or when the folder has none).</summary>
        public static LangInfo[] LangInfos { get; private set; } = new LangInfo[0];

        /// <summary>
        /// Reads the language files of a folder. With fallbackToEnglish, a text missing from the current
        /// language is taken from English. A missing folder gives no languages.
        /// </summary>
        public static void Init(string folder, bool fallbackToEnglish)
        {
            useFallback = fallbackToEnglish;
            current = fallback = null;
            var infos = new List<LangInfo>();
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                string[] files = Directory.GetFiles(folder, "*" + FileExtension);
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                foreach (string file in files)
                {
                    LangInfo info = ReadFile(file);
                    if (info != null)
                    {
                        infos.Add(info);
                    }
                }
            }
            else
            {
                CommLog.Warn("Lang", "Init", "Language folder not found: " + folder);
            }

            // English first, the rest by display name.
            infos.Sort((a, b) =>
            {
                bool aEn = a.LanguageName == DefaultLanguageName, bEn = b.LanguageName == DefaultLanguageName;
                if (aEn != bEn) return aEn ? -1 : 1;
                return string.Compare(a.DisplayName, b.DisplayName, StringComparison.CurrentCultureIgnoreCase);
            });
            LangInfos = infos.ToArray();
            fallback = Find(DefaultLanguageName);
            current = fallback ?? (LangInfos.Length > 0 ? LangInfos[0] : null);
            CommLog.Info("Lang", "Init", string.Format("{0} language(s) in {1}.", LangInfos.Length, folder));
        }

        /// <summary>The LanguageName of the current language; setting an unknown name changes nothing.</summary>
        public static string CurrentLanguageName
        {
            get { return current == null ? "" : current.LanguageName; }
            set
            {
                LangInfo info = Find(value);
                if (info == null)
                {
                    CommLog.Warn("Lang", "CurrentLanguageName", "Unknown language: " + value);
                    return;
                }
                current = info;
            }
        }

        /// <summary>The current language's text for key, as written in the file.</summary>
        public static string Get(string key)
        {
            return Get(key, false, false);
        }

        /// <summary>
        /// The current language's text for key. replaceNewLine turns each "[#NewLine#]" into a line
        /// break; escapeAmpersand doubles each '&amp;' so a menu or label shows it instead of taking
        /// it as a mnemonic.
        /// </summary>
        public static string Get(string key, bool replaceNewLine, bool escapeAmpersand)
        {
            if (string.IsNullOrEmpty(key))
            {
                return "";
            }
            string text;
            if (!Lookup(current, key, out text) && !(useFallback && Lookup(fallback, key, out text)))
            {
                text = key;
            }
            if (replaceNewLine)
            {
                text = text.Replace("[#NewLine#]", "\n");
            }
            if (escapeAmpersand)
            {
                text = text.Replace("&", "&&");
            }
            return text;
        }

        private static bool Lookup(LangInfo info, string key, out string text)
        {
            text = null;
            return info != null && info.Strings != null && info.Strings.TryGetValue(key, out text);
        }

        private static LangInfo Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            foreach (LangInfo info in LangInfos)
            {
                if (string.Equals(info.LanguageName, name, StringComparison.OrdinalIgnoreCase))
                {
                    return info;
                }
            }
            return null;
        }

        private static LangInfo ReadFile(string file)
        {
            try
            {
                var sections = IniFile.ReadAll(file);
                Dictionary<string, string> header, strings;
                sections.TryGetValue("Language", out header);
                sections.TryGetValue("Strings", out strings);

                string name = null, display = null, code = null;
                if (header != null)
                {
                    header.TryGetValue("Name", out name);
                    header.TryGetValue("DisplayName", out display);
                    header.TryGetValue("Code", out code);
                }
                if (string.IsNullOrEmpty(name))
                {
                    name = Path.GetFileNameWithoutExtension(file);
                }

                var texts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                if (strings != null)
                {
                    foreach (var pair in strings)
                    {
                        texts[pair.Key] = Unescape(pair.Value);
                    }
                }
                return new LangInfo
                {
                    LanguageName = name,
                    DisplayName = string.IsNullOrEmpty(display) ? name : display,
                    LanguageCode = code ?? "",
                    FilePath = file,
                    Strings = texts,
                };
            }
            catch (Exception ex)
            {
                CommLog.Error("Lang", "ReadFile", file + ": " + ex.Message);
                return null;
            }
        }

        private static string Unescape(string value)
        {
            if (value.IndexOf('\\') < 0)
            {
                return value;
            }
            var sb = new StringBuilder(value.Length);
            for (int n = 0; n < value.Length; n++)
            {
                char c = value[n];
                if (c == '\\' && n + 1 < value.Length)
                {
                    char next = value[n + 1];
                    if (next == 'n') { sb.Append('\n'); n++; continue; }
                    if (next == '\\') { sb.Append('\\'); n++; continue; }
                }
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
