/*
 * Contract that a skin implements: colours for the window header, content area, toolbar and status
 * bar, and images for every button, menu entry, message box and icon. Members follow fixed state
 * suffixes. Header buttons come in Normal, Hover and Down. Toolbar Btn images come in Normal,
 * Light and Disabled. Menu images come in Normal and Hover, which fits the pair that
 * ToolStripMenuItemEx.SetImages takes. Every member is read-only, and an implementation must
 * supply each one.
 */
using System.Drawing;

namespace Zenvitor.AirPlayer
{
	internal interface IResTable
	{
		/// <summary>
		/// Colours for the custom window header and its minimise and close buttons in their hover
		/// and pressed states.
		/// </summary>
		Color WinHeaderBackColor
		{
			get;
		}

		Color WinHeaderForeColor
		{
			get;
		}

		Color CloseBtnHoverColor
		{
			get;
		}

		Color CloseBtnDownColor
		{
			get;
		}

		Color MinBtnHoverColor
		{
			get;
		}

		Color MinBtnDownColor
		{
			get;
		}

		/// <summary>
		/// Colours for the main content area, including its bottom strip and separator lines.
		/// </summary>
		Color ContentForeColor
		{
			get;
		}

		Color ContentHighlightColor
		{
			get;
		}

		Color ContentBackColor
		{
			get;
		}

		Color ContentBottomBackColor
		{
			get;
		}

		Color ContentSeperatorColor
		{
			get;
		}

		/// <summary>
		/// Toolbar and status bar colours come in Deactive and Active pairs, one for each state.
		/// </summary>
		Color MainToolbarDeactiveBackColor
		{
			get;
		}

		Color MainToolbarActiveBackColor
		{
			get;
		}

		Color MainStatusbarDeactiveBackColor
		{
			get;
		}

		Color MainStatusbarActiveBackColor
		{
			get;
		}

		Color MainStatusbarDeactiveForeColor
		{
			get;
		}

		Color MainStatusbarActiveForeColor
		{
			get;
		}

		/// <summary>
		/// Background colours for main toolbar buttons in the normal, hover and pressed states.
		/// </summary>
		Color MainToolButtonNormalBackColor
		{
			get;
		}

		Color MainToolButtonHoverBackColor
		{
			get;
		}

		Color MainToolButtonDownBackColor
		{
			get;
		}

		Color RegisterBenifitTitleColor
		{
			get;
		}

		/// <summary>
		/// Icons shown in the main and popup window headers.
		/// </summary>
		Image HeaderIcon
		{
			get;
		}

		Image PopupHeaderIcon
		{
			get;
		}

		/// <summary>
		/// Header button images, each in Normal, Hover and Down; several come as opposite pairs
		/// such as Max and Restore, FullScreen and NormalScreen, Topmost and UnTopmost.
		/// </summary>
		Image HeaderMinBtnNormal
		{
			get;
		}

		Image HeaderMinBtnHover
		{
			get;
		}

		Image HeaderMinBtnDown
		{
			get;
		}

		Image HeaderMaxBtnNormal
		{
			get;
		}

		Image HeaderMaxBtnHover
		{
			get;
		}

		Image HeaderMaxBtnDown
		{
			get;
		}

		Image HeaderRestoreBtnNormal
		{
			get;
		}

		Image HeaderRestoreBtnHover
		{
			get;
		}

		Image HeaderRestoreBtnDown
		{
			get;
		}

		Image HeaderCloseBtnNormal
		{
			get;
		}

		/// <summary>
		/// Close image for popup headers, given only in its normal state.
		/// </summary>
		Image PopupHeaderCloseBtnNormal { get; }

		Image HeaderCloseBtnHover
		{
			get;
		}

		Image HeaderCloseBtnDown
		{
			get;
		}

		Image HeaderMenuBtnNormal
		{
			get;
		}

		Image HeaderMenuBtnHover
		{
			get;
		}

		Image HeaderMenuBtnDown
		{
			get;
		}

		Image HeaderFullScreenBtnNormal
		{
			get;
		}

		Image HeaderFullScreenBtnHover
		{
			get;
		}

		Image HeaderFullScreenBtnDown
		{
			get;
		}

		Image HeaderNormalScreenBtnNormal
		{
			get;
		}

		Image HeaderNormalScreenBtnHover
		{
			get;
		}

		Image HeaderNormalScreenBtnDown
		{
			get;
		}

		Image HeaderTopmostBtnNormal
		{
			get;
		}

		Image HeaderTopmostBtnHover
		{
			get;
		}

		Image HeaderTopmostBtnDown
		{
			get;
		}

		Image HeaderUnTopmostBtnNormal
		{
			get;
		}

		Image HeaderUnTopmostBtnHover
		{
			get;
		}

		Image HeaderUnTopmostBtnDown
		{
			get;
		}

		Image HeaderMessageBtnNormal
		{
			get;
		}

