/*
 * Provides one fixed set of colours, images and icons for this skin through the IResTable
 * properties, with no fields and no setters. Each getter builds its colour or looks up its
 * resource on every call, so the values can't drift apart at run time. Colours are built in code
 * with Color.FromArgb. The logo, about logo and app icon come from Resource.ResourceVelreDex.
 * FeedbackIcon comes from Properties.Resources. Every other image comes from
 * Resource.ResourceCustom.
 */
using System.Drawing;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// Holds no state, so any instance gives the same results as any other. Code typed as IResTable
    /// sees this skin only through the members below, and swapping in another IResTable changes
    /// every value at once.
    /// </summary>
    class LargeVelreDexResTable : IResTable
    {
        #region IResTable 成员

        /// <summary>
        /// The header pairs a black background with the white foreground below. Both use the
        /// three-argument FromArgb, which sets alpha to 255, so they are fully opaque like every
        /// FromArgb colour in this class.
        /// </summary>
        public Color WinHeaderBackColor
        {
            get { return Color.FromArgb(0, 0, 0); }
        }

        public Color WinHeaderForeColor
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// The pressed close colour is the hover red darkened on every channel (232 to 207, 17 to
        /// 15, 35 to 31), so a press reads as a darker step of the hover.
        /// </summary>
        public Color CloseBtnHoverColor
        {
            get { return Color.FromArgb(232, 17, 35); }
        }

        public Color CloseBtnDownColor
        {
            get { return Color.FromArgb(207, 15, 31); }
        }

        /// <summary>
        /// The minimise hover and down greys (68 and 51) repeat exactly in
        /// MainToolButtonHoverBackColor and MainToolButtonDownBackColor. Changing only one pair
        /// makes the header and toolbar buttons react differently.
        /// </summary>
        public Color MinBtnHoverColor
        {
            get { return Color.FromArgb(68, 68, 68); }
        }

        public Color MinBtnDownColor
        {
            get { return Color.FromArgb(51, 51, 51); }
        }

        /// <summary>
        /// This grey text (123) sits on the white ContentBackColor defined two members below.
        /// </summary>
        public Color ContentForeColor
        {
            get { return Color.FromArgb(123, 123, 123); }
        }

        /// <summary>
        /// The only non-grey, non-red colour in the table. It marks highlighted content against the
        /// white content background.
        /// </summary>
        public Color ContentHighlightColor
        {
            get { return Color.FromArgb(114, 190, 212); }
        }

        public Color ContentBackColor
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// Same white as ContentBackColor, so the bottom strip has no visible colour step from the
        /// content above it.
        /// </summary>
        public Color ContentBottomBackColor
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// Same grey (102) as MainStatusbarDeactiveForeColor. Edit both if the two are meant to
        /// keep matching.
        /// </summary>
        public Color ContentSeperatorColor
        {
            get { return Color.FromArgb(102, 102, 102); }
        }

        /// <summary>
        /// The deactive toolbar is light grey (237) and the active one is near-black (34). The two
        /// states differ in brightness rather than hue.
        /// </summary>
        public Color MainToolbarDeactiveBackColor
        {
            get { return Color.FromArgb(237, 237, 237); }
        }

        public Color MainToolbarActiveBackColor
        {
            get { return Color.FromArgb(34, 34, 34); }
        }

        /// <summary>
        /// The status bar colours come in matched pairs. Deactive puts grey 102 text on white, and
        /// active puts white text on grey 34. Changing a background without its foreground can
        /// leave text unreadable.
        /// </summary>
        public Color MainStatusbarDeactiveBackColor
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        public Color MainStatusbarActiveBackColor
        {
            get { return Color.FromArgb(34, 34, 34); }
        }

        public Color MainStatusbarDeactiveForeColor
        {
            get { return Color.FromArgb(102, 102, 102); }
        }

        public Color MainStatusbarActiveForeColor
        {
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// Color.Transparent has alpha 0, so a tool button at rest shows the toolbar colour behind
        /// it. Only hover and down paint their own greys.
        /// </summary>
        public Color MainToolButtonNormalBackColor
        {
            get { return Color.Transparent; }
        }

        public Color MainToolButtonHoverBackColor
        {
            get { return Color.FromArgb(68, 68, 68); }
        }

        public Color MainToolButtonDownBackColor
        {
            get { return Color.FromArgb(51, 51, 51); }
        }

        /// <summary>
        /// Same 34 grey as the active toolbar and status bar backgrounds.
        /// </summary>
        public Color RegisterBenifitTitleColor
        {
            get { return Color.FromArgb(34, 34, 34); }
        }

        /// <summary>
        /// HeaderIcon and PopupHeaderIcon return the same logo_x2 resource, so main and popup
        /// windows show one logo.
        /// </summary>
        public Image HeaderIcon
        {
            get { return Resource.ResourceVelreDex.logo_x2; }
        }

        public Image PopupHeaderIcon
        {
            get { return Resource.ResourceVelreDex.logo_x2; }
        }

        /// <summary>
        /// For every header button set below (minimise, maximise, restore, close, menu, full
        /// screen, normal screen, topmost, untopmost, message, account), the Down getter returns
        /// the same resource as Hover. A pressed header button therefore looks the same as a
        /// hovered one.
        /// </summary>
        public Image HeaderMinBtnNormal
        {
            get { return Resource.ResourceCustom.min_normal_x2; }
        }

        public Image HeaderMinBtnHover
        {
            get { return Resource.ResourceCustom.min_hover_x2; }
        }

        public Image HeaderMinBtnDown
        {
            get { return Resource.ResourceCustom.min_hover_x2; }
        }

        /// <summary>
        /// Maximise and restore have separate image sets, and both keep the rule that Down equals
        /// Hover.
        /// </summary>
        public Image HeaderMaxBtnNormal
        {
            get { return Resource.ResourceCustom.max_x2; }
        }

        public Image HeaderMaxBtnHover
        {
            get { return Resource.ResourceCustom.max_hover_x2; }
        }

        public Image HeaderMaxBtnDown
        {
            get { return Resource.ResourceCustom.max_hover_x2; }
        }

        public Image HeaderRestoreBtnNormal
        {
            get { return Resource.ResourceCustom.ori_x2; }
        }

        public Image HeaderRestoreBtnHover
        {
            get { return Resource.ResourceCustom.ori_hover_x2; }
        }

        public Image HeaderRestoreBtnDown
        {
            get { return Resource.ResourceCustom.ori_hover_x2; }
        }

        public Image HeaderCloseBtnNormal
        {
            get { return Resource.ResourceCustom.close_normal_x2; }
        }

        /// <summary>
        /// The popup close button has only a Normal image here, unlike the main header close
        /// button, which has Normal, Hover and Down.
        /// </summary>
        public Image PopupHeaderCloseBtnNormal
        {
            get { return Resource.ResourceCustom.pop_close_normal_x2; }
        }

        public Image HeaderCloseBtnHover
        {
            get { return Resource.ResourceCustom.close_hover_x2; }
        }

        public Image HeaderCloseBtnDown
        {
            get { return Resource.ResourceCustom.close_hover_x2; }
        }

        public Image HeaderMenuBtnNormal
        {
            get { return Resource.ResourceCustom.menu_normal_x2; }
        }

        public Image HeaderMenuBtnHover
        {
            get { return Resource.ResourceCustom.menu_hover_x2; }
        }

        public Image HeaderMenuBtnDown
        {
            get { return Resource.ResourceCustom.menu_hover_x2; }
        }

        /// <summary>
        /// The header full-screen and normal-screen images come from header_-prefixed resources.
        /// They are separate from the toolbar full-screen and restore images further down.
        /// </summary>
        public Image HeaderFullScreenBtnNormal
        {
            get { return Resource.ResourceCustom.header_all_screen_normal_x2; }
        }

        public Image HeaderFullScreenBtnHover
        {
            get { return Resource.ResourceCustom.header_all_screen_hover_x2; }
        }

        public Image HeaderFullScreenBtnDown
        {
            get { return Resource.ResourceCustom.header_all_screen_hover_x2; }
        }

        public Image HeaderNormalScreenBtnNormal
        {
            get { return Resource.ResourceCustom.header_screen_normal_x2; }
        }

        public Image HeaderNormalScreenBtnHover
        {
            get { return Resource.ResourceCustom.header_screen_hover_x2; }
        }

        public Image HeaderNormalScreenBtnDown
        {
            get { return Resource.ResourceCustom.header_screen_hover_x2; }
        }

        /// <summary>
        /// Topmost and untopmost are two separate image sets, using header_pin and header_no_pin
        /// resources respectively.
        /// </summary>
        public Image HeaderTopmostBtnNormal
        {
            get { return Resource.ResourceCustom.header_pin_normal_x2; }
        }

        public Image HeaderTopmostBtnHover
        {
            get { return Resource.ResourceCustom.header_pin_hover_x2; }
        }

        public Image HeaderTopmostBtnDown
        {
            get { return Resource.ResourceCustom.header_pin_hover_x2; }
        }

        public Image HeaderUnTopmostBtnNormal
        {
            get { return Resource.ResourceCustom.header_no_pin_x2; }
        }

        public Image HeaderUnTopmostBtnHover
        {
            get { return Resource.ResourceCustom.header_no_pin_hover_x2; }
        }

        public Image HeaderUnTopmostBtnDown
        {
            get { return Resource.ResourceCustom.header_no_pin_hover_x2; }
        }

        /// <summary>
        /// The header message button uses sass_2x and sass_hover_2x, the same resources as
        /// MenuForumNormal and MenuForumHover. Changing these images changes both places.
        /// </summary>
        public Image HeaderMessageBtnNormal
        {
            get { return Resource.ResourceCustom.sass_2x; }
        }

        public Image HeaderMessageBtnHover
        {
            get { return Resource.ResourceCustom.sass_hover_2x; }
        }

        public Image HeaderMessageBtnDown
        {
            get { return Resource.ResourceCustom.sass_hover_2x; }
        }

        /// <summary>
        /// The account and message button images use the _2x suffix, while most other images here
        /// use _x2.
        /// </summary>
        public Image HeaderAccountBtnNormal
        {
            get { return Resource.ResourceCustom.account_2x; }
        }

        public Image HeaderAccountBtnHover
        {
            get { return Resource.ResourceCustom.account_hover_2x; }
        }

        public Image HeaderAccountBtnDown
        {
            get { return Resource.ResourceCustom.account_hover_2x; }
        }

        /// <summary>
        /// HeaderAccountAlert (top_alert_2x) and HeaderMessageAlert (alert_message_2x) are separate
        /// resources from TrialReminderIcon (alert_x2).
        /// </summary>
        public Image HeaderAccountAlert
        {
            get { return Resource.ResourceCustom.top_alert_2x; }
        }

        public Image HeaderMessageAlert
        {
            get { return Resource.ResourceCustom.alert_message_2x; }
        }

        /// <summary>
        /// Every toolbar button from here on comes as a Normal, Light and Disabled triple. Light
        /// always maps to a resource whose name contains white, and Disabled to one whose name
        /// contains disable. This keeps the three states in step for each button.
        /// </summary>
        public Image BtnFullScreenNormal
        {
            get { return Resource.ResourceCustom.all_screen_normal_x2; }
        }

        public Image BtnFullScreenLight
        {
            get { return Resource.ResourceCustom.all_screen_normal_white_x2; }
        }

        public Image BtnFullScreenDisabled
        {
            get { return Resource.ResourceCustom.all_screen_disable_x2; }
        }

        /// <summary>
        /// The toolbar restore images use screen_ resources, not the ori_ resources behind the
        /// header restore button.
        /// </summary>
        public Image BtnRestoreNormal
        {
            get { return Resource.ResourceCustom.screen_normal_x2; }
        }

        public Image BtnRestoreLight
        {
            get { return Resource.ResourceCustom.screen_normal_white_x2; }
        }

        public Image BtnRestoreDisabled
        {
            get { return Resource.ResourceCustom.screen_disable_x2; }
        }

        /// <summary>
        /// The toolbar topmost images (pin_) and untopmost images (no_pin_) are separate from the
        /// header_pin images above.
        /// </summary>
        public Image BtnTopmostNormal
        {
            get { return Resource.ResourceCustom.pin_normal_x2; }
        }

        public Image BtnTopmostLight
        {
            get { return Resource.ResourceCustom.pin_normal_white_x2; }
        }

        public Image BtnTopmostDisabled
        {
            get { return Resource.ResourceCustom.pin_disable_x2; }
        }

        public Image BtnUntopmostNormal
        {
            get { return Resource.ResourceCustom.no_pin_normal_x2; }
        }

        public Image BtnUntopmostLight
        {
            get { return Resource.ResourceCustom.no_pin_normal_white_x2; }
        }

        public Image BtnUntopmostDisabled
        {
            get { return Resource.ResourceCustom.no_pin_disable_x2; }
        }

        /// <summary>
        /// Start and stop recording each have their own full triple, using recoder_ and stop_
        /// resources respectively.
        /// </summary>
        public Image BtnStartRecNormal
        {
            get { return Resource.ResourceCustom.recoder_normal_x2; }
        }

        public Image BtnStartRecLight
        {
            get { return Resource.ResourceCustom.recoder_normal_white_x2; }
        }

        public Image BtnStartRecDisabled
        {
            get { return Resource.ResourceCustom.recoder_disable_x2; }
        }

        public Image BtnStopRecNormal
        {
            get { return Resource.ResourceCustom.stop_normal_x2; }
        }

        public Image BtnStopRecLight
        {
            get { return Resource.ResourceCustom.stop_normal_white_x2; }
        }

        public Image BtnStopRecDisabled
        {
            get { return Resource.ResourceCustom.stop_disable_x2; }
        }

        /// <summary>
        /// The disconnect button draws its triple from the exit_ resources.
        /// </summary>
        public Image BtnDisconnectNormal
        {
            get { return Resource.ResourceCustom.exit_normal_x2; }
        }

        public Image BtnDisconnectLight
        {
            get { return Resource.ResourceCustom.exit_normal_white_x2; }
        }

        public Image BtnDisconnectDisabled
        {
            get { return Resource.ResourceCustom.exit_disable_x2; }
        }

        /// <summary>
        /// The toolbar open-folder triple uses open_fold_ resources. MiddleBtnOpenFolder uses
        /// open_folder_ ones, so the two buttons can look different.
        /// </summary>
        public Image BtnOpenFolderNormal
        {
            get { return Resource.ResourceCustom.open_fold_normal_x2; }
        }

        public Image BtnOpenFolderLight
        {
            get { return Resource.ResourceCustom.open_fold_normal_white_x2; }
        }

        public Image BtnOpenFolderDisabled
        {
            get { return Resource.ResourceCustom.open_fold_disable_x2; }
        }

        /// <summary>
        /// The screenshot Light image is screenshot_white_x2, without the normal part that the
        /// other Light resource names carry.
        /// </summary>
        public Image BtnScreenshotNormal
        {
            get { return Resource.ResourceCustom.screenshot_normal_x2; }
        }

        public Image BtnScreenshotLight
        {
            get { return Resource.ResourceCustom.screenshot_white_x2; }
        }

        public Image BtnScreenshotDisabled
        {
            get { return Resource.ResourceCustom.screenshot_disable_x2; }
        }

        /// <summary>
        /// Comes from ResourceVelreDex like the header logo and app icon, not from ResourceCustom.
        /// </summary>
        public Image AboutLogo
        {
            get { return Resource.ResourceVelreDex.about_logo_x2; }
        }

        /// <summary>
        /// The four message box images each map to their own msgbox_ resource, one per box kind.
        /// </summary>
        public Image MessageBoxWarn
        {
            get { return Resource.ResourceCustom.msgbox_warn_x2; }
        }

        public Image MessageBoxQuestion
        {
            get { return Resource.ResourceCustom.msgbox_question_x2; }
        }

        public Image MessageBoxInfo
        {
            get { return Resource.ResourceCustom.msgbox_info_x2; }
        }

        public Image MessageBoxError
        {
            get { return Resource.ResourceCustom.msgbox_error_x2; }
        }

        /// <summary>
        /// Menu entries have only Normal and Hover images, with no Down state, unlike the header
        /// and middle buttons.
        /// </summary>
        public Image MenuOptionsNormal
        {
            get { return Resource.ResourceCustom.option_normal_x2; }
        }

        public Image MenuOptionsHover
        {
            get { return Resource.ResourceCustom.option_hover_x2; }
        }

        public Image MenuSupportNormal
        {
            get { return Resource.ResourceCustom.support_normal_x2; }
        }

        public Image MenuSupportHover
        {
            get { return Resource.ResourceCustom.support_hover_x2; }
        }

        public Image MenuLangNormal
        {
            get { return Resource.ResourceCustom.language_normal_x2; }
        }

        public Image MenuLangHover
        {
            get { return Resource.ResourceCustom.language_hover_x2; }
        }

        public Image MenuAboutNormal
        {
            get { return Resource.ResourceCustom.about_normal_x2; }
        }

        public Image MenuAboutHover
        {
            get { return Resource.ResourceCustom.about_hover_x2; }
        }

        public Image MenuRegisterNormal
        {
            get { return Resource.ResourceCustom.register_x2; }
        }

        public Image MenuRegisterHover
        {
            get { return Resource.ResourceCustom.register_hover_x2; }
        }

        /// <summary>
        /// The update menu entry draws from the refresh_ resources.
        /// </summary>
        public Image MenuUpdateNormal
        {
            get { return Resource.ResourceCustom.refresh_normal_x2; }
        }

        public Image MenuUpdateHover
        {
            get { return Resource.ResourceCustom.refresh_hover_x2; }
        }

        /// <summary>
        /// The tutorial entry uses tutories_2x resources under that exact name.
        /// </summary>
        public Image MenuTutorialNormal
        {
            get { return Resource.ResourceCustom.tutories_2x; }
        }

        public Image MenuTutorialHover
        {
            get { return Resource.ResourceCustom.tutories_hover_2x; }
        }

        /// <summary>
        /// Reuses the header message button images, as noted at HeaderMessageBtnNormal.
        /// </summary>
        public Image MenuForumNormal
        {
            get { return Resource.ResourceCustom.sass_2x; }
        }

        public Image MenuForumHover
        {
            get { return Resource.ResourceCustom.sass_hover_2x; }
        }

        /// <summary>
        /// The only image here whose resource name has neither an _x2 nor a _2x suffix.
        /// </summary>
        public Image MainAds
        {
            get { return Resource.ResourceCustom.ads; }
        }

        /// <summary>
        /// Unlike the header buttons, both middle buttons have a distinct Down image (…_down_x2),
        /// so pressing them changes the picture.
        /// </summary>
        public Image MiddleBtnSelectFolderNormal
        {
            get { return Resource.ResourceCustom.select_folder_normal_x2; }
        }

        public Image MiddleBtnSelectFolderHover
        {
            get { return Resource.ResourceCustom.select_folder_hover_x2; }
        }

        public Image MiddleBtnSelectFolderDown
        {
            get { return Resource.ResourceCustom.select_folder_down_x2; }
        }

        public Image MiddleBtnOpenFolderNormal
        {
            get { return Resource.ResourceCustom.open_folder_normal_x2; }
        }

        public Image MiddleBtnOpenFolderHover
        {
            get { return Resource.ResourceCustom.open_folder_hover_x2; }
        }

        public Image MiddleBtnOpenFolderDown
        {
            get { return Resource.ResourceCustom.open_folder_down_x2; }
        }

        /// <summary>
        /// The trial reminder uses alert_x2, a different resource from the two header alert images.
        /// </summary>
        public Image TrialReminderIcon
        {
            get { return Resource.ResourceCustom.alert_x2; }
        }

        /// <summary>
        /// RegisterIcon (key_x2) and RegisterAward (award_x2) are separate resources.
        /// </summary>
        public Image RegisterIcon
        {
            get { return Resource.ResourceCustom.key_x2; }
        }

        public Image RegisterAward
        {
            get { return Resource.ResourceCustom.award_x2; }
        }

        /// <summary>
        /// Tick and Invalid come from tick_x2 and invalid_x2.
        /// </summary>
        public Image Tick
        {
            get { return Resource.ResourceCustom.tick_x2; }
        }

        public Image Invalid
        {
            get { return Resource.ResourceCustom.invalid_x2; }
        }

        /// <summary>
        /// Returned as an Icon, not an Image, and taken from ResourceVelreDex.
        /// </summary>
        public Icon AppIcon
        {
            get { return Resource.ResourceVelreDex.velredex; }
        }

        /// <summary>
        /// The only member read from Zenvitor.AirPlayer.Properties.Resources instead of the Resource
        /// classes used everywhere else.
        /// </summary>
        public Icon FeedbackIcon
        {
            get { return Zenvitor.AirPlayer.Properties.Resources.feedback; }
        }
        #endregion
    }
}
