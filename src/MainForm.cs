/*
 * Runs the single main window that hosts a mirroring session. It starts AirPlayLib on a background
 * thread, hands it callbacks, and lets it render into picView's window handle. Library callbacks
 * arrive off the UI thread and are marshalled with SafeInvokeCallback into the Playing, Mirroring,
 * DeviceWinStatus and ShowScreenSize properties. Their change handlers resize the window, swap the
 * picture panel with the help browsers, and enable toolbar buttons. Recording is driven by
 * StartRec and StopRec against both RecordHelper and AirPlayLib, while RecWrapper events update
 * the floating MainToolForm and MainStatusForm. Only one session at a time is accepted, tracked in
 * airPlaySessionID.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Zenvitor.AirPlayer.Controls;

namespace Zenvitor.AirPlayer
{
    public partial class MainForm : AppMainForm
    {
        /// <summary>
        /// Marks that no session is current. airPlaySessionID holds it before the first connection
        /// and after the last one ends, and OnClosing only disconnects when the ID differs from it.
        /// </summary>
        private const ulong INVALID_SESSION_ID = ulong.MaxValue;
        /// <summary>
        /// Windows message number for WM_COPYDATA. WndProc diverts it to OnWmCopyDataMsg and never
        /// passes it to the base procedure.
        /// </summary>
        private const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Singleton built lazily by Instance under the designer part's instanceMutex.
        /// </summary>
        private static MainForm instance;

        /// <summary>
        /// InterStartAirPlay creates these delegates and keeps them in fields rather than locals,
        /// so each stays reachable after StartAirplayEx returns. A retried start replaces all nine.
        /// </summary>
        private CallBackReportWindowChange pfCallBackWindowStatus;
        private CallBackReportBmpData pfCallBackBmpData;
        private CallBackReprotConnectInfo pfCallBackConnectInfo;
        private CallBackWindowPixel pfCallBackWindowPixel;
        private CallBackReportFrameData pfCallBackReportFrameData;
        private CallBackNeedConvertVideoData pfCallBackNeedConvertVideoData;
        private CallBackGetParentWindow pfCallBackGetParentWindow;
        private CallBackGetMaxDevNum pfCallBackGetMaxDevNum;
        private CallBackCheckWindowExist pfCallBackCheckWindowExist;

        /// <summary>
        /// Whether the cursor was inside the form bounds at the last timer tick. mousePosTimer_Tick
        /// acts only when this flips.
        /// </summary>
        private bool mouseInRegion;
        /// <summary>
        /// Set once closing is committed. The connect and window-change callbacks then return at
        /// once without touching the form.
        /// </summary>
        private bool appExiting;
        /// <summary>
        /// Read when a recording ends. When true, OnRecCompleted starts a new recording straight
        /// away instead of opening the output folder.
        /// </summary>
        private bool autoStartRecWhenStopped;
        private bool playing;
        private bool mirroring;

        /// <summary>
        /// Window size used whenever no device screen size is known: 804x497 scaled for DPI, the
        /// same as the designer's client size.
        /// </summary>
        private readonly Size DefaultWindowSize = DpiHelper.GetScaledSize(804, 497);
        /// <summary>
        /// picView's handle, taken in the constructor. GetParentWindow returns it only for the
        /// current session.
        /// </summary>
        private IntPtr hShowWinHandle = IntPtr.Zero;
        private Point movingStartPos = Point.Empty;
        private MainToolForm mainToolFrom = new MainToolForm();
        private MainStatusForm mainStatusForm = new MainStatusForm();
        /// <summary>
        /// Last connect type and status reported, -1 until the first report. UpdateConnectionStatus
        /// reads them to show the "connecting" state.
        /// </summary>
        private int connectionType = -1;
        private int connectionStatus = -1;
        /// <summary>
        /// Cleared when a help page lands on an unconnected URL, or when online help is not used at
        /// all. Once false, that browser is not shown again.
        /// </summary>
        private bool localHelpValid = true;
        private bool onlineHelpValid = true;
        /// <summary>
        /// Last window status from the library, -1 at start. A change while recording stops
        /// recording and may restart it.
        /// </summary>
        private int deviceWinStatus = -1;
        /// <summary>
        /// Device screen size from the window-change callback. Size.Empty means no picture, and the
        /// window goes back to DefaultWindowSize.
        /// </summary>
        private Size showScreenSize = Size.Empty;
        private ulong airPlaySessionID = INVALID_SESSION_ID;

        /// <summary>
        /// Double-checked creation: the outer null test skips the lock once the form exists. The
        /// inner test stops a second thread that waited on the lock from building another form.
        /// </summary>
        public static MainForm Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (instanceMutex)
                    {
                        if (instance == null)
                        {
                            instance = new MainForm();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// StartRec clears this flag and StopRec sets it from its argument.
        /// </summary>
        private bool AutoStartRecWhenStopped
        {
            get { return autoStartRecWhenStopped; }
            set { autoStartRecWhenStopped = value; }
        }

        /// <summary>
        /// The setter runs OnPlayingChanged only on a real change, so a repeated status from the
        /// library does not re-run the toolbar and full-screen logic.
        /// </summary>
        public bool Playing
        {
            get { return playing; }
            set
            {
                if (playing != value)
                {
                    playing = value;
                    OnPlayingChanged();
                }
            }
        }

        /// <summary>
        /// Same change-only rule as Playing, running OnMirroringChanged.
        /// </summary>
        public bool Mirroring
        {
            get { return mirroring; }
            set
            {
                if (mirroring != value)
                {
                    mirroring = value;
                    OnMirroringChanged();
                }
            }
        }

        /// <summary>
        /// Change-only, so the same status reported twice does not stop recording a second time.
        /// </summary>
        public int DeviceWinStatus
        {
            get { return deviceWinStatus; }
            set
            {
                if (deviceWinStatus != value)
                {
                    deviceWinStatus = value;
                    OnDeviceWinStatusChanged();
                }
            }
        }

        /// <summary>
        /// Change-only. OnShowScreenSizeChanged then resizes either the window or just the picture.
        /// </summary>
        private Size ShowScreenSize
        {
            get { return showScreenSize; }
            set
            {
                if (showScreenSize != value)
                {
                    showScreenSize = value;
                    OnShowScreenSizeChanged();
                }
            }
        }

        /// <summary>
        /// Private, so the form is only reached through Instance. Reading picView.Handle forces its
        /// native window to exist before any session asks GetParentWindow for it. The menu
        /// visibility set here is recomputed each time in mainMenu_Opening.
        /// </summary>
        private MainForm()
        {
            InitializeComponent();
            hShowWinHandle = picView.Handle;
            tsmiRegister.Visible = App.ShowRegEntry;
            tsmiCheckUpdate.Visible = App.IsProVerion;
            tsmiLang.Visible = !App.IsOnlineVersion;
            LoadVisualStyles();
        }

        /// <summary>
        /// Wiring that needs a loaded form. Sub-forms get this form as owner, menu texts and help
        /// pages come through OnLanguageChanged, and recording, config and toolbar events are
        /// attached. The resize lambda keeps pnlContent filling the client area inside Padding,
        /// leaving the 32-pixel top band free, and then moves the floating bars after it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.DesignMode)
            {
                CreateSubForms();
                LanguageHelper.LoadUILangItems(tsmiLang);
                OnLanguageChanged();
                LanguageHelper.LanguageChanged += OnLanguageChanged;
            }
            BindRecEvents();
            AppConfig.PropertyChanged += OnPropertyChangedEventHandler;
            mainToolFrom.ButtonClick += mainToolFrom_ButtonClick;
            UpdateSubFormsBounds();
            this.LocationChanged += (s, args) =>
            {
                UpdateSubFormsBounds();
            };
            this.SizeChanged += (s, args) =>
            {
                pnlContent.Bounds = new Rectangle(this.Padding.Left, this.Padding.Top, this.Width - this.Padding.Horizontal, this.Height - this.Padding.Vertical);
                UpdateSubFormsBounds();
            };
            // While recording, the status bar is shown and its auto-hide turned off by
            // EnableStatusAutoShowHide, so the running time stays visible.
            RecordHelper.RecordingChanged += () =>
            {
                if (RecordHelper.Recording)
                {
                    mainStatusForm.AutoShow();
                }
                EnableStatusAutoShowHide();
            };
        }

        /// <summary>
        /// License and update checks run only for the pro edition. The floating bars are shown
        /// before the service starts, and the cursor timer starts last.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (App.IsProVerion)
            {
                CheckLicense();
            }
            if (!this.DesignMode && App.IsProVerion)
            {
                CheckUpdate(false);
            }
            AppConfig.SetMainWindowHandle(Handle.ToInt32());
            mainToolFrom.Show();
            mainStatusForm.Show();
            StartAirPlay();
            mousePosTimer.Start();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Reapplies the TopMosted setting each time the form is activated.
            TopMost = TopMosted;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_COPYDATA)
            {
                OnWmCopyDataMsg(ref m);
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// A second start sends SHOW_MAIN_WINDOW: the window is restored and activated.
        /// </summary>
        private void OnWmCopyDataMsg(ref Message m)
        {
            CopyDataStruct cds = (CopyDataStruct)m.GetLParam(typeof(CopyDataStruct));
            string args = System.Runtime.InteropServices.Marshal.PtrToStringUni(cds.lpData);
            Logger.InfoFormat("Copy data received: {0}.", args);
            if (args == "SHOW_MAIN_WINDOW")
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }
                Show();
                Activate();
            }
        }

        /// <summary>
        /// Cancels if the exit prompt is declined, unless DirectExiting skips the prompt. Past that
        /// point appExiting turns late library callbacks into no-ops. Recording events are then
        /// detached and recording stopped before the session is disconnected and the library
        /// stopped. Library exceptions are only logged, so the close still completes.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!AppConfig.DirectExiting && AppConfig.AppExitConfirm)
            {
                e.Cancel = !CloseActionForm.WarnForExit(this);
            }
            if (e.Cancel)
            {
                return;
            }
            appExiting = true;
            UnBindRecEvents();
            Logger.Info("Rec unbinded.");
            mousePosTimer.Stop();
            this.Hide();
            if (RecordHelper.Recording)
            {
                StopRec(false);
            }
            try
            {
                if (airPlaySessionID != INVALID_SESSION_ID)
                {
                    AirPlayLib.DisconnectAirplayMirrorEx(airPlaySessionID);
                }
                Logger.Info("AirPlayLib disconnected.");
                AirPlayLib.StopAirplayEx();
                Logger.Info("AirPlayLib Stopped.");
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Error in closing clean, {0}", ex.Message);
            }
            AppConfig.PropertyChanged -= OnPropertyChangedEventHandler;
            LanguageHelper.LanguageChanged -= OnLanguageChanged;
        }

        /// <summary>
        /// Drops the context menu just below the base form's menu button.
        /// </summary>
        protected override void OnMenuButtonClicked()
        {
            Rectangle bounds = MenuButtonBounds;
            mainMenu.Show(this, bounds.X, bounds.Bottom);
        }

        /// <summary>
        /// Escape while full screen leaves full screen and reports the key as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool handled = false;
            if (keyData == Keys.Escape && FullScreened)
            {
                FullScreened = false;
                handled = true;
            }
            return handled;
        }

        /// <summary>
        /// The background is black only in full screen with a session, otherwise white. Leaving
        /// full screen resizes the window back around the picture. Dragging the window by the
        /// picture is turned off in full screen.
        /// </summary>
        protected override void OnFullScreenedChanged()
        {
            base.OnFullScreenedChanged();
            CheckToolStatusShow();
            mainToolFrom.ShowButton(MainToolForm.BTN_ID_FULLSCREEN, FullScreened);
            pnlContent.BackColor = FullScreened && (Mirroring || Playing) ? Color.Black : Color.White;
            if (!FullScreened)
            {
                UpdateWindowLayout();
            }
            mainToolFrom.FullScreened = FullScreened;
            mainToolFrom.UpdateToolButtonImages(Playing || Mirroring, MainToolForm.BTN_ID_FULLSCREEN);
            mainToolFrom.UpdateLayout();
            picView.EnableMouseMoving = !FullScreened;
        }

        /// <summary>
        /// In full screen the bars are hidden, so moving near the top or bottom edge brings them
        /// back.
        /// </summary>
        private void picView_MouseMove(object sender, MouseEventArgs e)
        {
            if (FullScreened)
            {
                CheckFullScreenShowTopDown(e.Y);
            }
        }

        private void pnlContent_MouseMove(object sender, MouseEventArgs e)
        {
            if (FullScreened)
            {
                CheckFullScreenShowTopDown(e.Y);
            }
        }

        /// <summary>
        /// Button IDs are MainToolForm's single-bit BTN_ID_ constants; BTN_ID_ALL covers all
        /// five. Unknown IDs are ignored.
        /// </summary>
        private void mainToolFrom_ButtonClick(int buttonID)
        {
            switch (buttonID)
            {
                case MainToolForm.BTN_ID_RECORD:
                    OnBtnRecordClick();
                    break;
                case MainToolForm.BTN_ID_FULLSCREEN:
                    OnBtnFullScreenClick();
                    break;
                case MainToolForm.BTN_ID_SCREENSHOT:
                    OnBtnScreenshotClick();
                    break;
                case MainToolForm.BTN_ID_OPENFOLDER:
                    OnBtnOpenFolderClick();
                    break;
                case MainToolForm.BTN_ID_DISCONNECT:
                    OnBtnDisConnectMirrorClick();
                    break;
            }
        }

        /// <summary>
        /// The full-screen button only leaves full screen. Entering it is by double click or by
        /// AppFullscreenOnShow.
        /// </summary>
        private void OnBtnFullScreenClick()
        {
            if (FullScreened)
            {
                FullScreened = false;
            }
        }

        /// <summary>
        /// The record button is disabled during the toggle so a second click cannot start twice. If
        /// recording is now running, it stays disabled until OnRecStart re-enables it; otherwise it
        /// is re-enabled here.
        /// </summary>
        private void OnBtnRecordClick()
        {
            mainToolFrom.EnableButton(MainToolForm.BTN_ID_RECORD, false);
            mainStatusForm.SetRecStatus("");
            if (RecordHelper.Recording)
            {
                StopRec(false);
            }
            else
            {
                StartRec();
            }
            if (!RecordHelper.Recording)
            {
                mainToolFrom.EnableButton(MainToolForm.BTN_ID_RECORD, true);
            }
        }

        private void OnBtnOpenFolderClick()
        {
            FileManager.OpenUrl(AppConfig.OutputAutoSaveDir);
        }

        /// <summary>
        /// Saves picView's window image at the path from ScreenshotHelper, in the format its
        /// extension names (AppConfig.OutputImageFileFormat). A null image saves nothing, and save
        /// errors are logged rather than shown. The folder opens afterwards only when
        /// RecOpenFolderOnFinish is set.
        /// </summary>
        private void OnBtnScreenshotClick()
        {
            if (!RegisterMgr.IsRegistered)
            {
                TrialHelper.WarnTrial(this);
            }
            string filePath = ScreenshotHelper.GetOutputFilePath();
            using (Bitmap bmp = ScreenshotHelper.GetWindowImage(picView.Handle))
            {
                if (bmp != null)
                {
                    try
                    {
                        bmp.Save(filePath, ScreenshotHelper.GetOutputImageFormat());
                        Logger.InfoFormat("Screenshot saved: {0}.", filePath);
                        if (AppConfig.RecOpenFolderOnFinish)
                        {
                            FileDirectoryHelper.OpenDirectory(AppConfig.OutputAutoSaveDir, filePath);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Failed in saving win bmp, " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool task, so these calls do not block the UI thread. Recording is
        /// stopped first, then the mirror and playback connections of the current session are
        /// dropped.
        /// </summary>
        private void OnBtnDisConnectMirrorClick()
        {
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                StopRec(false);
                if (RecordHelper.Recording)
                {
                    StopRec(false);
                }
                if (Mirroring)
                {
                    AirPlayLib.DisconnectAirplayMirrorEx(airPlaySessionID);
                }
                if (Playing)
                {
                    AirPlayLib.DisconnectAirplayEx(airPlaySessionID);
                }
            });
        }

        /// <summary>
        /// The floating bars follow first. The browsers and picture are then refitted under one
        /// layout suspension.
        /// </summary>
        private void pnlContent_SizeChanged(object sender, EventArgs e)
        {
            UpdateSubFormsBounds();
            pnlContent.SuspendLayout();
            UpdateBrowserBounds();
            UpdatePicViewLayout();
            pnlContent.ResumeLayout();
        }

        /// <summary>
        /// Double click toggles full screen only while a session is showing.
        /// </summary>
        private void pnlContent_DoubleClick(object sender, EventArgs e)
        {
            if (Playing || Mirroring)
            {
                FullScreened = !FullScreened;
            }
        }

        private void picView_DoubleClick(object sender, EventArgs e)
        {
            if (Playing || Mirroring)
            {
                FullScreened = !FullScreened;
            }
        }

        private void tsmiOptions_Click(object sender, EventArgs e)
        {
            OptionsForm.ShowForm(this);
        }

        private void tsmiRegister_Click(object sender, EventArgs e)
        {
            RegisterForm.ShowForm(this);
        }

        private void tsmiCheckUpdate_Click(object sender, EventArgs e)
        {
            CheckUpdate(true);
        }

        /// <summary>
        /// Recomputed every time the menu opens, adding account and startup conditions the
        /// constructor does not check.
        /// </summary>
        private void mainMenu_Opening(object sender, CancelEventArgs e)
        {
            tsmiRegister.Visible = App.IsProVerion && !Account.UseAccount && !Program.StartedByUnlimited;
            tsmiLang.Visible = !App.IsOnlineVersion && !App.IsSaasCN && !Program.StartedByUnlimited;
        }

        private void tsmiTechSupport_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.Support);
        }

        private void tsmiFeedback_Click(object sender, EventArgs e)
        {
            ShowFeedback();
        }

        private void tsmiForum_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.Forum);
        }

        private void tsmiTutorial_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.FAQ);
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            AboutForm.ShowForm(this);
        }

        /// <summary>
        /// Keeps at most one of picture, online help and local help visible. The picture wins, then
        /// online help if still valid, otherwise local help.
        /// </summary>
        private void pnlPicView_VisibleChanged(object sender, EventArgs e)
        {
            browserMain.Visible = onlineHelpValid && !pnlPicView.Visible;
            browserLocal.Visible = !browserMain.Visible && !pnlPicView.Visible;
            if (browserMain.Visible)
            {
                UpdateBrowserBounds();
            }
        }

        /// <summary>
        /// Zoom percent is the product of the X and Y DPI factors times 100, clamped to 100–400. At
        /// 1.25 in both axes, 1.25×1.25×100 = 156.25 gives 156.
        /// </summary>
        private static int GetBrowserZoom()
        {
            int zoom = (int)(DpiHelper.DpiScaleFactorX * DpiHelper.DpiScaleFactorY * 100f);
            return Math.Max(100, Math.Min(400, zoom));
        }

        /// <summary>
        /// Refits the browser and zooms it on scaled displays. Landing on an unconnected URL marks
        /// online help invalid for good and falls back to local help. A document longer than 20
        /// characters counts as a real page: its text goes to StringHelper.UpdateFixAirPlayUrl and
        /// local help is hidden. Any error is only logged.
        /// </summary>
        private void browserMain_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                UpdateBrowserBounds();
                if (DpiHelper.Scaled)
                {
                    try
                    {
                        browserMain.Zoom(GetBrowserZoom());
                    }
                    catch (Exception ex)
                    {
                        Logger.Warn("Error in zooming: " + ex.Message);
                    }
                }
                if (Urls.IsUnconnectedUrl(browserMain.Document.Url.ToString()))
                {
                    Logger.Warn("Can not connect to main help webpage.");
                    browserMain.Visible = false;
                    onlineHelpValid = false;
                    browserLocal.Visible = localHelpValid && !pnlPicView.Visible;
                }
                else if (browserMain.DocumentText.Length > 20)
                {
                    StringHelper.UpdateFixAirPlayUrl(browserMain.DocumentText);
                    browserMain.Visible = !picView.Visible;
                    browserLocal.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Warn("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// An unconnected URL disables local help permanently and hides it; zooming is skipped in
        /// that case.
        /// </summary>
        private void browserLocal_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (Urls.IsUnconnectedUrl(browserLocal.Document.Url.ToString()))
            {
                Logger.Warn("Can not connect to local help webpage.");
                localHelpValid = false;
                browserLocal.Visible = localHelpValid && !pnlPicView.Visible;
                return;
            }
            if (DpiHelper.Scaled)
            {
                try
                {
                    browserLocal.Zoom(GetBrowserZoom());
                }
                catch (Exception ex)
                {
                    Logger.Warn("Error in zooming: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Cancels the pop-up and opens the active element's href through FileManager.OpenUrl. If
        /// that throws, the cancel is undone and the browser handles the new window itself.
        /// </summary>
        private void browserMain_NewWindow(object sender, CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;
                FileManager.OpenUrl(browserMain.Document.ActiveElement.GetAttribute("href"));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Same pop-up handling as browserMain_NewWindow, for the local help browser.
        /// </summary>
        private void browserLocal_NewWindow(object sender, CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;
                FileManager.OpenUrl(browserLocal.Document.ActiveElement.GetAttribute("href"));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Remembers the window location at drag start. CaculatePos computes each new location from
        /// it, so dragging the picture moves the whole window, but only when windowed.
        /// </summary>
        private void picView_MouseDownMovingBegin(object sender, EventArgs e)
        {
            if (!FullScreened)
            {
                movingStartPos = Location;
            }
        }

        private void picView_MouseDownMoving(object sender, EventArgs e)
        {
            if (!FullScreened)
            {
                Location = picView.CaculatePos(movingStartPos);
            }
        }

        /// <summary>
        /// Ignored unless the focus is within this form or one of its bars. It acts only on transitions:
        /// entering the bounds shows both bars when windowed with a session, and leaving lets
        /// CheckToolStatusShow hide them.
        /// </summary>
        private void mousePosTimer_Tick(object sender, EventArgs e)
        {
            if (!this.ContainsFocus && !mainToolFrom.ContainsFocus && !mainStatusForm.ContainsFocus)
            {
                return;
            }
            bool wasInRegion = mouseInRegion;
            mouseInRegion = this.Bounds.Contains(Control.MousePosition);
            if (mouseInRegion == wasInRegion)
            {
                return;
            }
            if (mouseInRegion)
            {
                if (!FullScreened && (Playing || Mirroring))
                {
                    mainToolFrom.AutoShow();
                    mainStatusForm.AutoShow();
                }
            }
            else
            {
                CheckToolStatusShow();
            }
        }

        /// <summary>
        /// Starts the library off the UI thread. A return of 1 is the case ServiceStartFailedForm
        /// reports as the service not running. When the service named by AirPlayLib.BonjourService
        /// is installed and the process runs as administrator, that service is started and the
        /// start retried once. Any final nonzero result stops the library and is reported on the UI
        /// thread.
        /// </summary>
        private void StartAirPlay()
        {
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                int ret = InterStartAirPlay();
                if (ret == 1 && ServiceHelper.HasService(AirPlayLib.BonjourService) && ServiceHelper.IsAdministratorRun())
                {
                    Logger.Info("Bonjour service installed and is adminstator, trying start it autoly...");
                    string error;
                    if (ServiceHelper.StartService(AirPlayLib.BonjourService, out error))
                    {
                        Logger.Info("Bonjour service stated, trying start airplay...");
                        ret = InterStartAirPlay();
                    }
                    else
                    {
                        Logger.ErrorFormat("Failed to start airplay after Bonjour started, {0}, {1}.", ret, error);
                    }
                }
                if (ret != 0)
                {
                    try
                    {
                        AirPlayLib.StopAirplayEx();
                        Logger.Error("Airplay stopped.");
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Error in stopping airplay: " + ex.Message);
                    }
                    SafeInvokeCallback(() =>
                    {
                        OnAirPlayStartFailed(ret);
                    });
                }
            });
            thread.Start();
        }

        /// <summary>
        /// Builds fresh callbacks, starts the library with them, then applies the configured render
        /// mode. A return of 0 is success. An exception yields -1, so callers treat it like any
        /// other failure code.
        /// </summary>
        private int InterStartAirPlay()
        {
            pfCallBackWindowStatus = new CallBackReportWindowChange(OnAirplayReportWindowChange);
            pfCallBackBmpData = new CallBackReportBmpData(OnAirplayReportBmpData);
            pfCallBackConnectInfo = new CallBackReprotConnectInfo(OnAirplayReprotConnectInfo);
            pfCallBackWindowPixel = new CallBackWindowPixel(GetWindowPixel);
            pfCallBackReportFrameData = new CallBackReportFrameData(OnAirplayReportFrameData);
            pfCallBackNeedConvertVideoData = new CallBackNeedConvertVideoData(GetNeedConvertVideoDataForAirPlay);
            pfCallBackGetParentWindow = new CallBackGetParentWindow(GetParentWindow);
            pfCallBackGetMaxDevNum = new CallBackGetMaxDevNum(GetMaxDevNum);
            pfCallBackCheckWindowExist = new CallBackCheckWindowExist(CheckWindowExist);
            try
            {
                int ret = AirPlayLib.StartAirplayEx(AirPlayHelper.AirPlaySvrName, Config.SvrLogFile, pfCallBackWindowStatus, pfCallBackBmpData, pfCallBackConnectInfo, pfCallBackWindowPixel, pfCallBackReportFrameData, pfCallBackNeedConvertVideoData, pfCallBackGetParentWindow, pfCallBackGetMaxDevNum, pfCallBackCheckWindowExist);
                Logger.Info("Start airplay ret: " + ret.ToString());
                AirPlayLib.SetDisplayModeEx(AppConfig.AppRenderMode);
                return ret;
            }
            catch (Exception ex)
            {
                Logger.Info("Start airplay error: " + ex.Message);
            }
            return -1;
        }

        /// <summary>
        /// Reason 1 shows ServiceStartFailedForm and retries the start on another thread, only
        /// logging the outcome. Any other nonzero code shows a message box with the code appended;
        /// 0 shows nothing.
        /// </summary>
        private void OnAirPlayStartFailed(int reason)
        {
            if (reason == 1)
            {
                ServiceStartFailedForm.Show(this, ServiceStartFailedForm.FailureReason.AppleServiceNotRunning);
                System.Threading.Thread thread = new System.Threading.Thread(() =>
                {
                    Logger.Info("Trying to restart...");
                    int ret = InterStartAirPlay();
                    Logger.InfoFormat("Restart {0}.", ret == 0 ? "succeeded" : "failed");
                });
                thread.Start();
                return;
            }
            if (reason != 0)
            {
                MessageBoxForm.Show(this, string.Format("{0}\n{1}", Zenvitor.CommUtilities.Lang.Get("FailStartAirPlaySvr", false, false), reason), App.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The struct is copied because a ref parameter cannot be captured in the lambda. Reports
        /// with a zero or negative dimension are dropped. Otherwise, on the UI thread, status and
        /// size are stored and the picture panel replaces both help browsers.
        /// </summary>
        private void OnAirplayReportWindowChange(ref WindowShowStruct winShowStruct, ulong id)
        {
            if (appExiting)
            {
                return;
            }
            WindowShowStruct wss = winShowStruct;
            if (wss.iScreenW > 0 && wss.iScreenH > 0)
            {
                SafeInvokeCallback(() =>
                {
                    DeviceWinStatus = wss.eWindowStatus;
                    ShowScreenSize = new Size(wss.iScreenW, wss.iScreenH);
                    pnlPicView.Visible = true;
                    browserLocal.Visible = browserMain.Visible = false;
                });
            }
        }

        private void OnAirplayReportBmpData(IntPtr bmpdata, int length)
        {
        }

        private int OnAirplayReportFrameData(IntPtr framedata, int width, int height, ulong id)
        {
            return 0;
        }

        /// <summary>
        /// "Connected" uses the same rule as OnDeviceConnectInfoChanged: type 0 with any status but
        /// 3, or type 1 with status 2. Only one session is kept. With session 5 current, a
        /// connected report from 7 is refused with 0, and a disconnect report from 7 is ignored.
        /// Accepted reports set the session ID, update the form on the UI thread and return 1.
        /// </summary>
        private int OnAirplayReprotConnectInfo(ref ConnectStatusStruct connectStatusStruct, ulong id)
        {
            if (appExiting)
            {
                return 0;
            }
            int type = connectStatusStruct.iConnectType;
            int status = connectStatusStruct.eConnectStatus;
            bool connected = type == 0 && status != 3 || type == 1 && status == 2;
            if (connected && airPlaySessionID != INVALID_SESSION_ID && airPlaySessionID != id)
            {
                Logger.InfoFormat("New connection refused for already connected, {0}.", id);
                return 0;
            }
            if (!connected && airPlaySessionID != id)
            {
                return 0;
            }
            if (connected)
            {
                airPlaySessionID = id;
            }
            Logger.InfoFormat("Connection: {0}, type: {1}, status: {2}.", id, DescHelper.GetConnectTypeDesc(type), DescHelper.GetConnectStatusDesc(status));
            SafeInvokeCallback(() =>
            {
                OnDeviceConnectInfoChanged(type, status, id);
            });
            return 1;
        }

        /// <summary>
        /// Maps the AppViewQuality text to a pixel type. Any other value, null included, falls back
        /// to TYPE_720P.
        /// </summary>
        private WindowPixel GetWindowPixel()
        {
            if (AppConfig.AppViewQuality == "IPHONE6PLUS")
            {
                return WindowPixel.TYPE_IPHONE6PLUS;
            }
            if (AppConfig.AppViewQuality == "IPHONE6")
            {
                return WindowPixel.TYPE_IPHONE6;
            }
            if (AppConfig.AppViewQuality == "1080P")
            {
                return WindowPixel.TYPE_1080P;
            }
            return WindowPixel.TYPE_720P;
        }

        /// <summary>
        /// Returns 1 or 0 to the library, from AppAirplayConvertData.
        /// </summary>
        private int GetNeedConvertVideoDataForAirPlay()
        {
            return AppConfig.AppAirplayConvertData ? 1 : 0;
        }

        /// <summary>
        /// Only the current session gets picView's handle to draw into; any other ID gets 0.
        /// </summary>
        private int GetParentWindow(ulong id)
        {
            if (airPlaySessionID != id)
            {
                return 0;
            }
            return hShowWinHandle.ToInt32();
        }

        /// <summary>
        /// One device at a time, matching the single-session check in OnAirplayReprotConnectInfo.
        /// </summary>
        private int GetMaxDevNum()
        {
            return 1;
        }

        private int CheckWindowExist(ulong uniqueid)
        {
            return 1;
        }

        /// <summary>
        /// Each RecWrapper handler marshals to the UI thread. UnBindRecEvents must detach exactly
        /// this list, or closing leaves handlers attached.
        /// </summary>
        private void BindRecEvents()
        {
            RecWrapper.onStart += OnRecStart;
            RecWrapper.onError += OnRecError;
            RecWrapper.onRecording += OnRecRecording;
            RecWrapper.onStopped += OnRecStopped;
            RecWrapper.onProcessing += OnRecProcessing;
            RecWrapper.onCompleted += OnRecCompleted;
        }

        private void UnBindRecEvents()
        {
            RecWrapper.onStart -= OnRecStart;
            RecWrapper.onError -= OnRecError;
            RecWrapper.onRecording -= OnRecRecording;
            RecWrapper.onStopped -= OnRecStopped;
            RecWrapper.onProcessing -= OnRecProcessing;
            RecWrapper.onCompleted -= OnRecCompleted;
        }

        /// <summary>
        /// The tooltip switches to "stop". The record button comes back on after OnBtnRecordClick
        /// disabled it.
        /// </summary>
        private void OnRecStart(string sessionID)
        {
            SafeInvokeCallback(() =>
            {
                mainToolFrom.SetButtonTooltipText(MainToolForm.BTN_ID_RECORD, Zenvitor.CommUtilities.Lang.Get("StopRecording", false, false));
                mainToolFrom.UpdateToolButtonImages(Playing || Mirroring, MainToolForm.BTN_ID_RECORD);
                mainToolFrom.EnableButton(MainToolForm.BTN_ID_RECORD, true);
                mainStatusForm.SetRecStatus(Zenvitor.CommUtilities.Lang.Get("Recording", false, false));
                mainStatusForm.ShowRecIndicator(true);
            });
        }

        /// <summary>
        /// Returns the bar to the ready state. The record button is enabled only for mirroring
        /// without playback, the same condition StartRec checks.
        /// </summary>
        private void OnRecError(string sessionID, Zenvitor.Utils.Record.enumErrorCode erroCode, string message)
        {
            SafeInvokeCallback(() =>
            {
                mainToolFrom.SetButtonTooltipText(MainToolForm.BTN_ID_RECORD, Zenvitor.CommUtilities.Lang.Get("StartRecording", false, false));
                mainToolFrom.UpdateToolButtonImages(Playing || Mirroring, MainToolForm.BTN_ID_RECORD);
                mainToolFrom.EnableButton(MainToolForm.BTN_ID_RECORD, Mirroring && !Playing);
                mainStatusForm.SetRecStatus(Zenvitor.CommUtilities.Lang.Get("Ready", false, false));
                mainStatusForm.ShowRecIndicator(false);
                ShowErrorMessage(erroCode, message);
            });
        }

        /// <summary>
        /// Milliseconds become whole seconds before formatting: 65500 ms is shown as 65 seconds.
        /// </summary>
        private void OnRecRecording(string sessionID, long millisecond, long dataSize)
        {
            SafeInvokeCallback(() =>
            {
                string status = string.Format("{0}:{1}", Zenvitor.CommUtilities.Lang.Get("Recording", false, false), TimeHelper.SecondToFormattedTime(millisecond / 1000L));
                mainStatusForm.SetRecStatus(status);
            });
        }

        /// <summary>
        /// StopRec runs again with the current auto-start flag. This switches library recording off
        /// while keeping the flag for OnRecCompleted.
        /// </summary>
        private void OnRecStopped(string sessionID, Zenvitor.Utils.Record.enumRecStopType stopType, string outputFile)
        {
            SafeInvokeCallback(() =>
            {
                StopRec(autoStartRecWhenStopped);
                mainToolFrom.SetButtonTooltipText(MainToolForm.BTN_ID_RECORD, Zenvitor.CommUtilities.Lang.Get("StartRecording", false, false));
                mainToolFrom.UpdateToolButtonImages(Playing || Mirroring, MainToolForm.BTN_ID_RECORD);
                mainToolFrom.EnableButton(MainToolForm.BTN_ID_RECORD, Mirroring && !Playing);
                mainStatusForm.SetRecStatus("");
                mainStatusForm.ShowRecIndicator(false);
            });
        }

        /// <summary>
        /// Progress is shown only when no new recording is running, so it never overwrites the live
        /// recording time.
        /// </summary>
        private void OnRecProcessing(string sessionID, int percent, string videoFile, string audioFile, string outputFile)
        {
            if (!RecordHelper.Recording)
            {
                SafeInvokeCallback(() =>
                {
                    string status = string.Format("{0} {1}%", Zenvitor.CommUtilities.Lang.Get("Processing", false, false), percent);
                    mainStatusForm.SetRecStatus(status);
                });
            }
        }

        /// <summary>
        /// Auto-start takes priority over opening the folder. The folder opens only when the config
        /// asks, no recording is running, and the MediaInfo gives a non-empty directory.
        /// </summary>
        private void OnRecCompleted(string sessionID, Zenvitor.Utils.Record.MediaInfo mi)
        {
            if (!RecordHelper.Recording)
            {
                SafeInvokeCallback(() =>
                {
                    mainStatusForm.SetRecStatus(Zenvitor.CommUtilities.Lang.Get("Ready", false, false));
                });
            }
            if (AutoStartRecWhenStopped)
            {
                Logger.Info("Auto starting rec...");
                SafeBeginInvokeCallback(StartRec);
                return;
            }
            if (AppConfig.RecOpenFolderOnFinish && !RecordHelper.Recording && mi != null)
            {
                string dir, name;
                FileDirectoryHelper.GetFileDirAndName(mi.FileName, out dir, out name);
                if (!string.IsNullOrEmpty(dir))
                {
                    FileDirectoryHelper.OpenDirectory(dir, mi.FileName);
                }
            }
        }

        /// <summary>
        /// Only mirroring without playback can be recorded. Unregistered copies must pass the trial
        /// warning. RecordHelper starts before the library is switched on with SetRecordingEx(1,
        /// ...).
        /// </summary>
        private void StartRec()
        {
            if (!Mirroring || Playing)
            {
                return;
            }
            if (!RegisterMgr.IsRegistered && !TrialHelper.WarnTrial(this))
            {
                return;
            }
            AutoStartRecWhenStopped = false;
            RecordHelper.StartRecording(airPlaySessionID);
            AirPlayLib.SetRecordingEx(1, airPlaySessionID);
        }

        /// <summary>
        /// Always switches library recording off. RecordHelper.StopRecording is skipped when
        /// nothing is recording or a stop is already under way, so the several paths that call this
        /// stop it only once.
        /// </summary>
        private void StopRec(bool autoStartRec)
        {
            AutoStartRecWhenStopped = autoStartRec;
            AirPlayLib.SetRecordingEx(0, airPlaySessionID);
            if (RecordHelper.Recording && !RecordHelper.Stopping)
            {
                RecordHelper.StopRecording();
            }
        }

        /// <summary>
        /// A changed view quality or render mode applies to a new connection. With a session
        /// running, the user is offered a disconnect. The render mode is still passed to the
        /// library at once in either case.
        /// </summary>
        private void OnPropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AppViewQuality")
            {
                if (Playing || Mirroring)
                {
                    if (PromptYesNo(Zenvitor.CommUtilities.Lang.Get("DisplayQualityReconnect", false, false)))
                    {
                        if (Playing)
                        {
                            AirPlayLib.DisconnectAirplayEx(airPlaySessionID);
                        }
                        if (Mirroring)
                        {
                            AirPlayLib.DisconnectAirplayMirrorEx(airPlaySessionID);
                        }
                    }
                }
            }
            if (e.PropertyName == "AppRenderMode")
            {
                AirPlayLib.SetDisplayModeEx(AppConfig.AppRenderMode);
                Logger.InfoFormat("Set render mode to {0}.", AppConfig.AppRenderMode);
                if (Playing || Mirroring)
                {
                    if (PromptYesNo(Zenvitor.CommUtilities.Lang.Get("RenderModeReconnect", false, false)))
                    {
                        if (Playing)
                        {
                            AirPlayLib.DisconnectAirplayEx(airPlaySessionID);
                        }
                        if (Mirroring)
                        {
                            AirPlayLib.DisconnectAirplayMirrorEx(airPlaySessionID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when the user picks Yes.
        /// </summary>
        private bool PromptYesNo(string message)
        {
            return MessageBoxForm.Show(this, message, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Type 0 sets Playing and type 1 sets Mirroring; other types change neither but still
        /// refresh the panels and status. When neither is active the session ID is released and
        /// ShowScreenSize is emptied, so the window returns to its default size.
        /// </summary>
        private void OnDeviceConnectInfoChanged(int type, int status, ulong id)
        {
            connectionType = type;
            connectionStatus = status;
            if (type == 0)
            {
                Playing = status != 3;
            }
            else if (type == 1)
            {
                Mirroring = status == 2;
            }
            pnlPicView.Visible = Mirroring || Playing;
            if (pnlPicView.Visible)
            {
                picView.BackColor = Color.Black;
                browserMain.Visible = browserLocal.Visible = false;
            }
            else
            {
                picView.BackColor = Color.White;
                browserMain.Visible = onlineHelpValid;
                browserLocal.Visible = localHelpValid;
            }
            if (Mirroring || Playing)
            {
                airPlaySessionID = id;
            }
            else
            {
                airPlaySessionID = INVALID_SESSION_ID;
                ShowScreenSize = Size.Empty;
                UpdateWindowLayout();
            }
            UpdateConnectionStatus();
        }

        /// <summary>
        /// Playback stops recording, because only mirroring without playback can be recorded.
        /// Record is enabled only in that state; screenshot and disconnect are enabled whenever
        /// either is active. A starting session may enter full screen and topmost per config, and
        /// bar styling and auto-hide follow whether any session is active.
        /// </summary>
        private void OnPlayingChanged()
        {
            if (RecordHelper.Recording && Playing)
            {
                StopRec(false);
            }
            mainToolFrom.EnableButton(MainToolForm.BTN_ID_RECORD, Mirroring && !Playing);
            mainToolFrom.EnableButton(MainToolForm.BTN_ID_SCREENSHOT, Mirroring || Playing);
            mainToolFrom.EnableButton(MainToolForm.BTN_ID_DISCONNECT, Mirroring || Playing);
            if (Playing)
            {
                if (AppConfig.AppFullscreenOnShow)
                {
                    FullScreened = true;
                }
                if (AppConfig.AppTopmostOnShow)
                {
                    TopMosted = true;
                }
            }
            mainToolFrom.DarkStyle = Playing || Mirroring;
            mainToolFrom.UpdateToolButtonImages(Playing || Mirroring, MainToolForm.BTN_ID_ALL);
            mainStatusForm.DarkStyle = Playing || Mirroring;
            mainStatusForm.ShowTopLine = !Playing && !Mirroring;
            mainToolFrom.EnableAutoShowHide = Playing || Mirroring;
            EnableStatusAutoShowHide();
            CheckToolStatusShow();
        }

        /// <summary>
        /// Same as OnPlayingChanged but for mirroring; losing the mirror stops recording.
        /// </summary>
        private void OnMirroringChanged()
        {
            mainToolFrom.EnableButton(MainToolForm.BTN_ID_SCREENSHOT, Mirroring || Playing);
            mainToolFrom.EnableButton(MainToolForm.BTN_ID_DISCONNECT, Mirroring || Playing);
            if (RecordHelper.Recording && !Mirroring)
            {
                StopRec(false);
            }
            mainToolFrom.EnableButton(MainToolForm.BTN_ID_RECORD, Mirroring && !Playing);
            if (Mirroring)
            {
                if (AppConfig.AppFullscreenOnShow)
                {
                    FullScreened = true;
                }
                if (AppConfig.AppTopmostOnShow)
                {
                    TopMosted = true;
                }
            }
            mainToolFrom.DarkStyle = Playing || Mirroring;
            mainToolFrom.UpdateToolButtonImages(Playing || Mirroring, MainToolForm.BTN_ID_ALL);
            mainStatusForm.DarkStyle = Playing || Mirroring;
            mainStatusForm.ShowTopLine = !Playing && !Mirroring;
            mainToolFrom.EnableAutoShowHide = Playing || Mirroring;
            EnableStatusAutoShowHide();
            CheckToolStatusShow();
        }

        /// <summary>
        /// Recording is stopped and, when RecAutoStartAfterRotate is set, OnRecCompleted starts it
        /// again.
        /// </summary>
        private void OnDeviceWinStatusChanged()
        {
            if (RecordHelper.Recording)
            {
                StopRec(AppConfig.RecAutoStartAfterRotate);
            }
        }

        /// <summary>
        /// In full screen or maximized the window keeps its size, so only the picture is refitted.
        /// Otherwise the window is resized, and its pnlContent_SizeChanged handler refits the
        /// picture.
        /// </summary>
        private void OnShowScreenSizeChanged()
        {
            if (FullScreened || WindowState == FormWindowState.Maximized)
            {
                UpdatePicViewLayout();
                return;
            }
            UpdateWindowLayout();
        }

        /// <summary>
        /// The toolbar is checked first. A y within its height from the top shows it and stops;
        /// otherwise a y within the status bar's height of pnlContent's bottom shows the status
        /// bar.
        /// </summary>
        private void CheckFullScreenShowTopDown(int y)
        {
            if (!mainToolFrom.Visible && y < mainToolFrom.Height)
            {
                mainToolFrom.AutoShow();
                return;
            }
            if (!mainStatusForm.Visible && y > pnlContent.ClientRectangle.Height - mainStatusForm.Height)
            {
                mainStatusForm.AutoShow();
            }
        }

        /// <summary>
        /// Priority order: playback, then connected mirror, then mirror connecting (type 1, status
        /// 1), otherwise blank.
        /// </summary>
        private void UpdateConnectionStatus()
        {
            if (Playing)
            {
                mainStatusForm.SetConnectStatus(Zenvitor.CommUtilities.Lang.Get("Play", false, false));
                return;
            }
            if (Mirroring)
            {
                mainStatusForm.SetConnectStatus(Zenvitor.CommUtilities.Lang.Get("Mirror", false, false) + " - " + Zenvitor.CommUtilities.Lang.Get("Connected", false, false));
                return;
            }
            if (connectionType == 1 && connectionStatus == 1)
            {
                mainStatusForm.SetConnectStatus(Zenvitor.CommUtilities.Lang.Get("Mirror", false, false) + " - " + Zenvitor.CommUtilities.Lang.Get("Connecting", false, false));
                return;
            }
            mainStatusForm.SetConnectStatus("");
        }

        /// <summary>
        /// Attaches the logs before submitting. A failure to attach is logged and feedback is still
        /// submitted. Only SvrLogFile is added with true.
        /// </summary>
        private void ShowFeedback()
        {
            try
            {
                Zenvitor.CommUtilities.Feedback.AddLogFile(Config.LogFile, false);
                Zenvitor.CommUtilities.Feedback.AddLogFile(Config.SvrLogFile, true);
                Zenvitor.CommUtilities.Feedback.AddLogFile(Zenvitor.Utils.Record.Config.LogFile, false);
                Zenvitor.CommUtilities.Feedback.AddLogFile(Zenvitor.CommUtilities.Config.CommUtilitiesLogFile, false);
            }
            catch (Exception ex)
            {
                Logger.ErrorFormat("Error in feedback adding log, {0}.", ex.Message);
            }
            Zenvitor.CommUtilities.Feedback.SubmitFeedback();
        }

        /// <summary>
        /// Only NotEnoughSpace produces a message. [#part#] is replaced by the first character of
        /// message, so "E:\out" gives "E"; a null or empty message gives an empty string. Other
        /// codes are silent here.
        /// </summary>
        private void ShowErrorMessage(Zenvitor.Utils.Record.enumErrorCode erroCode, string message)
        {
            if (erroCode == Zenvitor.Utils.Record.enumErrorCode.NotEnoughSpace)
            {
                string text = Zenvitor.CommUtilities.Lang.Get("NotEnoughSpace", false, false).Replace("[#part#]", string.IsNullOrEmpty(message) ? "" : message.Substring(0, 1));
                MessageBoxForm.Show(this, text, Zenvitor.CommUtilities.Lang.Get("CommError", false, false), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Both bars are owned by this form. They hide on minimize or when the form hides, return
        /// on restore, and re-check auto-hide when the cursor leaves them.
        /// </summary>
        private void CreateSubForms()
        {
            mainStatusForm.Owner = this;
            mainToolFrom.Owner = this;
            mainToolFrom.Visible = mainStatusForm.Visible = false;
            this.Resize += (s, args) =>
            {
                mainToolFrom.Visible = mainStatusForm.Visible = WindowState != FormWindowState.Minimized;
            };
            this.VisibleChanged += (s, args) =>
            {
                if (!this.Visible)
                {
                    mainToolFrom.Visible = mainStatusForm.Visible = false;
                }
            };
            mainToolFrom.MouseLeave += (s, args) =>
            {
                CheckToolStatusShow();
            };
            mainStatusForm.MouseLeave += (s, args) =>
            {
                CheckToolStatusShow();
            };
        }

        /// <summary>
        /// Full screen always hides both bars. With a session they hide once the cursor is outside
        /// pnlContent; without a session they are left as they are.
        /// </summary>
        private void CheckToolStatusShow()
        {
            if (FullScreened)
            {
                mainToolFrom.AutoHide();
                mainStatusForm.AutoHide();
                return;
            }
            if (Playing || Mirroring)
            {
                if (!pnlContent.Bounds.Contains(this.PointToClient(Cursor.Position)))
                {
                    mainToolFrom.AutoHide();
                    mainStatusForm.AutoHide();
                }
            }
        }

        /// <summary>
        /// The status bar auto-hides only while a session is active and nothing is recording.
        /// </summary>
        private void EnableStatusAutoShowHide()
        {
            mainStatusForm.EnableAutoShowHide = !RecordHelper.Recording && (Playing || Mirroring);
        }

        /// <summary>
        /// Reapplies DPI-scaled menu metrics (18 px icons, 6 px top and bottom item padding), then
        /// refits the browsers.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();
            mainMenu.ImageScalingSize = DpiHelper.GetScaledSize(18, 18);
            Padding itemPadding = DpiHelper.GetScaledPadding(0, 6, 0, 6);
            tsmiCheckUpdate.Padding = itemPadding;
            tsmiRegister.Padding = itemPadding;
            tsmiHelp.Padding = itemPadding;
            tsmiLang.Padding = itemPadding;
            tsmiAbout.Padding = itemPadding;
            tsmiOptions.Padding = itemPadding;
            UpdateBrowserBounds();
            this.ResumeLayout();
        }

        /// <summary>
        /// Keeps the window centre fixed while resizing. Without a screen size it returns to
        /// DefaultWindowSize. Otherwise the wanted size is the DPI-scaled screen plus the vertical
        /// padding, limited to 90% of the working area rounded down to even numbers.
        /// </summary>
        private void UpdateWindowLayout()
        {
            if (FullScreened)
            {
                return;
            }
            Logger.InfoFormat("Show screen size: {0}", ShowScreenSize.ToString());
            Point center = new Point(this.Left + this.Width / 2, this.Top + this.Height / 2);
            if (ShowScreenSize.Width <= 0 || ShowScreenSize.Height <= 0)
            {
                Size = DefaultWindowSize;
                UpdateWindowLocation(center.X - Size.Width / 2, center.Y - Size.Height / 2, Size.Width, Size.Height);
                return;
            }
            int paddingVertical = this.Padding.Vertical;
            Size scaledScreenSize = DpiHelper.GetScaledSize(ShowScreenSize);
            Size wantedSize = new Size(scaledScreenSize.Width, scaledScreenSize.Height + paddingVertical);
            Size maxSize = Screen.FromHandle(this.Handle).WorkingArea.Size;
            // Example: a 1920x1040 working area gives a 1728x936 limit.
            maxSize.Width = maxSize.Width * 9 / 10 / 2 * 2;
            maxSize.Height = maxSize.Height * 9 / 10 / 2 * 2;
            Size newSize = Size.Empty;
            if (wantedSize.Width <= maxSize.Width && wantedSize.Height <= maxSize.Height)
            {
                newSize = wantedSize;
            }
            else if (wantedSize.Height > maxSize.Height)
            {
                // Too tall: the height is capped and the width follows the aspect ratio of the
                // height minus padding. A 750x1334 screen with padding 32 and a 936 limit gives
                // width 750×904/1334 = 508.
                int height = maxSize.Height;
                int width = (int)((double)showScreenSize.Width * (height - paddingVertical) / showScreenSize.Height);
                newSize = new Size(width, height);
            }
            else if (wantedSize.Width > maxSize.Width)
            {
                // Too wide only: the width is capped and the height follows the aspect ratio, plus
                // the padding.
                int width = maxSize.Width;
                int height = (int)((double)showScreenSize.Height * width / showScreenSize.Width) + paddingVertical;
                newSize = new Size(width, height);
            }
            if (!newSize.IsEmpty)
            {
                Logger.InfoFormat("Window new size: {0}.", newSize.ToString());
                Size = newSize;
                UpdateWindowLocation(center.X - Size.Width / 2, center.Y - Size.Height / 2, Size.Width, Size.Height);
            }
        }

        /// <summary>
        /// Left and top edges never leave the working area. At least half the width stays visible
        /// on the right and a quarter of the height above the bottom. With right edge 1920, w 800
        /// and x 1700, 1700+400 &gt; 1920 moves x to 1520.
        /// </summary>
        private void UpdateWindowLocation(int x, int y, int w, int h)
        {
            Rectangle workingArea = Screen.FromHandle(this.Handle).WorkingArea;
            if (x < workingArea.Left)
            {
                x = workingArea.Left;
            }
            else if (x + w / 2 > workingArea.Right)
            {
                x = workingArea.Right - w / 2;
            }
            if (y < workingArea.Top)
            {
                y = workingArea.Top;
            }
            else if (y + h / 4 > workingArea.Bottom)
            {
                y = workingArea.Bottom - h / 4;
            }
            Location = new Point(x, y);
        }

        /// <summary>
        /// The panel is resized between AirPlayLib's LockSDLEx and UnLockSDLEx calls.
        /// </summary>
        private void SetShowingWindowSize(Size size)
        {
            AirPlayLib.LockSDLEx();
            pnlPicView.Size = size;
            AirPlayLib.UnLockSDLEx();
        }

        /// <summary>
        /// Fits the picture inside pnlContent keeping its aspect ratio and centres it along the
        /// spare axis. A 1334x750 screen in an 800x465 area gives height 750×800/1334 = 449, which
        /// fits, so 800x449 with a top offset of 8. Without a screen size nothing changes.
        /// </summary>
        private void UpdatePicViewLayout()
        {
            pnlContent.SuspendLayout();
            if (ShowScreenSize.Width > 0 && ShowScreenSize.Height > 0)
            {
                Rectangle area = pnlContent.ClientRectangle;
                if (ShowScreenSize.Width > ShowScreenSize.Height)
                {
                    int height = (int)((double)ShowScreenSize.Height * area.Width / ShowScreenSize.Width);
                    if (height <= area.Height)
                    {
                        SetShowingWindowSize(new Size(area.Width, height));
                        pnlPicView.Location = new Point(area.Left, area.Top + (area.Height - pnlPicView.Height) / 2);
                    }
                    else
                    {
                        SetShowingWindowSize(new Size((int)((double)ShowScreenSize.Width * area.Height / ShowScreenSize.Height), area.Height));
                        pnlPicView.Location = new Point(area.Left + (area.Width - pnlPicView.Width) / 2, area.Top);
                    }
                }
                else
                {
                    // Portrait or square: height is fitted first; if that makes it too wide, width
                    // is fitted instead.
                    int width = (int)((double)ShowScreenSize.Width * area.Height / ShowScreenSize.Height);
                    if (width <= area.Width)
                    {
                        SetShowingWindowSize(new Size(width, area.Height));
                        pnlPicView.Location = new Point(area.Left + (area.Width - pnlPicView.Width) / 2, area.Top);
                    }
                    else
                    {
                        SetShowingWindowSize(new Size(area.Width, (int)((double)ShowScreenSize.Height * area.Width / ShowScreenSize.Width)));
                        pnlPicView.Location = new Point(area.Left, area.Top + (area.Height - pnlPicView.Height) / 2);
                    }
                }
            }
            pnlContent.ResumeLayout();
        }

        /// <summary>
        /// Windowed, the browsers fill pnlContent below the toolbar. In full screen they take a
        /// centred half-size rectangle: 1920x1080 gives 960x540 at 480,270.
        /// </summary>
        private void UpdateBrowserBounds()
        {
            Rectangle area = pnlContent.ClientRectangle;
            Rectangle bounds;
            if (!FullScreened)
            {
                bounds = new Rectangle(area.Left, area.Top + mainToolFrom.Height, area.Width, area.Height - mainToolFrom.Height);
            }
            else
            {
                Size size = new Size(area.Width / 2, area.Height / 2);
                Point location = new Point(area.Left + area.Width / 4, area.Top + area.Height / 4);
                bounds = new Rectangle(location, size);
            }
            browserLocal.Bounds = bounds;
            browserMain.Bounds = bounds;
        }

        /// <summary>
        /// The bars are separate forms placed in screen coordinates. A 48 px scaled toolbar covers
        /// the top of pnlContent and a 28 px scaled status bar covers its bottom. Moves and resizes
        /// call this so they keep tracking.
        /// The form has no border, so its client area starts at Location: the screen position is
        /// taken from Location rather than PointToScreen, because Mono raises LocationChanged
        /// before it moves the X window and PointToScreen (which asks the X server) still gives
        /// the old position then.
        /// </summary>
        private void UpdateSubFormsBounds()
        {
            Point origin = this.Location;
            mainToolFrom.Size = new Size(pnlContent.Width, DpiHelper.GetScaledValue(48, ScaleXY.Y));
            mainToolFrom.Location = new Point(origin.X + pnlContent.Left, origin.Y + pnlContent.Top);
            mainStatusForm.Size = new Size(pnlContent.Width, DpiHelper.GetScaledValue(28, ScaleXY.Y));
            mainStatusForm.Location = new Point(origin.X + pnlContent.Left, origin.Y + pnlContent.Bottom - mainStatusForm.Height);
        }

        /// <summary>
        /// Sets the white starting look and the normal and hover menu images.
        /// </summary>
        private void LoadVisualStyles()
        {
            pnlContent.BackColor = Color.White;
            mainMenu.Renderer = new MainToolstripRender();
            mainMenu.Font = Fonts.Font12;
            mainToolFrom.DarkStyle = mainStatusForm.DarkStyle = false;
            tsmiRegister.SetImages(ResMgr.Table.MenuRegisterNormal, ResMgr.Table.MenuRegisterHover);
            tsmiOptions.SetImages(ResMgr.Table.MenuOptionsNormal, ResMgr.Table.MenuOptionsHover);
            tsmiTutorial.SetImages(ResMgr.Table.MenuTutorialNormal, ResMgr.Table.MenuTutorialHover);
            tsmiForum.SetImages(ResMgr.Table.MenuForumNormal, ResMgr.Table.MenuForumHover);
            tsmiCheckUpdate.SetImages(ResMgr.Table.MenuUpdateNormal, ResMgr.Table.MenuUpdateHover);
        }

        /// <summary>
        /// Retranslates every menu and status text, then re-navigates the help browsers; their
        /// DocumentCompleted handlers decide which one is shown. When IsVelreDexVersion is set,
        /// online help is marked invalid and never loaded.
        /// </summary>
        private void OnLanguageChanged()
        {
            this.Text = App.Name;
            tsmiOptions.Text = Zenvitor.CommUtilities.Lang.Get("Options", false, false);
            tsmiHelp.Text = Zenvitor.CommUtilities.Lang.Get("Help", false, false);
            tsmiTechSupport.Text = Zenvitor.CommUtilities.Lang.Get("TechSupport", false, false);
            tsmiFeedback.Text = Zenvitor.CommUtilities.Lang.Get("Feedback", false, false);
            tsmiForum.Text = Zenvitor.CommUtilities.Lang.Get("Forum", false, false);
            tsmiTutorial.Text = Zenvitor.CommUtilities.Lang.Get("Tutorial", false, false);
            tsmiLang.Text = Zenvitor.CommUtilities.Lang.Get("Language", false, false);
            tsmiAbout.Text = Zenvitor.CommUtilities.Lang.Get("About", false, false);
            tsmiRegister.Text = Zenvitor.CommUtilities.Lang.Get("Register", false, false);
            tsmiCheckUpdate.Text = Zenvitor.CommUtilities.Lang.Get("CheckUpdate", false, false);
            if (!RecordHelper.Recording)
            {
                mainStatusForm.SetRecStatus(Zenvitor.CommUtilities.Lang.Get("Ready", false, false));
            }
            UpdateConnectionStatus();
            browserLocal.Navigate(Urls.LocalHelp);
            if (App.IsVelreDexVersion)
            {
                onlineHelpValid = false;
            }
            else
            {
                browserMain.Navigate(Urls.MainHelp);
            }
            UpdateLayout();
        }
    }
}
