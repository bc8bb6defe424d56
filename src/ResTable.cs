/*
 * Supplies a fixed set of theme colors, images and icons through IResTable, and ResMgr hands out
 * one shared table chosen by display scaling. NormalVelreDexResTable holds no state: each getter
 * builds a Color from constant components or returns an object from ResourceVelreDex,
 * ResourceCustom or Properties.Resources. ResMgr's static constructor picks between
 * LargeVelreDexResTable and NormalVelreDexResTable once, before Table is first read, so callers
 * read ResMgr.Table and get the same instance for the life of the program.
 */
using Zenvitor.AirPlayer.Resource;
using System.Drawing;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// Table for unscaled displays; ResMgr creates it only when DpiHelper.Scaled is false. Values
    /// are computed on each read rather than kept in fields, so there is nothing to initialize and
    /// any two instances return the same values.
    /// </summary>
    class NormalVelreDexResTable : IResTable
    {
        #region Basic color

        /// <summary>
        /// FromArgb with three arguments takes red, green and blue, each 0 to 255, and sets alpha
        /// to 255, so every color here except MainToolButtonNormalBackColor is fully opaque.
        /// </summary>
        public Color WinHeaderBackColor { get { return Color.FromArgb(0x00, 0x00, 0x00); } }
        public Color WinHeaderForeColor { get { return Color.FromArgb(0xff, 0xff, 0xff); } }
        /// <summary>
        /// Each component is lower when pressed than on hover (0xe8 to 0xcf, 0x11 to 0x0f, 0x23 to
        /// 0x1f), so the two states stay distinguishable.
        /// </summary>
        public Color CloseBtnHoverColor { get { return Color.FromArgb(0xe8, 0x11, 0x23); } }
        public Color CloseBtnDownColor { get { return Color.FromArgb(0xcf, 0x0f, 0x1f); } }
        /// <summary>
        /// All three components drop from 0x44 on hover to 0x33 when pressed;
        /// MainToolButtonHoverBackColor and MainToolButtonDownBackColor reuse exactly these values.
        /// </summary>
        public Color MinBtnHoverColor { get { return Color.FromArgb(0x44, 0x44, 0x44); } }
        public Color MinBtnDownColor { get { return Color.FromArgb(0x33, 0x33, 0x33); } }

        public Color ContentForeColor { get { return Color.FromArgb(0x33, 0x33, 0x33); } }
        public Color ContentHighlightColor { get { return Color.FromArgb(0x72, 0xbe, 0xd4); } }
        public Color ContentBackColor { get { return Color.FromArgb(0xff, 0xff, 0xff); } }
        /// <summary>
        /// Same components as ContentBackColor; change both together if they should stay matched.
        /// </summary>
        public Color ContentBottomBackColor { get { return Color.FromArgb(0xff, 0xff, 0xff); } }
        public Color ContentSeperatorColor { get { return Color.FromArgb(0x66, 0x66, 0x66); } }

        /// <summary>
        /// Both Active backgrounds share the 0x22 components; the status bar also switches its fore
        /// color, 0xff text on the 0x22 active background and 0x66 text on the 0xff inactive one.
        /// </summary>
        public Color MainToolbarDeactiveBackColor { get { return Color.FromArgb(0xed, 0xed, 0xed); } }
        public Color MainToolbarActiveBackColor { get { return Color.FromArgb(0x22, 0x22, 0x22); } }

        public Color MainStatusbarDeactiveBackColor { get { return Color.FromArgb(0xff, 0xff, 0xff); } }
        public Color MainStatusbarActiveBackColor { get { return Color.FromArgb(0x22, 0x22, 0x22); } }
        public Color MainStatusbarDeactiveForeColor { get { return Color.FromArgb(0x66, 0x66, 0x66); } }
        public Color MainStatusbarActiveForeColor { get { return Color.FromArgb(0xff, 0xff, 0xff); } }

        /// <summary>
        /// Color.Transparent has alpha 0, so a tool button in its normal state shows what is drawn
        /// behind it; only hover and down paint a solid background.
        /// </summary>
        public Color MainToolButtonNormalBackColor { get { return Color.Transparent; } }
        public Color MainToolButtonHoverBackColor { get { return Color.FromArgb(0x44, 0x44, 0x44); } }
        public Color MainToolButtonDownBackColor { get { return Color.FromArgb(0x33, 0x33, 0x33); } }

        public Color RegisterBenifitTitleColor { get { return Color.FromArgb(0x22, 0x22, 0x22); } }

        #endregion

        #region image

        /// <summary>
        /// HeaderIcon and PopupHeaderIcon return the same logo resource.
        /// </summary>
        public Image HeaderIcon { get { return ResourceVelreDex.logo; } }
        public Image PopupHeaderIcon { get { return ResourceVelreDex.logo; } }

        /// <summary>
        /// Each header button comes as Normal, Hover and Down, and for every button in this Header
        /// group the Down getter returns the same resource as Hover, so pressing shows no separate
        /// image.
        /// </summary>
        public Image HeaderMinBtnNormal { get { return ResourceCustom.min_normal; } }
        public Image HeaderMinBtnHover { get { return ResourceCustom.min_hover; } }
        public Image HeaderMinBtnDown { get { return ResourceCustom.min_hover; } }

        public Image HeaderMaxBtnNormal { get { return ResourceCustom.max; } }
        public Image HeaderMaxBtnHover { get { return ResourceCustom.max_hover; } }
        public Image HeaderMaxBtnDown { get { return ResourceCustom.max_hover; } }

        public Image HeaderRestoreBtnNormal { get { return ResourceCustom.ori; } }
        public Image HeaderRestoreBtnHover { get { return ResourceCustom.ori_hover; } }
        public Image HeaderRestoreBtnDown { get { return ResourceCustom.ori_hover; } }

        public Image HeaderCloseBtnNormal { get { return ResourceCustom.close_normal; } }
        /// <summary>
        /// Only the normal state has a popup variant; the table exposes no popup-specific hover or
        /// down close image.
        /// </summary>
        public Image PopupHeaderCloseBtnNormal { get { return ResourceCustom.pop_close_normal; } }
        public Image HeaderCloseBtnHover { get { return ResourceCustom.close_hover; } }
        public Image HeaderCloseBtnDown { get { return ResourceCustom.close_hover; } }

        public Image HeaderMenuBtnNormal { get { return ResourceCustom.menu_normal; } }
        public Image HeaderMenuBtnHover { get { return ResourceCustom.menu_hover; } }
        public Image HeaderMenuBtnDown { get { return ResourceCustom.menu_hover; } }

        /// <summary>
        /// Paired image sets for the two states of a toggle; the table holds no toggle state, so
        /// the caller must pick between the pair.
        /// </summary>
        public Image HeaderFullScreenBtnNormal { get { return ResourceCustom.header_all_screen_normal; } }
        public Image HeaderFullScreenBtnHover { get { return ResourceCustom.header_all_screen_hover; } }
        public Image HeaderFullScreenBtnDown { get { return ResourceCustom.header_all_screen_hover; } }

        public Image HeaderNormalScreenBtnNormal { get { return ResourceCustom.header_screen_normal; } }
        public Image HeaderNormalScreenBtnHover { get { return ResourceCustom.header_screen_hover; } }
        public Image HeaderNormalScreenBtnDown { get { return ResourceCustom.header_screen_hover; } }

        public Image HeaderTopmostBtnNormal { get { return ResourceCustom.header_pin_normal; } }
        public Image HeaderTopmostBtnHover { get { return ResourceCustom.header_pin_hover; } }
        public Image HeaderTopmostBtnDown { get { return ResourceCustom.header_pin_hover; } }

        public Image HeaderUnTopmostBtnNormal { get { return ResourceCustom.header_no_pin; } }
        public Image HeaderUnTopmostBtnHover { get { return ResourceCustom.header_no_pin_hover; } }
        public Image HeaderUnTopmostBtnDown { get { return ResourceCustom.header_no_pin_hover; } }

        /// <summary>
        /// The sass images also back MenuForumNormal and MenuForumHover, so replacing them changes
        /// both places.
        /// </summary>
        public Image HeaderMessageBtnNormal { get { return ResourceCustom.sass; } }
        public Image HeaderMessageBtnHover { get { return ResourceCustom.sass_hover; } }
        public Image HeaderMessageBtnDown { get { return ResourceCustom.sass_hover; } }

        public Image HeaderAccountBtnNormal { get { return ResourceCustom.account; } }
        public Image HeaderAccountBtnHover { get { return ResourceCustom.account_hover; } }
        public Image HeaderAccountBtnDown { get { return ResourceCustom.account_hover; } }

        /// <summary>
        /// Alert images have a single state, unlike the buttons around them.
        /// </summary>
        public Image HeaderAccountAlert { get { return ResourceCustom.top_alert; } }
        public Image HeaderMessageAlert { get { return ResourceCustom.alert_message; } }

        /// <summary>
        /// Toolbar buttons come in Normal, Light and Disabled triples, each a distinct resource;
        /// this group has no hover or down images.
        /// </summary>
        public Image BtnFullScreenNormal { get { return ResourceCustom.all_screen_normal; } }
        public Image BtnFullScreenLight { get { return ResourceCustom.all_screen_normal_white; } }
        public Image BtnFullScreenDisabled { get { return ResourceCustom.all_screen_disable; } }

        public Image BtnRestoreNormal { get { return ResourceCustom.screen_normal; } }
        public Image BtnRestoreLight { get { return ResourceCustom.screen_normal_white; } }
        public Image BtnRestoreDisabled { get { return ResourceCustom.screen_disable; } }

        public Image BtnTopmostNormal { get { return ResourceCustom.pin_normal; } }
        public Image BtnTopmostLight { get { return ResourceCustom.pin_normal_white; } }
        public Image BtnTopmostDisabled { get { return ResourceCustom.pin_disable; } }

        public Image BtnUntopmostNormal { get { return ResourceCustom.no_pin_normal; } }
        public Image BtnUntopmostLight { get { return ResourceCustom.no_pin_normal_white; } }
        public Image BtnUntopmostDisabled { get { return ResourceCustom.no_pin_disable; } }

        public Image BtnStartRecNormal { get { return ResourceCustom.recoder_normal; } }
        public Image BtnStartRecLight { get { return ResourceCustom.recoder_normal_white; } }
        public Image BtnStartRecDisabled { get { return ResourceCustom.recoder_disable; } }

        public Image BtnStopRecNormal { get { return ResourceCustom.stop_normal; } }
        public Image BtnStopRecLight { get { return ResourceCustom.stop_normal_white; } }
        public Image BtnStopRecDisabled { get { return ResourceCustom.stop_disable; } }

        public Image BtnDisconnectNormal { get { return ResourceCustom.exit_normal; } }
        public Image BtnDisconnectLight { get { return ResourceCustom.exit_normal_white; } }
        public Image BtnDisconnectDisabled { get { return ResourceCustom.exit_disable; } }

        public Image BtnOpenFolderNormal { get { return ResourceCustom.open_fold_normal; } }
        public Image BtnOpenFolderLight { get { return ResourceCustom.open_fold_normal_white; } }
        public Image BtnOpenFolderDisabled { get { return ResourceCustom.open_fold_disable; } }

        public Image BtnScreenshotNormal { get { return ResourceCustom.screenshot_normal; } }
        public Image BtnScreenshotLight { get { return ResourceCustom.screenshot_white; } }
        public Image BtnScreenshotDisabled { get { return ResourceCustom.screenshot_disable; } }

        public Image AboutLogo { get { return ResourceVelreDex.about_logo; } }

        public Image MessageBoxWarn { get { return ResourceCustom.msgbox_warn; } }
        public Image MessageBoxQuestion { get { return ResourceCustom.msgbox_question; } }
        public Image MessageBoxInfo { get { return ResourceCustom.msgbox_info; } }
        public Image MessageBoxError { get { return ResourceCustom.msgbox_error; } }

        /// <summary>
        /// Menu entries have only Normal and Hover images.
        /// </summary>
        public Image MenuOptionsNormal { get { return ResourceCustom.option_normal; } }
        public Image MenuOptionsHover { get { return ResourceCustom.option_hover; } }
        public Image MenuSupportNormal { get { return ResourceCustom.support_normal; } }
        public Image MenuSupportHover { get { return ResourceCustom.support_hover; } }
        public Image MenuLangNormal { get { return ResourceCustom.language_normal; } }
        public Image MenuLangHover { get { return ResourceCustom.language_hover; } }
        public Image MenuAboutNormal { get { return ResourceCustom.about_normal; } }
        public Image MenuAboutHover { get { return ResourceCustom.about_hover; } }
        public Image MenuRegisterNormal { get { return ResourceCustom.register; } }
        public Image MenuRegisterHover { get { return ResourceCustom.register_hover; } }
        public Image MenuUpdateNormal { get { return ResourceCustom.refresh_normal; } }
        public Image MenuUpdateHover { get { return ResourceCustom.refresh_hover; } }
        public Image MenuTutorialNormal { get { return ResourceCustom.tutories; } }
        public Image MenuTutorialHover { get { return ResourceCustom.tutories_hover; } }
        public Image MenuForumNormal { get { return ResourceCustom.sass; } }
        public Image MenuForumHover { get { return ResourceCustom.sass_hover; } }

        public Image MainAds { get { return ResourceCustom.ads; } }

        /// <summary>
        /// Unlike the header buttons, each middle folder button has its own Down image, so all
        /// three states differ.
        /// </summary>
        public Image MiddleBtnSelectFolderNormal { get { return ResourceCustom.select_folder_normal; } }
        public Image MiddleBtnSelectFolderHover { get { return ResourceCustom.select_folder_hover; } }
        public Image MiddleBtnSelectFolderDown { get { return ResourceCustom.select_folder_down; } }
        public Image MiddleBtnOpenFolderNormal { get { return ResourceCustom.open_folder_normal; } }
        public Image MiddleBtnOpenFolderHover { get { return ResourceCustom.open_folder_hover; } }
        public Image MiddleBtnOpenFolderDown { get { return ResourceCustom.open_folder_down; } }

        public Image TrialReminderIcon { get { return ResourceCustom.alert; } }

        public Image RegisterIcon { get { return ResourceCustom.key; } }
        public Image RegisterAward { get { return ResourceCustom.award; } }

        public Image Tick { get { return ResourceCustom.tick; } }

        public Image Invalid { get { return ResourceCustom.invalid; } }

        #endregion

        /// <summary>
        /// These two are Icon rather than Image; FeedbackIcon is the only member read from
        /// Properties.Resources.
        /// </summary>
        public Icon AppIcon { get { return ResourceVelreDex.velredex; } }
        public Icon FeedbackIcon { get { return Properties.Resources.feedback; } }
    }

    class ResMgr
    {

        /// <summary>
        /// Assigned only by the static constructor.
        /// </summary>
        private static IResTable table;

        /// <summary>
        /// Every read returns the instance stored by the static constructor; both of its branches
        /// assign a newly created table.
        /// </summary>
        public static IResTable Table
        {
            get
            {
                return ResMgr.table;
            }
        }

        /// <summary>
        /// The runtime runs this once, before Table is first read, so DpiHelper.Scaled is checked a
        /// single time and later scaling changes do not swap the table; if it throws, later uses of
        /// ResMgr raise TypeInitializationException.
        /// </summary>
        static ResMgr()
        {
            // When scaling is active the large table is used, otherwise the normal one above; both
            // must implement IResTable for these assignments to compile.
            if (DpiHelper.Scaled)
            {
                table = new LargeVelreDexResTable();
            }
            else
            {
                table = new NormalVelreDexResTable();
            }
        }
    }
}
