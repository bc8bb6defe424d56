/*
 * Shows a modal options dialog that copies settings from AppConfig into checkboxes, a read-only
 * folder box and combo boxes, and writes them back when OK is pressed. ShowForm keeps at most one
 * dialog open through a static field and disposes it once the dialog returns. The constructor
 * builds the controls, applies images, localized texts and DPI-scaled layout. OnLoad then fills
 * each combo through LoadItemsWithFix, which also writes a corrected value into AppConfig when the
 * stored one is not offered. SaveConfigs maps combo indices back onto the same arrays, so each
 * combo's item order must match its data array.
 */
using Zenvitor.CommUtilities;
using Zenvitor.Utils.Record;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer
{
    public class OptionsForm : PopupFrameForm
    {
        /// <summary>
        /// The dialog currently open, or null. It is set before ShowDialog blocks, so a second call
        /// made while the dialog is up finds it and only brings it forward.
        /// </summary>
        static OptionsForm showingInstance;

        /// <summary>
        /// The owner is used only when it is a Form that is visible and not minimized; otherwise
        /// the dialog is centred on the screen. The finally block disposes the instance and clears
        /// the field even if showing throws, so the next call builds a fresh form.
        /// </summary>
        public static void ShowForm(IWin32Window owner)
        {
            if (showingInstance != null)
            {
                showingInstance.BringToFront();
                return;
            }

            OptionsForm frm;
            try
            {
                frm = showingInstance = new OptionsForm();

                frm.Owner = (owner as Form);
                if (frm.Owner == null || !frm.Owner.Visible || frm.Owner.WindowState == FormWindowState.Minimized)
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                }
                else
                {
                    // The dialog copies the owner's TopMost so that it does not open behind a
                    // topmost owner.
                    frm.TopMost = (owner as Form)?.TopMost ?? false;
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog(owner);
                }
            }
            finally
            {
                showingInstance?.Dispose();
                showingInstance = null;
            }
        }
        
        /// <summary>
        /// On XP or older only two inputs are offered; otherwise the recorder's full list is used.
        /// SaveConfigs indexes this same array, so it must stay in step with what LoadConfigs put
        /// into cboAudioInput.
        /// </summary>
        string[] validAudioInputs = SystemOperation.IsXPorOlder() 
                                    ? new[] { "None", "Microphone" } 
                                    : RecordEnv.AudioInputs;

        /// <summary>
        /// Fills the combo and selects the entry whose data text equals curValue, ignoring case;
        /// for example "wmv" selects "WMV". The loop does not stop at a match, so with duplicates
        /// the last match wins. If showingArray is given but its length differs from dataArray, the
        /// combo is left empty and curValue is returned. With no match and fix set, it selects the
        /// default entry if one exists and returns defaultValue even when none does. A null
        /// curValue or array element throws on ToString.
        /// </summary>
        public static T LoadItemsWithFix<T>(
            ref ComboBox cboCtrl, 
            T[] dataArray, 
            T curValue, 
            T defaultValue, 
            string[] showingArray = null,
            bool fix = true)
        {
            cboCtrl.Items.Clear();
            if (showingArray != null && dataArray.Length != showingArray.Length)
            {
                return curValue;
            }

            for (var i = 0; i < dataArray.Length; i++)
            {
                cboCtrl.Items.Add(
                    showingArray != null 
                        ? showingArray[i]
                        : dataArray[i].ToString());
                if (dataArray[i].ToString().ToLower() == curValue.ToString().ToLower())
                {
                    cboCtrl.SelectedIndex = i;
                }
            }
            if (cboCtrl.SelectedIndex != -1)
            {
                return curValue;
            }

            // fix
            if (fix == true)
            {
                for (var i = 0; i < dataArray.Length; i++)
                {
                    if (dataArray[i].ToString().ToLower() == defaultValue.ToString().ToLower())
                    {
                        cboCtrl.SelectedIndex = i;
                        break;
                    }
                }
                return defaultValue;
            }

            return curValue;
        }

        /// <summary>
        /// InitializeComponent must run first so the controls exist. The font is set after it,
        /// replacing the designer font. OnLanguageChanged runs last because its layout pass
        /// measures the final texts and font.
        /// </summary>
        private OptionsForm()
        {
            InitializeComponent();

            this.Font = Fonts.Font12;
            LoadVisualStyles();
            OnLanguageChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Settings are read only after the base load, each time the form is shown.
            LoadConfigs();
        }

        /// <summary>
        /// Each LoadItemsWithFix result is assigned back to AppConfig, so an unknown stored value
        /// is replaced in memory by the default even if the user later cancels; it is written to
        /// disk only by btnOk_Click.
        /// </summary>
        private void LoadConfigs()
        {
            // generals
            chkDefaultFullscreen.Checked = AppConfig.AppFullscreenOnShow;
            chkDefaultTopmost.Checked = AppConfig.AppTopmostOnShow;
            chkConfirmOnClose.Checked = AppConfig.AppExitConfirm;
            chkOpenFolder.Checked = AppConfig.RecOpenFolderOnFinish;

            txtOutputFolder.Text = AppConfig.OutputAutoSaveDir;

            // Display texts paired by position with AirPlayHelper.ViewQualities. If the two
            // lengths differ, the combo stays empty and the stored value is kept.
            string[] viewQualities = new[] {
                "720p 1280*720",
                "1080p 1920*1080",
                "iphone 6/6s/7 720*1280",
                "iPhone 6/6s/7 plus 1080*1920"
            };
            AppConfig.AppViewQuality = LoadItemsWithFix(
                    ref cboViewQuality, 
                    AirPlayHelper.ViewQualities, 
                    AppConfig.AppViewQuality,
                    "720P",
                    viewQualities);

            // Render mode keys are the data and the dictionary values are the texts; key 0 is the
            // fallback.
            AppConfig.AppRenderMode = LoadItemsWithFix(
                    ref cboRenderMode,
                    AirPlayHelper.RenderModes.Keys.ToArray(),
                    AppConfig.AppRenderMode,
                    0,
                    AirPlayHelper.RenderModes.Values.ToArray());

            // recordings
            AppConfig.OutputVideoFileFormat = LoadItemsWithFix<string>(
                ref cboVideoFormat,
                RecordEnv.VideoFileFormats,
                AppConfig.OutputVideoFileFormat,
                "WMV");

            // Localized labels paired by position with RecordEnv.VideoQualities, so their order
            // must match that array.
            var videoQualities = new[]
            {
                Lang.Get("High"),
                Lang.Get("Standard"),
                Lang.Get("Low"),
            };
            AppConfig.RecVideoQuality = LoadItemsWithFix<string>(
                ref cboVideoQuality,
                RecordEnv.VideoQualities,
                AppConfig.RecVideoQuality,
                RecAudio.DefaultOptions.Quality.ToString(),
                videoQualities);

            // The labels chosen here must line up with validAudioInputs: two entries on XP or
            // older, four otherwise.
            if (SystemOperation.IsXPorOlder())
            {
                var showingArray = new[]
                {
                    Lang.Get("None"),
                    Lang.Get("Microphone"),
                };
                AppConfig.RecAudioInput = LoadItemsWithFix<string>(
                    ref cboAudioInput,
                    validAudioInputs,
                    AppConfig.RecAudioInput,
                    "None",
                    showingArray);
            }
            else
            {
                var showingArray = new[]
                {
                    Lang.Get("None"),
                    Lang.Get("SystemSound"),
                    Lang.Get("Microphone"),
                    Lang.Get("SysSoundAndMicrophone"),
                };
                AppConfig.RecAudioInput = LoadItemsWithFix<string>(
                    ref cboAudioInput,
                    RecordEnv.AudioInputs,
                    AppConfig.RecAudioInput,
                    RecAudio.DefaultOptions.Input.ToString(),
                    showingArray);
            }
        }

        /// <summary>
        /// Each combo index is range-checked before use, so an unselected combo (index -1) leaves
        /// that setting unchanged.
        /// </summary>
        private void SaveConfigs()
        {
            AppConfig.AppFullscreenOnShow = chkDefaultFullscreen.Checked;
            AppConfig.AppTopmostOnShow = chkDefaultTopmost.Checked;
            AppConfig.AppExitConfirm = chkConfirmOnClose.Checked;
            AppConfig.RecOpenFolderOnFinish = chkOpenFolder.Checked;

            AppConfig.OutputAutoSaveDir = txtOutputFolder.Text;

            int selIndex = cboVideoFormat.SelectedIndex;
            if (selIndex >= 0 && selIndex < RecordEnv.VideoFileFormats.Length)
            {
                AppConfig.OutputVideoFileFormat = RecordEnv.VideoFileFormats[selIndex];
            }

            selIndex = cboVideoQuality.SelectedIndex;
            if (selIndex >= 0 && selIndex < RecordEnv.VideoQualities.Length)
            {
                AppConfig.RecVideoQuality = RecordEnv.VideoQualities[selIndex];
            }

            selIndex = cboAudioInput.SelectedIndex;
            if (selIndex >= 0 && selIndex < validAudioInputs.Length)
            {
                AppConfig.RecAudioInput = validAudioInputs[selIndex];
            }

            selIndex = cboViewQuality.SelectedIndex;
            if (selIndex >= 0 && selIndex < AirPlayHelper.ViewQualities.Length)
            {
                AppConfig.AppViewQuality = AirPlayHelper.ViewQualities[selIndex];
            }

            // The selected index itself is stored as the render mode, which relies on the keys of
            // RenderModes being the positions of their entries in order.
            if (cboRenderMode.SelectedIndex >= 0)
            {
                AppConfig.AppRenderMode = cboRenderMode.SelectedIndex;
            }
        }

        /// <summary>
        /// SaveConfigs only updates AppConfig in memory; SaveConfig then persists it. Setting
        /// DialogResult closes the modal dialog, which the OK button does not do by itself.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveConfigs();
            AppConfig.SaveConfig();

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Nothing is copied back from the controls, so edits made in the dialog are dropped.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The folder box is read-only and is filled only by the folder dialog, so its caret is
        /// hidden whenever it is clicked.
        /// </summary>
        private void txtOutputFolder_MouseDown(object sender, MouseEventArgs e)
        {
            // hide caret. 
            User32.HideCaret(txtOutputFolder.Handle);            
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtOutputFolder.Text))
            {
                FileDirectoryHelper.OpenDirectory(txtOutputFolder.Text);
            }
        }

        /// <summary>
        /// The browser starts at the current folder only if that folder still exists. An empty
        /// selection leaves the box unchanged.
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            dlg.Description = Lang.Get("SelectFolder");
            dlg.ShowNewFolderButton = true;
            dlg.RootFolder = Environment.SpecialFolder.Desktop;
            if (Directory.Exists(txtOutputFolder.Text))
            {
                dlg.SelectedPath = txtOutputFolder.Text;
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(dlg.SelectedPath))
                {
                    txtOutputFolder.Text = dlg.SelectedPath;
                }
            }
            dlg.Dispose();
        }
                
        private void lnkTempSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void LoadVisualStyles()
        {
            pnlBottom.BackColor = ResMgr.Table.ContentBottomBackColor;
            btnSelectFolder.SetImages(ResMgr.Table.MiddleBtnSelectFolderNormal, ResMgr.Table.MiddleBtnSelectFolderHover, ResMgr.Table.MiddleBtnSelectFolderDown);
            btnOpenFolder.SetImages(ResMgr.Table.MiddleBtnOpenFolderNormal, ResMgr.Table.MiddleBtnOpenFolderHover, ResMgr.Table.MiddleBtnOpenFolderDown);
            // Both image buttons get a 23 by 23 image size, scaled to the current DPI.
            btnSelectFolder.ImageSize = btnOpenFolder.ImageSize = DpiHelper.GetScaledSize(23, 23);
        }

        /// <summary>
        /// Layout is suspended so that all size and position changes are applied in one pass.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();
            lblVideoQuality.Size = lblAudioInput.Size = lblVideoFormat.Size = lblRenderMode.Size = lblViewQuality.Size = DpiHelper.GetScaledSize(154, 24);
            lblOutputDir.Size = DpiHelper.GetScaledSize(356, 24);

            // Centres each combo vertically on its label: label height 24 and preferred height 25
            // give (24 - 25) / 2, which integer division truncates to 0, so the tops line up. A
            // label 36 high with a combo 32 high gives an offset of 2.
            cboViewQuality.Top = lblViewQuality.Top + (lblViewQuality.Height - cboViewQuality.PreferredHeight) / 2;
            cboVideoFormat.Top = lblVideoFormat.Top + (lblVideoFormat.Height - cboVideoFormat.PreferredHeight) / 2;
            cboVideoQuality.Top = lblVideoQuality.Top + (lblVideoQuality.Height - cboVideoQuality.PreferredHeight) / 2;
            cboRenderMode.Top = lblRenderMode.Top + (lblRenderMode.Height - cboRenderMode.PreferredHeight) / 2;
            cboAudioInput.Top = lblAudioInput.Top + (lblAudioInput.Height - cboAudioInput.PreferredHeight) / 2;
            
            // AutoSize is turned off so the text box keeps the scaled height instead of sizing
            // itself to its font.
            txtOutputFolder.AutoSize = false;
            txtOutputFolder.Size = DpiHelper.GetScaledSize(352, 23);
            this.ResumeLayout();
        }

        /// <summary>
        /// Texts are fetched through Lang by key. UpdateLayout is called afterwards so the scaled
        /// sizes are applied once all the texts are in place.
        /// </summary>
        private void OnLanguageChanged()
        {
            this.Text = Lang.Get("Options");
            gpbGeneralSettings.Text = Lang.Get("GeneralSettings");
            gpbRecSettings.Text = Lang.Get("RecordSettings");

            chkDefaultFullscreen.Text = Lang.Get("FullscreenWhenShow");
            chkDefaultTopmost.Text = Lang.Get("TopmostWhenShow");
            chkConfirmOnClose.Text = Lang.Get("ConfirmWhenClose");

            lblViewQuality.Text = Lang.Get("AirplayDisplayQuality");
            lblRenderMode.Text = Lang.Get("RenderMode");

            lblVideoFormat.Text = Lang.Get("VideoFormat");            
            lblVideoQuality.Text = Lang.Get("VideoQuality");
            lblAudioInput.Text = Lang.Get("AudioInput");
            lblOutputDir.Text = Lang.Get("OutputDir");
            chkOpenFolder.Text = Lang.Get("OpenFolderWhenFinish");

            btnSelectFolder.TooltipText = Lang.Get("SelectFolder");
            btnOpenFolder.TooltipText = Lang.Get("OpenFolder");
            btnOk.Text = Lang.Get("OK");
            btnCancel.Text = Lang.Get("Cancel");

            UpdateLayout();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the controls at 96-DPI coordinates with DPI auto-scaling. Cancel has
        /// DialogResult.Cancel and so closes the dialog even without its handler, while OK has none
        /// and closes only through btnOk_Click. The font set here is replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            gpbGeneralSettings = new GroupBox();
            cboViewQuality = new ComboBox();
            lblViewQuality = new Label();
            chkConfirmOnClose = new CheckBox();
            chkDefaultTopmost = new CheckBox();
            chkDefaultFullscreen = new CheckBox();
            gpbRecSettings = new GroupBox();
            lblVideoQuality = new Label();
            cboVideoQuality = new ComboBox();
            chkOpenFolder = new CheckBox();
            btnOpenFolder = new Controls.ImageButton();
            btnSelectFolder = new Controls.ImageButton();
            txtOutputFolder = new TextBox();
            lblOutputDir = new Label();
            cboVideoFormat = new ComboBox();
            lblAudioInput = new Label();
            cboAudioInput = new ComboBox();
            lblVideoFormat = new Label();
            btnCancel = new Controls.ImageButtonEx();
            btnOk = new Controls.ImageButtonEx();
            pnlBottom = new Panel();
            cboRenderMode = new ComboBox();
            lblRenderMode = new Label();
            gpbGeneralSettings.SuspendLayout();
            gpbRecSettings.SuspendLayout();
            pnlBottom.SuspendLayout();
            SuspendLayout();
            // 
            // gpbGeneralSettings
            // 
            gpbGeneralSettings.Controls.Add(cboRenderMode);
            gpbGeneralSettings.Controls.Add(lblRenderMode);
            gpbGeneralSettings.Controls.Add(cboViewQuality);
            gpbGeneralSettings.Controls.Add(lblViewQuality);
            gpbGeneralSettings.Controls.Add(chkConfirmOnClose);
            gpbGeneralSettings.Controls.Add(chkDefaultTopmost);
            gpbGeneralSettings.Controls.Add(chkDefaultFullscreen);
            gpbGeneralSettings.Location = new Point(20, 42);
            gpbGeneralSettings.Name = "gpbGeneralSettings";
            gpbGeneralSettings.Size = new Size(440, 224);
            gpbGeneralSettings.TabIndex = 0;
            gpbGeneralSettings.TabStop = false;
            gpbGeneralSettings.Text = "General settings";
            // 
            // cboViewQuality
            // 
            cboViewQuality.DropDownStyle = ComboBoxStyle.DropDownList;
            cboViewQuality.FormattingEnabled = true;
            cboViewQuality.Location = new Point(180, 141);
            cboViewQuality.Name = "cboViewQuality";
            cboViewQuality.Size = new Size(247, 25);
            cboViewQuality.TabIndex = 23;
            // 
            // lblViewQuality
            // 
            lblViewQuality.Location = new Point(20, 140);
            lblViewQuality.Name = "lblViewQuality";
            lblViewQuality.Size = new Size(154, 24);
            lblViewQuality.TabIndex = 22;
            lblViewQuality.Text = "View Quality";
            lblViewQuality.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkConfirmOnClose
            // 
            chkConfirmOnClose.AutoSize = true;
            chkConfirmOnClose.Location = new Point(20, 104);
            chkConfirmOnClose.Name = "chkConfirmOnClose";
            chkConfirmOnClose.Size = new Size(189, 21);
            chkConfirmOnClose.TabIndex = 2;
            chkConfirmOnClose.Text = "Confirm when close window";
            chkConfirmOnClose.UseVisualStyleBackColor = true;
            // 
            // chkDefaultTopmost
            // 
            chkDefaultTopmost.AutoSize = true;
            chkDefaultTopmost.Location = new Point(20, 67);
            chkDefaultTopmost.Name = "chkDefaultTopmost";
            chkDefaultTopmost.Size = new Size(147, 21);
            chkDefaultTopmost.TabIndex = 1;
            chkDefaultTopmost.Text = "Topmost when show";
            chkDefaultTopmost.UseVisualStyleBackColor = true;
            // 
            // chkDefaultFullscreen
            // 
            chkDefaultFullscreen.AutoSize = true;
            chkDefaultFullscreen.Location = new Point(20, 30);
            chkDefaultFullscreen.Name = "chkDefaultFullscreen";
            chkDefaultFullscreen.Size = new Size(152, 21);
            chkDefaultFullscreen.TabIndex = 0;
            chkDefaultFullscreen.Text = "Fullscreen when show";
            chkDefaultFullscreen.UseVisualStyleBackColor = true;
            // 
            // gpbRecSettings
            // 
            gpbRecSettings.Controls.Add(lblVideoQuality);
            gpbRecSettings.Controls.Add(cboVideoQuality);
            gpbRecSettings.Controls.Add(chkOpenFolder);
            gpbRecSettings.Controls.Add(btnOpenFolder);
            gpbRecSettings.Controls.Add(btnSelectFolder);
            gpbRecSettings.Controls.Add(txtOutputFolder);
            gpbRecSettings.Controls.Add(lblOutputDir);
            gpbRecSettings.Controls.Add(cboVideoFormat);
            gpbRecSettings.Controls.Add(lblAudioInput);
            gpbRecSettings.Controls.Add(cboAudioInput);
            gpbRecSettings.Controls.Add(lblVideoFormat);
            gpbRecSettings.Location = new Point(20, 276);
            gpbRecSettings.Name = "gpbRecSettings";
            gpbRecSettings.Size = new Size(440, 276);
            gpbRecSettings.TabIndex = 2;
            gpbRecSettings.TabStop = false;
            gpbRecSettings.Text = "Recording settings";
            // 
            // lblVideoQuality
            // 
            lblVideoQuality.Location = new Point(20, 68);
            lblVideoQuality.Name = "lblVideoQuality";
            lblVideoQuality.Size = new Size(154, 24);
            lblVideoQuality.TabIndex = 28;
            lblVideoQuality.Text = "Video quality:";
            lblVideoQuality.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cboVideoQuality
            // 
            cboVideoQuality.DropDownStyle = ComboBoxStyle.DropDownList;
            cboVideoQuality.FormattingEnabled = true;
            cboVideoQuality.Location = new Point(180, 65);
            cboVideoQuality.Name = "cboVideoQuality";
            cboVideoQuality.Size = new Size(247, 25);
            cboVideoQuality.TabIndex = 27;
            // 
            // chkOpenFolder
            // 
            chkOpenFolder.AutoSize = true;
            chkOpenFolder.Location = new Point(20, 207);
            chkOpenFolder.Name = "chkOpenFolder";
            chkOpenFolder.Size = new Size(242, 21);
            chkOpenFolder.TabIndex = 26;
            chkOpenFolder.Text = "Open folder when recording finished";
            chkOpenFolder.UseVisualStyleBackColor = true;
            // 
            // btnOpenFolder
            // 
            btnOpenFolder.Cursor = Cursors.Hand;
            btnOpenFolder.ImageSize = new Size(30, 30);
            btnOpenFolder.Location = new Point(404, 171);
            btnOpenFolder.Name = "btnOpenFolder";
            btnOpenFolder.Size = new Size(23, 23);
            btnOpenFolder.TabIndex = 25;
            btnOpenFolder.TooltipText = "";
            btnOpenFolder.Click += btnOpenFolder_Click;
            // 
            // btnSelectFolder
            // 
            btnSelectFolder.Cursor = Cursors.Hand;
            btnSelectFolder.ImageSize = new Size(30, 30);
            btnSelectFolder.Location = new Point(376, 171);
            btnSelectFolder.Name = "btnSelectFolder";
            btnSelectFolder.Size = new Size(23, 23);
            btnSelectFolder.TabIndex = 24;
            btnSelectFolder.TooltipText = "";
            btnSelectFolder.Click += btnSelectFolder_Click;
            // 
            // txtOutputFolder
            // 
            txtOutputFolder.BackColor = SystemColors.Control;
            txtOutputFolder.Font = new Font("Microsoft YaHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtOutputFolder.Location = new Point(20, 171);
            txtOutputFolder.Name = "txtOutputFolder";
            txtOutputFolder.ReadOnly = true;
            txtOutputFolder.Size = new Size(352, 23);
            txtOutputFolder.TabIndex = 23;
            txtOutputFolder.MouseDown += txtOutputFolder_MouseDown;
            // 
            // lblOutputDir
            // 
            lblOutputDir.Location = new Point(20, 142);
            lblOutputDir.Name = "lblOutputDir";
            lblOutputDir.Size = new Size(356, 24);
            lblOutputDir.TabIndex = 22;
            lblOutputDir.Text = "Default output directory:";
            lblOutputDir.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cboVideoFormat
            // 
            cboVideoFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cboVideoFormat.FormattingEnabled = true;
            cboVideoFormat.Location = new Point(180, 26);
            cboVideoFormat.Name = "cboVideoFormat";
            cboVideoFormat.Size = new Size(247, 25);
            cboVideoFormat.TabIndex = 21;
            // 
            // lblAudioInput
            // 
            lblAudioInput.Location = new Point(20, 106);
            lblAudioInput.Name = "lblAudioInput";
            lblAudioInput.Size = new Size(154, 24);
            lblAudioInput.TabIndex = 20;
            lblAudioInput.Text = "Audio input:";
            lblAudioInput.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cboAudioInput
            // 
            cboAudioInput.DropDownStyle = ComboBoxStyle.DropDownList;
            cboAudioInput.FormattingEnabled = true;
            cboAudioInput.Location = new Point(180, 104);
            cboAudioInput.Name = "cboAudioInput";
            cboAudioInput.Size = new Size(247, 25);
            cboAudioInput.TabIndex = 19;
            // 
            // lblVideoFormat
            // 
            lblVideoFormat.Location = new Point(20, 30);
            lblVideoFormat.Name = "lblVideoFormat";
            lblVideoFormat.Size = new Size(154, 24);
            lblVideoFormat.TabIndex = 18;
            lblVideoFormat.Text = "Video format:";
            lblVideoFormat.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            btnCancel.AutoSize = true;
            btnCancel.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.LightGray;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.ForeColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumForeColorTheme.Dark;
            btnCancel.Icon = null;
            btnCancel.Location = new Point(380, 6);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(80, 28);
            btnCancel.TabIndex = 9;
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOk
            // 
            btnOk.AutoSize = true;
            btnOk.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.Black;
            btnOk.Icon = null;
            btnOk.Location = new Point(290, 6);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(80, 28);
            btnOk.TabIndex = 8;
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(btnOk);
            pnlBottom.Controls.Add(btnCancel);
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Location = new Point(0, 570);
            pnlBottom.Name = "pnlBottom";
            pnlBottom.Size = new Size(480, 48);
            pnlBottom.TabIndex = 10;
            // 
            // cboRenderMode
            // 
            cboRenderMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRenderMode.FormattingEnabled = true;
            cboRenderMode.Location = new Point(180, 179);
            cboRenderMode.Name = "cboRenderMode";
            cboRenderMode.Size = new Size(247, 25);
            cboRenderMode.TabIndex = 25;
            // 
            // lblRenderMode
            // 
            lblRenderMode.Location = new Point(20, 178);
            lblRenderMode.Name = "lblRenderMode";
            lblRenderMode.Size = new Size(154, 24);
            lblRenderMode.TabIndex = 24;
            lblRenderMode.Text = "Render mode";
            lblRenderMode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // OptionsForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(480, 618);
            Controls.Add(pnlBottom);
            Controls.Add(gpbRecSettings);
            Controls.Add(gpbGeneralSettings);
            Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            Margin = new Padding(9);
            MaximumSize = new Size(3240, 2070);
            Name = "OptionsForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "OptionsForm2";
            gpbGeneralSettings.ResumeLayout(false);
            gpbGeneralSettings.PerformLayout();
            gpbRecSettings.ResumeLayout(false);
            gpbRecSettings.PerformLayout();
            pnlBottom.ResumeLayout(false);
            pnlBottom.PerformLayout();
            ResumeLayout(false);
        }

        private IContainer components;
        private GroupBox gpbGeneralSettings;
        private CheckBox chkDefaultTopmost;
        private CheckBox chkDefaultFullscreen;
        private GroupBox gpbRecSettings;
        private ComboBox cboVideoFormat;
        private Label lblAudioInput;
        private ComboBox cboAudioInput;
        private Label lblVideoFormat;
        private Controls.ImageButton btnOpenFolder;
        private Controls.ImageButton btnSelectFolder;
        private TextBox txtOutputFolder;
        private Label lblOutputDir;
        private CheckBox chkOpenFolder;
        private Controls.ImageButtonEx btnCancel;
        private Controls.ImageButtonEx btnOk;
        private CheckBox chkConfirmOnClose;
        private Label lblVideoQuality;
        private ComboBox cboVideoQuality;
        private Panel pnlBottom;
        private ComboBox cboViewQuality;
        private Label lblViewQuality;
        private ComboBox cboRenderMode;
        private Label lblRenderMode;
    }
}