		Image HeaderMessageBtnHover
		{
			get;
		}

		Image HeaderMessageBtnDown
		{
			get;
		}

		Image HeaderAccountBtnNormal
		{
			get;
		}

		Image HeaderAccountBtnHover
		{
			get;
		}

		Image HeaderAccountBtnDown
		{
			get;
		}

		/// <summary>
		/// Alert images for the account and message header buttons.
		/// </summary>
		Image HeaderAccountAlert
		{
			get;
		}

		Image HeaderMessageAlert
		{
			get;
		}

		/// <summary>
		/// Toolbar action images, each in Normal, Light and Disabled, for full screen, restore,
		/// topmost, recording, disconnect, open folder and screenshot.
		/// </summary>
		Image BtnFullScreenNormal
		{
			get;
		}

		Image BtnFullScreenLight
		{
			get;
		}

		Image BtnFullScreenDisabled
		{
			get;
		}

		Image BtnRestoreNormal
		{
			get;
		}

		Image BtnRestoreLight
		{
			get;
		}

		Image BtnRestoreDisabled
		{
			get;
		}

		Image BtnTopmostNormal
		{
			get;
		}

		Image BtnTopmostLight
		{
			get;
		}

		Image BtnTopmostDisabled
		{
			get;
		}

		Image BtnUntopmostNormal
		{
			get;
		}

		Image BtnUntopmostLight
		{
			get;
		}

		Image BtnUntopmostDisabled
		{
			get;
		}

		Image BtnStartRecNormal
		{
			get;
		}

		Image BtnStartRecLight
		{
			get;
		}

		Image BtnStartRecDisabled
		{
			get;
		}

		Image BtnStopRecNormal
		{
			get;
		}

		Image BtnStopRecLight
		{
			get;
		}

		Image BtnStopRecDisabled
		{
			get;
		}

		Image BtnDisconnectNormal
		{
			get;
		}

		Image BtnDisconnectLight
		{
			get;
		}

		Image BtnDisconnectDisabled
		{
			get;
		}

		Image BtnOpenFolderNormal
		{
			get;
		}

		Image BtnOpenFolderLight
		{
			get;
		}

		Image BtnOpenFolderDisabled
		{
			get;
		}

		Image BtnScreenshotNormal
		{
			get;
		}

		Image BtnScreenshotLight
		{
			get;
		}

		Image BtnScreenshotDisabled
		{
			get;
		}

		Image AboutLogo {  get; }

		/// <summary>
		/// One image for each message box kind: warning, question, info and error.
		/// </summary>
		Image MessageBoxWarn
		{
			get;
		}

		Image MessageBoxQuestion
		{
			get;
		}

		Image MessageBoxInfo
		{
			get;
		}

		Image MessageBoxError
		{
			get;
		}

		/// <summary>
		/// Menu entry images in Normal and Hover pairs.
		/// </summary>
		Image MenuOptionsNormal
		{
			get;
		}

		Image MenuOptionsHover
		{
			get;
		}

		Image MenuSupportNormal
		{
			get;
		}

		Image MenuSupportHover
		{
			get;
		}

		Image MenuLangNormal
		{
			get;
		}

		Image MenuLangHover
		{
			get;
		}

		Image MenuAboutNormal
		{
			get;
		}

		Image MenuAboutHover
		{
			get;
		}
		Image MenuRegisterNormal
		{
			get;
		}

		Image MenuRegisterHover
		{
			get;
		}

		Image MenuUpdateNormal
		{
			get;
		}

		Image MenuUpdateHover
		{
			get;
		}

		Image MenuTutorialNormal
		{
			get;
		}
		Image MenuTutorialHover
		{
			get;
		}
		Image MenuForumNormal
		{
			get;
		}
		Image MenuForumHover
		{
			get;
		}
		Image MainAds
		{
			get;
		}

		/// <summary>
		/// Images for the select folder and open folder buttons in the middle area, each in Normal,
		/// Hover and Down.
		/// </summary>
		Image MiddleBtnSelectFolderNormal
		{
			get;
		}

		Image MiddleBtnSelectFolderHover
		{
			get;
		}

		Image MiddleBtnSelectFolderDown
		{
			get;
		}

		Image MiddleBtnOpenFolderNormal
		{
			get;
		}

		Image MiddleBtnOpenFolderHover
		{
			get;
		}

		Image MiddleBtnOpenFolderDown
		{
			get;
		}

		/// <summary>
		/// Images for the trial reminder and register views.
		/// </summary>
		Image TrialReminderIcon
		{
			get;
		}

		Image RegisterIcon { get; }

		Image RegisterAward { get; }

		Image Tick { get; }

		Image Invalid { get; }
		/// <summary>
		/// Icons are of type Icon rather than Image.
		/// </summary>
		Icon AppIcon
		{
			get;
		}
		Icon FeedbackIcon
		{
			get;
		}
	}
}
