/*
 * Shows a modal trial-expired dialog that lists benefits and offers purchase, registration or
 * cancel. WarnExpired is the entry point: it returns true at once for a registered copy, otherwise
 * shows the dialog and returns true only when a nested RegisterForm ends with OK. The constructor
 * builds the controls, sets the flag that lets OnSizeChanged stretch the separator, then applies
 * fonts, images and localized text, and finally sizes the labels for the current DPI.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.AirPlayer.Properties;
using Zenvitor.CommUtilities;

#endregion

namespace Zenvitor.AirPlayer
{
    public class TrialExpiredForm : PopupFrameForm
    {
        #region Private Members

        /// <summary>
        /// Stays false until InitializeComponent has run, so size changes raised before then skip
        /// the separator resize.
        /// </summary>
        private bool componentInitialize;

        /// <summary>
        /// Returns false when the user cancels or closes the dialog without completing
        /// registration.
        /// </summary>
        public static bool WarnExpired(Form callerForm)
        {
            if (RegisterMgr.IsRegistered)
                return true;

            var result = DialogResult.Cancel;
            using (var form = new TrialExpiredForm())
            {
                form.Owner = callerForm;
                // With no owner, the dialog centers on the screen instead of on the parent.
                form.StartPosition = form.Owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                result = form.ShowDialog();
            }

            return result == DialogResult.OK;
        }

        private TrialExpiredForm()
        {
            InitializeComponent();
            componentInitialize = true;
            LoadVisualStyles();
            OnLanguageChanged();
        }

        #endregion

        #region Protected Method

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (componentInitialize)
            {
                // Keeps equal margins on both sides: a client width of 682 with Left 13 gives a
                // width of 682 - 26 = 656.
                lblSeperator.Width = ClientSize.Width - lblSeperator.Left * 2;
                lblSeperator.Height = 1;
            }
        }

        #endregion

        #region Events

        private void btnPurchase_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.Purchase);
        }

        private void btnPurchase2_Click(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.Purchase);
        }

        /// <summary>
        /// TopMost is turned off so the register dialog can appear above this one.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            var topMosted = TopMost;
            TopMost = false;

            using (var form = new RegisterForm())
            {
                // The captured original value is restored when the register dialog closes,
                // whatever its result.
                form.FormClosed += (s, args) => { TopMost = topMosted; };

                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Setting DialogResult closes this modal dialog, so WarnExpired then returns
                    // true.
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// The designer also gives btnCancel a DialogResult of Cancel, so closing does not depend
        /// on this handler alone.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Utilities Methods

        private void LoadVisualStyles()
        {
            Font = Zenvitor.CommUtilities.Fonts.Font12;

            lblExpired.Font = Zenvitor.CommUtilities.Fonts.Font24Bold;

            lblBenefitTitle.Font = Zenvitor.CommUtilities.Fonts.Font16Bold;
            
            picIcon.Image = ResMgr.Table.TrialReminderIcon;
            picTick1.Image = picTick2.Image = picTick3.Image = picTick4.Image = picTick5.Image = ResMgr.Table.Tick;

            ForeColor = ResMgr.Table.ContentForeColor;
        }

        /// <summary>
        /// The sizes are the designer sizes in 96-DPI units, scaled by DpiHelper. SuspendLayout and
        /// ResumeLayout batch the changes into a single layout pass.
        /// </summary>
        private void UpdateLayout()
        {
            SuspendLayout();
            lblExpired.Size = DpiHelper.GetScaledSize(456, 48);

            lblBenefitTitle.Size = DpiHelper.GetScaledSize(620, 30);

            lblBenefit1.Size = lblBenefit2.Size = lblBenefit3.Size = lblBenefit4.Size = lblBenefit5.Size = DpiHelper.GetScaledSize(596, 24);
            ResumeLayout ();
        }

        private void OnLanguageChanged()
        {
            Text = Lang.Get("TrialVersionReminder");
            lblExpired.Text = Lang.Get("TrialExpired");

            lblBenefitTitle.Text = Lang.Get("Benefits");
            lblBenefit1.Text = Lang.Get("Benefits1");
            lblBenefit2.Text = Lang.Get("Benefits2");
            lblBenefit3.Text = Lang.Get("Benefits3");
            lblBenefit4.Text = Lang.Get("Benefits4");
            lblBenefit5.Text = Lang.Get("Benefits5");

            btnRegister.Text = Lang.Get("Register");
            // Both purchase buttons open the same URL and share one caption.
            btnPurchase2.Text = btnPurchase.Text = Lang.Get("OrderNow");
            btnCancel.Text = Lang.Get("Cancel");

            // Runs after the texts are set, so the labels are resized once their localized text is
            // in place.
            UpdateLayout();
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter trigger Register, and CancelButton makes Esc close the dialog
        /// with a Cancel result. AutoScaleMode.Dpi scales the layout from 96 DPI.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSeperator = new System.Windows.Forms.Label();
            this.lblBenefitTitle = new System.Windows.Forms.Label();
            this.lblBenefit1 = new System.Windows.Forms.Label();
            this.lblBenefit2 = new System.Windows.Forms.Label();
            this.lblBenefit3 = new System.Windows.Forms.Label();
            this.lblBenefit4 = new System.Windows.Forms.Label();
            this.lblBenefit5 = new System.Windows.Forms.Label();
            this.btnRegister = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
            this.btnPurchase = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
            this.btnCancel = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
            this.picTick1 = new System.Windows.Forms.PictureBox();
            this.picTick2 = new System.Windows.Forms.PictureBox();
            this.picTick3 = new System.Windows.Forms.PictureBox();
            this.picTick4 = new System.Windows.Forms.PictureBox();
            this.picTick5 = new System.Windows.Forms.PictureBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.btnPurchase2 = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblExpired = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picTick1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick5)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSeperator
            // 
            this.lblSeperator.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.lblSeperator.Location = new System.Drawing.Point(13, 162);
            this.lblSeperator.Name = "lblSeperator";
            this.lblSeperator.Size = new System.Drawing.Size(650, 1);
            this.lblSeperator.TabIndex = 2;
            // 
            // lblBenefitTitle
            // 
            this.lblBenefitTitle.ForeColor = System.Drawing.Color.Black;
            this.lblBenefitTitle.Location = new System.Drawing.Point(28, 175);
            this.lblBenefitTitle.Name = "lblBenefitTitle";
            this.lblBenefitTitle.Size = new System.Drawing.Size(620, 30);
            this.lblBenefitTitle.TabIndex = 3;
            this.lblBenefitTitle.Text = "Benefits";
            // 
            // lblBenefit1
            // 
            this.lblBenefit1.Location = new System.Drawing.Point(52, 216);
            this.lblBenefit1.Name = "lblBenefit1";
            this.lblBenefit1.Size = new System.Drawing.Size(596, 24);
            this.lblBenefit1.TabIndex = 4;
            this.lblBenefit1.Text = "tip";
            // 
            // lblBenefit2
            // 
            this.lblBenefit2.Location = new System.Drawing.Point(52, 246);
            this.lblBenefit2.Name = "lblBenefit2";
            this.lblBenefit2.Size = new System.Drawing.Size(596, 24);
            this.lblBenefit2.TabIndex = 5;
            this.lblBenefit2.Text = "tip";
            // 
            // lblBenefit3
            // 
            this.lblBenefit3.Location = new System.Drawing.Point(52, 275);
            this.lblBenefit3.Name = "lblBenefit3";
            this.lblBenefit3.Size = new System.Drawing.Size(596, 24);
            this.lblBenefit3.TabIndex = 6;
            this.lblBenefit3.Text = "tip";
            // 
            // lblBenefit4
            // 
            this.lblBenefit4.Location = new System.Drawing.Point(52, 306);
            this.lblBenefit4.Name = "lblBenefit4";
            this.lblBenefit4.Size = new System.Drawing.Size(596, 24);
            this.lblBenefit4.TabIndex = 7;
            this.lblBenefit4.Text = "tip";
            // 
            // lblBenefit5
            // 
            this.lblBenefit5.Location = new System.Drawing.Point(52, 336);
            this.lblBenefit5.Name = "lblBenefit5";
            this.lblBenefit5.Size = new System.Drawing.Size(596, 24);
            this.lblBenefit5.TabIndex = 8;
            this.lblBenefit5.Text = "tip";
            // 
            // btnRegister
            // 
            this.btnRegister.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.Black;
            this.btnRegister.Icon = null;
            this.btnRegister.Location = new System.Drawing.Point(451, 0);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(100, 28);
            this.btnRegister.TabIndex = 0;
            this.btnRegister.Text = "Register";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnPurchase
            // 
            this.btnPurchase.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.Green;
            this.btnPurchase.Icon = null;
            this.btnPurchase.Location = new System.Drawing.Point(563, 0);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(100, 28);
            this.btnPurchase.TabIndex = 10;
            this.btnPurchase.Text = "Purchase";
            this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.LightGray;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumForeColorTheme.Dark;
            this.btnCancel.Icon = null;
            this.btnCancel.Location = new System.Drawing.Point(339, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // picTick1
            // 
            this.picTick1.Location = new System.Drawing.Point(38, 220);
            this.picTick1.Name = "picTick1";
            this.picTick1.Size = new System.Drawing.Size(12, 12);
            this.picTick1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTick1.TabIndex = 12;
            this.picTick1.TabStop = false;
            // 
            // picTick2
            // 
            this.picTick2.Location = new System.Drawing.Point(38, 250);
            this.picTick2.Name = "picTick2";
            this.picTick2.Size = new System.Drawing.Size(12, 12);
            this.picTick2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTick2.TabIndex = 13;
            this.picTick2.TabStop = false;
            // 
            // picTick3
            // 
            this.picTick3.Location = new System.Drawing.Point(38, 280);
            this.picTick3.Name = "picTick3";
            this.picTick3.Size = new System.Drawing.Size(12, 12);
            this.picTick3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTick3.TabIndex = 14;
            this.picTick3.TabStop = false;
            // 
            // picTick4
            // 
            this.picTick4.Location = new System.Drawing.Point(38, 310);
            this.picTick4.Name = "picTick4";
            this.picTick4.Size = new System.Drawing.Size(12, 12);
            this.picTick4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTick4.TabIndex = 15;
            this.picTick4.TabStop = false;
            // 
            // picTick5
            // 
            this.picTick5.Location = new System.Drawing.Point(38, 340);
            this.picTick5.Name = "picTick5";
            this.picTick5.Size = new System.Drawing.Size(12, 12);
            this.picTick5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTick5.TabIndex = 16;
            this.picTick5.TabStop = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnPurchase);
            this.pnlBottom.Controls.Add(this.btnRegister);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 426);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(682, 76);
            this.pnlBottom.TabIndex = 17;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.btnPurchase2);
            this.pnlContent.Controls.Add(this.picIcon);
            this.pnlContent.Controls.Add(this.lblExpired);
            this.pnlContent.Controls.Add(this.picTick5);
            this.pnlContent.Controls.Add(this.picTick4);
            this.pnlContent.Controls.Add(this.picTick3);
            this.pnlContent.Controls.Add(this.picTick2);
            this.pnlContent.Controls.Add(this.picTick1);
            this.pnlContent.Controls.Add(this.lblBenefit5);
            this.pnlContent.Controls.Add(this.lblBenefit4);
            this.pnlContent.Controls.Add(this.lblBenefit3);
            this.pnlContent.Controls.Add(this.lblBenefit2);
            this.pnlContent.Controls.Add(this.lblBenefit1);
            this.pnlContent.Controls.Add(this.lblBenefitTitle);
            this.pnlContent.Controls.Add(this.lblSeperator);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 36);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(682, 390);
            this.pnlContent.TabIndex = 18;
            // 
            // btnPurchase2
            // 
            this.btnPurchase2.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.Green;
            this.btnPurchase2.Icon = null;
            this.btnPurchase2.Location = new System.Drawing.Point(198, 86);
            this.btnPurchase2.Name = "btnPurchase2";
            this.btnPurchase2.Size = new System.Drawing.Size(128, 36);
            this.btnPurchase2.TabIndex = 23;
            this.btnPurchase2.Text = "Purchase";
            this.btnPurchase2.Click += new System.EventHandler(this.btnPurchase2_Click);
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(52, 32);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(100, 90);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picIcon.TabIndex = 22;
            this.picIcon.TabStop = false;
            // 
            // lblExpired
            // 
            this.lblExpired.ForeColor = System.Drawing.Color.FromArgb(255, 107, 0);
            this.lblExpired.Location = new System.Drawing.Point(198, 32);
            this.lblExpired.Name = "lblExpired";
            this.lblExpired.Size = new System.Drawing.Size(456, 48);
            this.lblExpired.TabIndex = 17;
            this.lblExpired.Text = "Trial expired";
            this.lblExpired.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TrialExpiredForm
            // 
            this.AcceptButton = this.btnRegister;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(682, 502);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.pnlBottom);
            this.Margin = new System.Windows.Forms.Padding(9);
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.Name = "TrialExpiredForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TrialExpiredForm";
            ((System.ComponentModel.ISupportInitialize)(this.picTick1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTick5)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Created in InitializeComponent and used only after it has run.
        /// </summary>
        private System.Windows.Forms.Label lblSeperator;
        private System.Windows.Forms.Label lblBenefitTitle;
        private System.Windows.Forms.Label lblBenefit1;
        private System.Windows.Forms.Label lblBenefit2;
        private System.Windows.Forms.Label lblBenefit3;
        private System.Windows.Forms.Label lblBenefit4;
        private System.Windows.Forms.Label lblBenefit5;
        private Zenvitor.AirPlayer.Controls.ImageButtonEx btnRegister;
        private Zenvitor.AirPlayer.Controls.ImageButtonEx btnPurchase;
        private Zenvitor.AirPlayer.Controls.ImageButtonEx btnCancel;
        private System.Windows.Forms.PictureBox picTick1;
        private System.Windows.Forms.PictureBox picTick2;
        private System.Windows.Forms.PictureBox picTick3;
        private System.Windows.Forms.PictureBox picTick4;
        private System.Windows.Forms.PictureBox picTick5;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Label lblExpired;
        private System.Windows.Forms.PictureBox picIcon;
        private Zenvitor.AirPlayer.Controls.ImageButtonEx btnPurchase2;

        #endregion
    }
}
