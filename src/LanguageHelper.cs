/*
 * Connects the Lang library to the app's settings and menus. Initilize loads language data from
 * the "APLang" folder beside the executable and picks the current language. That choice is the
 * configured one, else English, else the first entry, and the choice is written back to AppConfig.
 * ChangeLanguage stores the new choice in AppConfig, Lang and CurLangInfo and then raises
 * LanguageChanged. LoadUILangItems adds one checkable menu item per language, and a click on an
 * item calls ChangeLanguage and moves the check mark. Two switch tables convert between language
 * names and short codes. Until Initilize has loaded data, the menu and name-based methods return
 * without doing anything.
 */
using Zenvitor.CommUtilities;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Zenvitor.AirPlayer.Controls;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// 多语言帮助类
    /// </summary>
    public static class LanguageHelper
    {
        public delegate void LangChangedEventHanler();

        /// <summary>
        /// Starts with an empty delegate, so invoking it never hits null. Handlers run
        /// synchronously inside ChangeLanguage.
        /// </summary>
        public static event LangChangedEventHanler LanguageChanged = delegate { };

        /// <summary>
        /// Stays null if no language data was loaded or no language could be chosen.
        /// </summary>
        public static LangInfo CurLangInfo { get; private set; }

        /// <summary>
        /// 初始化多语言资源
        /// </summary>
        public static void Initilize()
        {
            try
            {
                string langDatPath = Path.Combine(Application.StartupPath, "APLang");
                Lang.Init(langDatPath, true);

                // Returns with CurLangInfo still null, and AppConfig is left untouched.
                if (Lang.LangInfos == null || Lang.LangInfos.Length == 0)
                {
                    Logger.Warn("No lang info loaded.");
                    return;
                }

                // This call may overwrite AppConfig.AppLanguage with the fallback language.
                CurLangInfo = CheckCurrentLanguage();
                if (CurLangInfo != null)
                {
                    Lang.CurrentLanguageName = CurLangInfo.LanguageName;
                }
                else
                {
                    Logger.ErrorFormat("Failed to get lang info, setting is {0}.", AppConfig.AppLanguage);
                }
            }
            catch (Exception exp)
            {
                Logger.ErrorFormat("Error in initialize language, {0}.", exp.Message);
            }
        }

        /// <summary>
        /// 切换语言
        /// </summary>
        /// <param name="info"></param>
        public static void ChangeLanguage(LangInfo info)
        {
            // Names are compared, not objects, so choosing the current language again raises no
            // event.
            if (info == null || (CurLangInfo != null && CurLangInfo.LanguageName == info.LanguageName))
            {
                return;
            }

            try
            {
                // Settings, Lang and the cached info are all updated before the event fires, so
                // handlers see the new language. If a handler throws, the change stays in place
                // and the exception is only logged.
                AppConfig.AppLanguage = info.LanguageName;
                Lang.CurrentLanguageName = info.LanguageName;
                CurLangInfo = info;

                LanguageChanged();
            }
            catch (Exception exp)
            {
                Logger.ErrorFormat("Error in changing language, {0}, {1}.", info.LanguageName, exp.Message);
            }
        }

        public static void ChangeLanguage(string langName)
        {
            if (string.IsNullOrEmpty(langName) ||
                 Lang.LangInfos == null || Lang.LangInfos.Length == 0)
            {
                return;
            }

            // Exact, case-sensitive match, and only the first match is used. An unknown name
            // changes nothing.
            foreach (var lang in Lang.LangInfos)
            {
                if (lang.LanguageName == langName)
                {
                    ChangeLanguage(lang);
                    break;
                }
            }
        }

        /// <summary>
        /// 加载所有语言项，添加到菜单上
        /// </summary>
        /// <param name="langMenu"></param>
        public static void LoadUILangItems(ToolStripMenuItem langMenu)
        {
            if (langMenu == null || Lang.LangInfos == null)
            {
                return;
            }

            // Items are only appended. Existing DropDownItems are not cleared, so a second call
            // adds a second set.
            langMenu.ImageScaling = ToolStripItemImageScaling.SizeToFit;

            foreach (LangInfo lang in Lang.LangInfos)
            {
                if (lang != null)
                {
                    ToolStripMenuItemEx item = new ToolStripMenuItemEx();
                    item.Text = lang.DisplayName;
                    item.Tag = lang;
                    item.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                    // The check mark follows the configured name, not CurLangInfo.
                    item.Checked = AppConfig.AppLanguage == lang.LanguageName;
                    item.Click += OnLangMenuItemClicked;

                    langMenu.DropDownItems.Add(item);
                }
            }
        }

        /// <summary>
        /// 根据语言名获取语言简写
        /// </summary>
        public static string GetLanguageCode(string langName)
        {
            // A null or unmatched name, including "English", falls through to "en". Portuguese and
            // PortugueseBrazil both give "pt", so converting back with LangCodeToName yields
            // "Portuguese".
            switch (langName)
            {
                case "ChineseSimplified":
                    return "hk";
                case "ChineseTraditional":
                    return "tw";
                case "Czech":
                    return "cz";
                case "Danish":
                    return "dk";
                case "Dutch":
                    return "nl";
                case "Finnish":
                    return "fi";
                case "French":
                    return "fr";
                case "German":
                    return "de";
                case "Greek":
                    return "gr";
                case "Hungarian":
                    return "hu";
                case "Italian":
                    return "it";
                case "Japanese":
                    return "jp";
                case "Norwegian":
                    return "no";
                case "Polish":
                    return "pl";
                case "Portuguese":
                case "PortugueseBrazil":
                    return "pt";
                case "Spanish":
                    return "es";
                case "Swedish":
                    return "se";
                case "Turkish":
                    return "tr";

                default:
                    return "en";
            }
        }

        /// <summary>
        /// Accepts several codes per language, for example "jp" or "ja" for Japanese. "sl" maps to
        /// Slovenian, but GetLanguageCode has no Slovenian case and turns it back into "en".
        /// Unknown codes give an empty string.
        /// </summary>
        public static string LangCodeToName(string code)
        {
            if (string.IsNullOrEmpty(code))
                return "";

            switch (code)
            {
                case "fr":
                    return "French";
                case "de":
                    return "German";
                case "it":
                    return "Italian";
                case "es":
                    return "Spanish";
                case "pt":
                    return "Portuguese";
                case "br":
                    return "PortugueseBrazil";
                case "nl":
                    return "Dutch";
                case "jp":
                case "ja":
                    return "Japanese";
                case "hk":
                case "zh":
                case "cn":
                    return "ChineseSimplified";
                case "tw":
                    return "ChineseTraditional";
                case "fi":
                    return "Finnish";
                case "no":
                    return "Norwegian";
                case "se":
                case "sv":
                    return "Swedish";
                case "tr":
                    return "Turkish";
                case "pl":
                    return "Polish";
                case "dk":
                case "da":
                    return "Danish";
                case "hu":
                    return "Hungarian";
                case "cz":
                case "cs":
                    return "Czech";
                case "gr":
                case "el":
                    return "Greek";
                case "en":
                    return "English";
                case "sl":
                    return "Slovenian";

                default:
                    return "";
            }
        }

        /// <summary>
        /// 菜单语言项点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnLangMenuItemClicked(object sender, EventArgs e)
        {
            ToolStripMenuItem langItem = sender as ToolStripMenuItem;
            if (langItem == null)
            {
                return;
            }

            LangInfo info = langItem.Tag as LangInfo;
            // Compares against the configured name. A click on the already-configured language
            // changes nothing.
            if (info == null || AppConfig.AppLanguage == info.LanguageName)
            {
                return;
            }

            AppConfig.AppLanguage = info.LanguageName;
            // ChangeLanguage compares with CurLangInfo, not AppConfig, so writing AppConfig first
            // does not stop the change.
            ChangeLanguage(info);

            ToolStripMenuItem langMenu = langItem.OwnerItem as ToolStripMenuItem;
            if (langMenu != null)
            {
                foreach (ToolStripMenuItem item in langMenu.DropDownItems)
                {
                    // Leaves exactly one check mark, on the clicked item, among the siblings under
                    // the parent menu.
                    item.Checked = item == langItem;
                }
            }
        }

        /// <summary>
        /// 返回当前程序默认语言，如果配置文件中没有默认语言配置信息，则设置程序默认语言为英语，如果
        /// 没有英语信息，则取第一条语言记录
        /// </summary>
        /// <returns></returns>
        private static LangInfo CheckCurrentLanguage()
        {
            if (Lang.LangInfos == null || Lang.LangInfos.Length == 0)
            {
                return null;
            }

            // An empty setting skips the name match, so English or the first entry is picked.
            bool isDefault = string.IsNullOrEmpty(AppConfig.AppLanguage);

            LangInfo enInfo = null;
            foreach (LangInfo info in Lang.LangInfos)
            {
                if (info != null)
                {
                    if (!isDefault && info.LanguageName == AppConfig.AppLanguage)
                    {
                        // The configured language is returned as soon as it is found, and
                        // AppConfig keeps its value.
                        return info;
                    }

                    if (info.LanguageName == "English")
                    {
                        enInfo = info;
                    }
                }
            }

            // Reached when the setting is empty or names a language that isn't loaded. The
            // fallback is saved to AppConfig so later runs start with it.
            if (enInfo != null)
            {
                AppConfig.AppLanguage = enInfo.LanguageName;
                return enInfo;
            }
            else
            {
                AppConfig.AppLanguage = Lang.LangInfos[0].LanguageName;
                return Lang.LangInfos[0];
            }
        }
    }
}
