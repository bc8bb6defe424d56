/*
 * Presents a borderless strip of five image buttons and turns each click into a bit-flag ID raised
 * through the single ButtonClick event, while letting the host show, enable, retitle or reskin a
 * button by that ID. Shared state steers the visuals: FullScreened decides whether the fullscreen
 * button is laid out and which icon and tooltip it gets, and RecordHelper.Recording picks the
 * record icons and tooltip. The constructor sets paint styles and loads colours and images. OnLoad
 * then applies localized tooltips, follows later language changes, and lays the buttons out again
 * on every size change.
 */
using System;
using System.Windows.Forms;
using Zenvitor.WinMirror.Utils;
using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer
{
    public partial class MainToolForm : AutoHideForm
    {
        #region Button event handle
        public delegate void ButtonClickEventHandle(int buttonID);

        /// <summary>
        /// Starting with an empty handler lets the click methods raise the event without a null
        /// check, even when nobody has subscribed.
        /// </summary>
        public event ButtonClickEventHandle ButtonClick = (buttonID) => { };
        #endregion

        #region Button ID
        /// <summary>
        /// Each ID is a distinct power of two, so IDs can be OR-ed into masks for
        /// UpdateToolButtonImages; BTN_ID_ALL works out to 1|2|4|8|16 = 31.
        /// </summary>
        public const int BTN_ID_FULLSCREEN = 1;
        public const int BTN_ID_RECORD = 2;
        public const int BTN_ID_SCREENSHOT = 4;
        public const int BTN_ID_OPENFOLDER = 8;
        public const int BTN_ID_DISCONNECT = 16;
        public const int BTN_ID_ALL = BTN_ID_FULLSCREEN | BTN_ID_RECORD | BTN_ID_SCREENSHOT | BTN_ID_OPENFOLDER | BTN_ID_DISCONNECT;
        #endregion

        #region Button event handlers
        private void btnFullScreen_Click(object sender, EventArgs e)
        {
            ButtonClick(BTN_ID_FULLSCREEN);
        }

        private void btnRecord_Click(object sender, EventArgs e)
        {
            ButtonClick(BTN_ID_RECORD);
        }

        private void btnScreenshot_Click(object sender, EventArgs e)
        {
            ButtonClick(BTN_ID_SCREENSHOT);
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            ButtonClick(BTN_ID_OPENFOLDER);
        }

        private void btnDisConnectMirror_Click(object sender, EventArgs e)
        {
            ButtonClick(BTN_ID_DISCONNECT);
        }
        #endregion

        #region Flag controlling behaviors
        private bool fullScreened;
        /// <summary>
        /// The setter acts only on a real change and then updates tooltips and z-order. It does not
        /// rerun UpdateLayout or UpdateToolButtonImages, so callers must call those to get the new
        /// button set and icon.
        /// </summary>
        public bool FullScreened
        {
            get
            {
                return fullScreened;
            }
            set
            {
                if (fullScreened != value)
                {
                    fullScreened = value;
                    OnFullScreenedChanged();
                }
            }
        }

        private bool darkStyle;
        /// <summary>
        /// LoadVisualStyles reads this while it still holds its default false, so the form starts
        /// with the deactive back colour. Later changes swap the colour and make the form slightly
        /// translucent (0.9) when dark.
        /// </summary>
        public bool DarkStyle
        {
            get
            {
                return darkStyle;
            }
            set
            {
                if (darkStyle != value)
                {
                    darkStyle = value;
                    BackColor = darkStyle ? ResMgr.Table.MainToolbarActiveBackColor : ResMgr.Table.MainToolbarDeactiveBackColor;
                    Opacity =  darkStyle ? 0.9 : 1.0;
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Matches exactly one ID, never a mask: a combined value such as 3 returns null, so
        /// ShowButton, EnableButton and SetButtonTooltipText silently ignore it.
        /// </summary>
        private Controls.ImageButton GetButtonByID(int id)
        {
            switch (id)
            {
                case BTN_ID_FULLSCREEN:
                    return this.btnFullScreen;
                case BTN_ID_RECORD:
                    return this.btnRecord;
                case BTN_ID_SCREENSHOT:
                    return this.btnScreenshot;
                case BTN_ID_OPENFOLDER:
                    return this.btnOpenFolder;
                case BTN_ID_DISCONNECT:
                    return this.btnDisConnectMirror;
            }
            return null;
        } 
        #endregion

        #region Exposed Interfaces
        public void ShowButton(int btnID, bool show)
        {
            var btn = GetButtonByID(btnID);
            if (btn != null)
            {
                btn.Visible = show;
            }
        }

        public void EnableButton(int btnID, bool enable)
        {
            var btn = GetButtonByID(btnID);
            if (btn != null)
            {
                btn.Enabled = enable;
            }
        }

        public void SetButtonTooltipText(int btnID, string text)
        {
            var btn = GetButtonByID(btnID);
            if (btn != null)
            {
                btn.TooltipText = text;
            }
        }

        /// <summary>
        /// Unlike the single-ID methods, this takes a mask, so 6 (RECORD|SCREENSHOT) refreshes just
        /// those two buttons. lightImage only chooses the first image. The second image is always
        /// the light variant. Icons that depend on state read FullScreened or
        /// RecordHelper.Recording at call time, so call again after either changes.
        /// </summary>
        public void UpdateToolButtonImages(bool lightImage, int mask)
        {
            if ((mask & BTN_ID_FULLSCREEN) != 0)
            {
                if (FullScreened)
                {
                    btnFullScreen.SetImages(lightImage ? ResMgr.Table.BtnRestoreLight : ResMgr.Table.BtnRestoreNormal, ResMgr.Table.BtnRestoreLight, null, null);
                }
                else
                {
                    btnFullScreen.SetImages(lightImage ? ResMgr.Table.BtnFullScreenLight : ResMgr.Table.BtnFullScreenNormal, ResMgr.Table.BtnFullScreenLight, null, null);
                }
            }
            if ((mask & BTN_ID_RECORD) != 0)
            {
                if (RecordHelper.Recording)
                {
                    btnRecord.SetImages(lightImage ? ResMgr.Table.BtnStopRecLight : ResMgr.Table.BtnStopRecNormal, ResMgr.Table.BtnStopRecLight, null, ResMgr.Table.BtnStopRecDisabled);
                }
                else
                {
                    btnRecord.SetImages(lightImage ? ResMgr.Table.BtnStartRecLight : ResMgr.Table.BtnStartRecNormal, ResMgr.Table.BtnStartRecLight, null, ResMgr.Table.BtnStartRecDisabled);
                }
            }
            if ((mask & BTN_ID_DISCONNECT) != 0)
            {
                btnDisConnectMirror.SetImages(lightImage ? ResMgr.Table.BtnDisconnectLight : ResMgr.Table.BtnDisconnectNormal, ResMgr.Table.BtnDisconnectLight, null, ResMgr.Table.BtnDisconnectDisabled);
            }
            if ((mask & BTN_ID_OPENFOLDER) != 0)
            {
                btnOpenFolder.SetImages(lightImage ? ResMgr.Table.BtnOpenFolderLight : ResMgr.Table.BtnOpenFolderNormal, ResMgr.Table.BtnOpenFolderLight, null, null);
            }
            if ((mask & BTN_ID_SCREENSHOT) != 0)
            {
                btnScreenshot.SetImages(lightImage ? ResMgr.Table.BtnScreenshotLight : ResMgr.Table.BtnScreenshotNormal, ResMgr.Table.BtnScreenshotLight, null, ResMgr.Table.BtnScreenshotDisabled);
            }
        }

        /// <summary>
        /// The fullscreen button joins the row only in fullscreen. Its Visible flag is left to
        /// ShowButton.
        /// </summary>
        public void UpdateLayout()
        {
            SuspendLayout();

            Controls.ImageButton[] buttons = null;
            if (FullScreened)
            {
                buttons = new[] { btnFullScreen, btnRecord, btnScreenshot, btnOpenFolder, btnDisConnectMirror };
            }
            else
            {
                buttons = new[] { btnRecord, btnScreenshot, btnOpenFolder, btnDisConnectMirror };
            }

            // Buttons keep their DPI-scaled 62-pixel width unless the row would overflow, and then
            // share the width evenly. Example with a scaled width of 62, four buttons and a client
            // width of 201: maxWidth is 200, 4*62=248 exceeds it, so w=200/4=50. Integer division
            // leaves any remainder as empty space on the right.
            var maxWidth = ClientSize.Width - 1;
            var w = DpiHelper.GetScaledValue(62, ScaleXY.X);
            if (w * buttons.Length > maxWidth)
            {
                w = maxWidth / buttons.Length;
            }
            var left = this.ClientRectangle.Left;
            // Buttons are packed left to right in array order with no gaps, starting at the client
            // area's left edge.
            foreach (var btn in buttons) {
                btn.Left = left;
                btn.Width = w;
                left += w;
            }

            ResumeLayout();
        }
        #endregion

        #region Constructor
        public MainToolForm()
        {
            InitializeComponent();
            // User painting with double buffering avoids flicker on this owner-drawn strip.
            // UpdateStyles makes the new styles take effect.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();

            // Must follow InitializeComponent, because it styles the button fields created there.
            LoadVisualStyles();
        }
        #endregion

        #region Events handlers
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // The designer gets no localized text and no subscription to global language changes.
            if (!DesignMode)
            {
                OnLanguageChanged();
                LanguageHelper.LanguageChanged += OnLanguageChanged;
            }

            // Lays out once for the initial size. The SizeChanged hook then keeps widths fitted
            // after any later resize.
            UpdateLayout();

            this.SizeChanged += (o, args) =>
            {
                UpdateLayout();
            };
        }
        #endregion

        #region Event handlers
        private void OnFullScreenedChanged()
        {
            // In fullscreen, all five buttons switch to system tooltips, and they switch back when
            // leaving it.
            this.btnOpenFolder.UseSystemToolTip = this.btnDisConnectMirror.UseSystemToolTip = this.btnScreenshot.UseSystemToolTip = this.btnRecord.UseSystemToolTip = this.btnFullScreen.UseSystemToolTip = FullScreened;
            this.btnFullScreen.TooltipText = FullScreened ? Lang.Get("Restore") : Lang.Get("FullScreen");

            // Raising the strip only when it is already visible keeps a hidden toolbar from being
            // brought forward.
            if (FullScreened && this.Visible)
            {
                this.BringToFront();
            }
        }
        #endregion

        #region Private methods
        private void LoadVisualStyles()
        {
            BackColor = DarkStyle ? ResMgr.Table.MainToolbarActiveBackColor : ResMgr.Table.MainToolbarDeactiveBackColor;

            var enabledButtons = new[] { btnFullScreen, btnRecord, btnScreenshot, btnOpenFolder, btnDisConnectMirror };
            foreach (var btn in enabledButtons)
            {
                // Every button shares the same normal, hover and pressed back colours. Only their
                // images differ.
                btn.SetBackColors(ResMgr.Table.MainToolButtonNormalBackColor, ResMgr.Table.MainToolButtonHoverBackColor, ResMgr.Table.MainToolButtonDownBackColor);
            }

            UpdateToolButtonImages(false, BTN_ID_ALL);
        }

        private void OnLanguageChanged()
        {
            // The caption is cleared, since the borderless strip has no title bar to show it.
            this.Text = "";
            this.btnFullScreen.TooltipText = FullScreened ? Lang.Get("Restore") : Lang.Get("FullScreen");
            // The tooltip follows the recording state at the moment the language changes. It is
            // not refreshed by itself when recording starts or stops.
            this.btnRecord.TooltipText = RecordHelper.Recording ? Lang.Get("StopRecording") : Lang.Get("StartRecording");
            this.btnScreenshot.TooltipText = Lang.Get("Screenshot");
            this.btnOpenFolder.TooltipText = Lang.Get("OpenFolder");
            this.btnDisConnectMirror.TooltipText = Lang.Get("DisConnect");
        }
        #endregion
    }
}
