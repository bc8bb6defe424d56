/*
 * Runs the license registration dialog. It collects an email address and a license code, or only a
 * code when RegisterMgr.OnlyLicenseCode is set, and passes them to RegisterMgr.Register. On
 * success it shows RegisterSuccessForm and closes. The registering flag switches the form between
 * entry mode and a registered view that shows the registered email beside an award picture. OnLoad
 * applies the localized texts, then the mode, then the registered-for text. Layout uses DPI-scaled
 * sizes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using Zenvitor.AirPlayer.Controls;
using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer
{
    public class RegisterForm : PopupFrameForm
    {
        #region 字段
        /// <summary>
        /// Set while ShowForm's dialog is open and cleared afterwards, so a second ShowForm call
        /// brings the open dialog forward instead of stacking another modal copy.
        /// </summary>
        private static RegisterForm showingInstance;

        private System.ComponentModel.IContainer components;
        private Label lblSeperator;
        private PictureBox picIcon;
        private Label lblTip;
        private Label lblNote;
        private ImageButtonEx btnCancel;
        private ImageButtonEx btnPurchase;
        private ImageButtonEx btnRegister;
        private Panel pnlBottom;
        private Panel pnlContent;
        private TextBox txtEmail;
        private TextBox txtCode;
        private Label lblCode;
        private Label lblEmail;
        private LinkLabel lnkChangeCode;
        private PictureBox picAward;
        private Label lblUnderline2;
        private Label lblUnderline1;
        private Label lblRegisteredFor;

        /// <summary>
        /// True shows the entry fields and buttons; false shows the registered view. The
        /// constructor derives it from RegisterMgr.IsRegistered, and the change-code link sets it
        /// back to true.
        /// </summary>
        private bool registering = true;
        #endregion
        #region 方法
        public static void ShowForm(Form owner)
        {
            if (showingInstance != null)
            {
                showingInstance.BringToFront();
                return;
            }

            try
            {
                using (RegisterForm frmRegister = new RegisterForm())
                {
                    showingInstance = frmRegister;

                    frmRegister.Owner = owner;
                    // A null, hidden or minimized owner gives no visible window to center on, so
                    // the dialog centers on the screen instead.
                    if (frmRegister.Owner == null || !frmRegister.Owner.Visible || frmRegister.Owner.WindowState == FormWindowState.Minimized)
                        frmRegister.StartPosition = FormStartPosition.CenterScreen;
                    else
                        frmRegister.StartPosition = FormStartPosition.CenterParent;

                    frmRegister.ShowDialog(owner);
                }
            }
            finally
            {
                // Runs even if ShowDialog throws, so later calls never try to bring a disposed
                // form to the front.
                showingInstance = null;
            }
        }

        public RegisterForm()
        {
            InitializeComponent();
            LoadVisualStyles();
            // A height of 0 leaves the height open, so the auto-sized label wraps once it reaches
            // the scaled 500-pixel width.
            lblRegisteredFor.MaximumSize = DpiHelper.GetScaledSize(500, 0);
            // 412 in code-only mode and 502 otherwise; the 90-pixel difference is the hidden email
            // row.
            Height = DpiHelper.GetScaledValue(RegisterMgr.OnlyLicenseCode ? 412 : 502, ScaleXY.Y);
            // The Register button stays disabled until every required field is non-empty. In
            // code-only mode no email handler is attached and the code handler treats the email as
            // satisfied, so typing "A" as the code enables the button.
            if (!RegisterMgr.OnlyLicenseCode) txtEmail.TextChanged += (e, g) => { btnRegister.Enabled = !string.IsNullOrEmpty(txtEmail.Text) && !string.IsNullOrEmpty(txtCode.Text); };
            txtCode.TextChanged += (e, g) => { btnRegister.Enabled = (RegisterMgr.OnlyLicenseCode || !string.IsNullOrEmpty(txtEmail.Text)) && !string.IsNullOrEmpty(txtCode.Text); };

            registering = !RegisterMgr.IsRegistered;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();

            UpdateRegisteringStatus();
            UpdateRegisterInfo();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (txtEmail.Visible)
                txtEmail.Focus();
            else if (txtCode.Visible)
                txtCode.Focus();

            // Subscribed after the first focus call, so when the change-code link shows the fields
            // again, focus goes to the email box, or to the code box if the email box is hidden.
            txtEmail.VisibleChanged += (s, args) => { if (txtEmail.Visible) txtEmail.Focus(); };
            txtCode.VisibleChanged += (s, args) => { if (txtCode.Visible && !txtEmail.Visible) txtCode.Focus(); };
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            string email = "";
            if (!RegisterMgr.OnlyLicenseCode)
            {
                email = txtEmail.Text.Trim();
                if (string.IsNullOrEmpty(email) || !email.Contains("@") || !email.Contains("."))
                {
                    MessageBoxForm.Show(Lang.Get("InvalidEmail").Replace("[#NewLine#]", "\n"), Lang.Get("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            string code = txtCode.Text.Trim();
            if (string.IsNullOrEmpty(code))
            {
                MessageBoxForm.Show(Lang.Get("InvalidLicense"), Lang.Get("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A rejected code gets the same message as an empty one.
            if (!RegisterMgr.Register(email, code))
            {
                MessageBoxForm.Show(Lang.Get("InvalidLicense"), Lang.Get("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            using (RegisterSuccessForm frmRegisterSuccess = new RegisterSuccessForm())
            {
                frmRegisterSuccess.ShowDialog();
            }
            // Setting DialogResult closes the modal dialog, but only after the success dialog has
            // been dismissed.
            DialogResult = DialogResult.OK;
        }

        private void btnPurchase_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.Purchase);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void lnkChangeCode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            registering = true;
            UpdateRegisteringStatus();
        }
        #endregion
        #region 事件处理方法
        private void UpdateRegisteringStatus()
        {
            lblTip.Text = registering ? Lang.Get("RegisterTips") : Lang.Get("ThankYou");

            // The email row shows only in entry mode and only when an email is required.
            lblNote.Visible = lblEmail.Visible = txtEmail.Visible = lblUnderline1.Visible = registering && !RegisterMgr.OnlyLicenseCode;
            lblCode.Visible = txtCode.Visible = lblUnderline2.Visible = registering;
            // In code-only mode the code row moves up to the scaled positions 172, 200 and 224,
            // filling the gap left by the hidden email row.
            if (RegisterMgr.OnlyLicenseCode)
            {
                lblCode.Top = DpiHelper.GetScaledValue(172, ScaleXY.Y);
                txtCode.Top = DpiHelper.GetScaledValue(200, ScaleXY.Y);
                lblUnderline2.Top = DpiHelper.GetScaledValue(224, ScaleXY.Y);
            }

            lnkChangeCode.Visible = !registering;
            lblRegisteredFor.Visible = picAward.Visible = !registering;

            btnRegister.Visible = btnPurchase.Visible = registering;

            // In the registered view the cancel button acts as the OK button and is restyled to
            // match.
            if (registering)
            {
                btnCancel.Text = Lang.Get("Cancel");
                btnCancel.BackColorTheme = ImageButtonEx.EnumBackColorTheme.LightGray;
                btnCancel.ForeColorTheme = ImageButtonEx.EnumForeColorTheme.Dark;
            }
            else
            {
                btnCancel.Text = Lang.Get("OK");
                btnCancel.BackColorTheme = ImageButtonEx.EnumBackColorTheme.Black;
                btnCancel.ForeColorTheme = ImageButtonEx.EnumForeColorTheme.Light;
            }
        }

        private void UpdateRegisterInfo()
        {
            // Replaces the placeholder token in the localized text with the email RegisterMgr
            // supplies, and leaves the text empty when not registered.
            lblRegisteredFor.Text = !RegisterMgr.IsRegistered ? "" : Lang.Get("RegistredFor").Replace("[#email@email.com#]", RegisterMgr.GetRegisteredEmailShowOnUI());
        }
        #endregion

        #region 初始化界面
        private void LoadVisualStyles()
        {
            lblTip.Font = Fonts.Font16;
            lblNote.Font = Fonts.Font14Bold;
            lblRegisteredFor.Font = Fonts.Font16;

            picIcon.Image = ResMgr.Table.RegisterIcon;
            picAward.Image = ResMgr.Table.RegisterAward;
        }

        private void UpdateLayout()
        {
            lblTip.Size = DpiHelper.GetScaledSize(436, 98);
            // Centers the link vertically on the cancel button.
            lnkChangeCode.Top = btnCancel.Top + (btnCancel.Height - lnkChangeCode.Height) / 2;

            // Spans the client width minus equal margins on both sides, so a Left of 40 and a
            // width of 682 give 602. The underlines copy this size.
            lblSeperator.Size = new Size(ClientSize.Width - lblSeperator.Left * 2, 1);
            lblUnderline1.Size = lblUnderline2.Size = lblSeperator.Size;

            // The center point lies midway across the content panel and midway between the
            // separator's bottom and the panel's bottom. The picture and label are centered as one
            // group: with a 73-pixel picture, an 8-pixel gap and a 200-pixel label, the width is
            // 281 and the picture starts 140 pixels left of center.
            Point centerPoint = new Point(pnlContent.ClientRectangle.Left + pnlContent.ClientRectangle.Width / 2, lblSeperator.Bottom + (pnlContent.ClientSize.Height - lblSeperator.Bottom) / 2);
            int gap = DpiHelper.GetScaledValue(8, ScaleXY.X);
            int width = picAward.Width + lblRegisteredFor.PreferredWidth + gap;
            picAward.Left = centerPoint.X - width / 2;
            lblRegisteredFor.Left = picAward.Right + gap;
            picAward.Top = centerPoint.Y - picAward.Height / 2;
            lblRegisteredFor.Top = centerPoint.Y - lblRegisteredFor.PreferredHeight / 2;
        }


        #endregion

        #region 本地化
        private void OnLanguageChanged()
        {
            this.Text = Lang.Get("Register");
            lblTip.Text = registering ? Lang.Get("RegisterTips") : Lang.Get("ThankYou");
            lblNote.Text = Lang.Get("RegisterNote");
            lblEmail.Text = Lang.Get("EmailAddress");
            lblCode.Text = Lang.Get("LicenseCode");
            btnRegister.Text = Lang.Get("Register");
            btnPurchase.Text = Lang.Get("OrderNow");
            lnkChangeCode.Text = Lang.Get("ChangeLicense");

            btnCancel.Text = registering ? Lang.Get("Cancel") : Lang.Get("OK");

            UpdateRegisterInfo();
            // Must run after UpdateRegisterInfo, because the centering reads
            // lblRegisteredFor.PreferredWidth, which depends on the text just set.
            UpdateLayout();
        }

        #endregion

        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Coordinates are given at 96 DPI and scaled by AutoScaleMode.Dpi. btnRegister starts
        /// disabled until the TextChanged handlers enable it, and AcceptButton and CancelButton map
        /// Enter and Esc to Register and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSeperator = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnCancel = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
            this.btnPurchase = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
            this.btnRegister = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lnkChangeCode = new System.Windows.Forms.LinkLabel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.lblRegisteredFor = new System.Windows.Forms.Label();
            this.lblUnderline2 = new System.Windows.Forms.Label();
            this.lblUnderline1 = new System.Windows.Forms.Label();
            this.picAward = new System.Windows.Forms.PictureBox();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAward)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSeperator
            // 
            this.lblSeperator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(211)))), ((int)(((byte)(219)))));
            this.lblSeperator.Location = new System.Drawing.Point(40, 145);
            this.lblSeperator.Name = "lblSeperator";
            this.lblSeperator.Size = new System.Drawing.Size(602, 1);
            this.lblSeperator.TabIndex = 5;
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(40, 18);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(101, 101);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picIcon.TabIndex = 4;
            this.picIcon.TabStop = false;
            // 
            // lblTip
            // 
            this.lblTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(184)))), ((int)(((byte)(37)))));
            this.lblTip.Location = new System.Drawing.Point(164, 18);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(484, 101);
            this.lblTip.TabIndex = 3;
            this.lblTip.Text = "Tips";
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.ForeColor = System.Drawing.Color.Black;
            this.lblNote.Location = new System.Drawing.Point(40, 176);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(40, 17);
            this.lblNote.TabIndex = 6;
            this.lblNote.Text = "Note:";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.LightGray;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumForeColorTheme.Dark;
            this.btnCancel.Icon = null;
            this.btnCancel.Location = new System.Drawing.Point(542, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPurchase
            // 
            this.btnPurchase.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.Green;
            this.btnPurchase.Icon = null;
            this.btnPurchase.Location = new System.Drawing.Point(430, 0);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(100, 28);
            this.btnPurchase.TabIndex = 3;
            this.btnPurchase.Text = "Order now";
            this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
            // 
            // btnRegister
            // 
            this.btnRegister.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.Black;
            this.btnRegister.Enabled = false;
            this.btnRegister.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.btnRegister.Icon = null;
            this.btnRegister.Location = new System.Drawing.Point(318, 0);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(100, 28);
            this.btnRegister.TabIndex = 2;
            this.btnRegister.Text = "Register";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lnkChangeCode);
            this.pnlBottom.Controls.Add(this.btnRegister);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnPurchase);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 426);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(682, 76);
            this.pnlBottom.TabIndex = 9;
            // 
            // lnkChangeCode
            // 
            this.lnkChangeCode.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(153)))), ((int)(((byte)(219)))));
            this.lnkChangeCode.AutoSize = true;
            this.lnkChangeCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(153)))), ((int)(((byte)(219)))));
            this.lnkChangeCode.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkChangeCode.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(153)))), ((int)(((byte)(219)))));
            this.lnkChangeCode.Location = new System.Drawing.Point(16, 11);
            this.lnkChangeCode.Name = "lnkChangeCode";
            this.lnkChangeCode.Size = new System.Drawing.Size(134, 17);
            this.lnkChangeCode.TabIndex = 5;
            this.lnkChangeCode.TabStop = true;
            this.lnkChangeCode.Text = "Change register code";
            this.lnkChangeCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkChangeCode.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(153)))), ((int)(((byte)(219)))));
            this.lnkChangeCode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkChangeCode_LinkClicked);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.lblRegisteredFor);
            this.pnlContent.Controls.Add(this.lblUnderline2);
            this.pnlContent.Controls.Add(this.lblUnderline1);
            this.pnlContent.Controls.Add(this.picAward);
            this.pnlContent.Controls.Add(this.txtCode);
            this.pnlContent.Controls.Add(this.txtEmail);
            this.pnlContent.Controls.Add(this.lblCode);
            this.pnlContent.Controls.Add(this.lblNote);
            this.pnlContent.Controls.Add(this.lblSeperator);
            this.pnlContent.Controls.Add(this.picIcon);
            this.pnlContent.Controls.Add(this.lblTip);
            this.pnlContent.Controls.Add(this.lblEmail);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 36);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(682, 390);
            this.pnlContent.TabIndex = 10;
            // 
            // lblRegisteredFor
            // 
            this.lblRegisteredFor.AutoSize = true;
            this.lblRegisteredFor.Location = new System.Drawing.Point(506, 164);
            this.lblRegisteredFor.Name = "lblRegisteredFor";
            this.lblRegisteredFor.Size = new System.Drawing.Size(98, 17);
            this.lblRegisteredFor.TabIndex = 17;
            this.lblRegisteredFor.Text = "Rgistered for ...";
            // 
            // lblUnderline2
            // 
            this.lblUnderline2.BackColor = System.Drawing.Color.Black;
            this.lblUnderline2.Location = new System.Drawing.Point(40, 351);
            this.lblUnderline2.Name = "lblUnderline2";
            this.lblUnderline2.Size = new System.Drawing.Size(602, 1);
            this.lblUnderline2.TabIndex = 16;
            // 
            // lblUnderline1
            // 
            this.lblUnderline1.BackColor = System.Drawing.Color.Black;
            this.lblUnderline1.Location = new System.Drawing.Point(40, 272);
            this.lblUnderline1.Name = "lblUnderline1";
            this.lblUnderline1.Size = new System.Drawing.Size(602, 1);
            this.lblUnderline1.TabIndex = 15;
            // 
            // picAward
            // 
            this.picAward.Location = new System.Drawing.Point(418, 149);
            this.picAward.Name = "picAward";
            this.picAward.Size = new System.Drawing.Size(73, 90);
            this.picAward.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAward.TabIndex = 14;
            this.picAward.TabStop = false;
            // 
            // txtCode
            // 
            this.txtCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCode.Location = new System.Drawing.Point(40, 327);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(602, 16);
            this.txtCode.TabIndex = 10;
            // 
            // txtEmail
            // 
            this.txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEmail.Location = new System.Drawing.Point(40, 249);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(602, 16);
            this.txtEmail.TabIndex = 9;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.lblCode.Location = new System.Drawing.Point(40, 300);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(92, 17);
            this.lblCode.TabIndex = 12;
            this.lblCode.Text = "Register code:";
            this.lblCode.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.lblEmail.Location = new System.Drawing.Point(40, 217);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(93, 17);
            this.lblEmail.TabIndex = 11;
            this.lblEmail.Text = "Email address:";
            this.lblEmail.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // RegisterForm
            // 
            this.AcceptButton = this.btnRegister;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(682, 502);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlBottom);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.Margin = new System.Windows.Forms.Padding(9);
            this.MaximumSize = new System.Drawing.Size(3240, 2076);
            this.Name = "RegisterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RegisterForm";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAward)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
