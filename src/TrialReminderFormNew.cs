/*
 * Shows a modal trial reminder to unregistered users, listing limits and benefits and offering
 * register, purchase and evaluate buttons. WarnTrial skips the dialog for registered users;
 * otherwise it builds the private form, shows it modally and reports whether it closed with OK.
 * The constructor builds the designer controls, applies fonts and images, then fills localized
 * text, and that text step ends with UpdateLayout so rows and buttons are placed against the final
 * label sizes. The register button is the only shown handler that can set DialogResult to OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer
{
	public class TrialReminderFormNew : PopupFrameForm
	{
		/// <summary>
		/// Static, so one orange brush serves every instance of the form.
		/// </summary>
		private static readonly Brush headerBrush = new SolidBrush(Color.FromArgb(255, 107, 0));

		private IContainer components = null;
		private Label lblSeperator;
		private Label lblLimitsTitle;
		private Label lblBenefit1;
		private Label lblBenefit2;
		private Label lblBenefit3;
		private Label lblBenefit4;
		private Controls.ImageButtonEx btnRegister;
		private Controls.ImageButtonEx btnPurchase;
		private Controls.ImageButtonEx btnEvaluate;
		private PictureBox picTick1;
		private PictureBox picTick2;
		private PictureBox picTick3;
		private PictureBox picTick4;
		private Panel pnlBottom;
		private Panel pnlContent;
		private Label lblLimitations2;
		private Label lblLimitations1;
		private Label lblBenefitTitle;
		private PictureBox picIcon;
		private PictureBox picInvalid2;
		private PictureBox picInvalid1;
		/// <summary>
		/// Returns true only when already registered or when the dialog closed with OK after
		/// registration succeeded.
		/// </summary>
		public static bool WarnTrial(Form callerForm)
		{
			if (RegisterMgr.IsRegistered)
			{
				return true;
			}
			DialogResult result = DialogResult.Cancel;
			using (TrialReminderFormNew trialForm = new TrialReminderFormNew())
			{
				trialForm.Owner = callerForm;
				if (trialForm.Owner != null && trialForm.Owner.Visible
					&& trialForm.Owner.WindowState != FormWindowState.Minimized)
				{
					//Fix bug: if trial form show on the title bar
					trialForm.StartPosition = FormStartPosition.CenterParent;
				}
				else
				{
					// A hidden or minimized caller has no visible area to center on, so the screen
					// center is used instead.
					trialForm.StartPosition = FormStartPosition.CenterScreen;
				}
				result = trialForm.ShowDialog();
			}
			return (result == DialogResult.OK);
		}

		public override Brush WinTitleBrush
		{
			get { return headerBrush; }
		}

		protected override Image HeaderLogoImage
		{
			get { return ResMgr.Table.PopupHeaderIcon; }
		}
		
		/// <summary>
		/// Private, so the form is only created through WarnTrial.
		/// </summary>
		private TrialReminderFormNew()
		{
			this.InitializeComponent();

			this.LoadVisualStyles();

			// Caps the limits title at a scaled 460 pixels wide with no height limit, so long
			// translated text wraps before UpdateLayout stacks the rows below it.
			this.lblLimitsTitle.MaximumSize = DpiHelper.GetScaledSize(460, 0);

			this.ShowHeaderIcon = true;
			this.ShowTitle = true;

			// Only runtime instances fill localized text and run the layout pass.
			if (!this.DesignMode)
			{
				this.OnLanguageChanged();
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Keeps the separator one pixel high and as wide as the client area minus its left
			// margin on both sides; a client width of 682 with Left 13 gives 656.
			this.SizeChanged += (s, args) =>
			{
				this.lblSeperator.Width = this.ClientSize.Width - this.lblSeperator.Left * 2;
				this.lblSeperator.Height = 1;
			};
		}

		private void btnPurchase_Click(object sender, EventArgs e)
		{
			FileManager.OpenUrl(Urls.Purchase);
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			// TopMost is dropped and the form hidden so the registration UI can appear above it;
			// only the RegisterForm path restores TopMost, when that form closes.
			var topMosted = this.TopMost;
			this.TopMost = false;
			this.Hide();

			if (Account.UseAccount)
			{
				Account.Display(0);
			}
			else
			{
				var regForm = new RegisterForm();
				regForm.FormClosed += (s, args) =>
				{
					this.TopMost = topMosted;
				};
				regForm.ShowDialog(this.Owner);
			}

			// Setting DialogResult closes this modal dialog, with OK only if registration has now
			// succeeded.
			if (RegisterMgr.IsRegistered)
			{
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// The designer also sets this button's DialogResult and makes it the CancelButton, so
		/// Escape closes the dialog the same way.
		/// </summary>
		private void btnEvaluate_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		private void LoadVisualStyles()
		{
			this.Font = Fonts.Font12;
			this.lblLimitsTitle.Font = this.lblBenefitTitle.Font = Fonts.Font16Bold;
			this.picIcon.Image = ResMgr.Table.TrialReminderIcon;
			this.picInvalid1.Image = this.picInvalid2.Image = ResMgr.Table.Invalid;
			this.picTick1.Image = this.picTick2.Image = this.picTick3.Image = this.picTick4.Image = ResMgr.Table.Tick;
			this.ForeColor = ResMgr.Table.ContentForeColor;
		}

		private void UpdateLayout()
		{
			this.SuspendLayout();

			// Each icon sits 20 scaled pixels below the previous one and its label is centered on
			// it; a 12-pixel tick with a 15-pixel label gives label Top = icon Top + (12 - 15) / 2
			// = icon Top - 1.
			var paddingY = DpiHelper.GetScaledValue(20, ScaleXY.Y);
			 
			//Limits
			this.picInvalid1.Top = this.lblLimitsTitle.Bottom + paddingY;
			this.picInvalid2.Top = this.picInvalid1.Bottom + paddingY;
			this.lblLimitations1.Top = this.picInvalid1.Top + (this.picInvalid1.Height - this.lblLimitations1.Height) / 2;
			this.lblLimitations2.Top = this.picInvalid2.Top + (this.picInvalid2.Height - this.lblLimitations2.Height) / 2;

			//Benefits
			this.picTick1.Top = this.lblBenefitTitle.Bottom + paddingY;
			this.picTick2.Top = this.picTick1.Bottom + paddingY;
			this.picTick3.Top = this.picTick2.Bottom + paddingY;
			this.picTick4.Top = this.picTick3.Bottom + paddingY;
			this.lblBenefit1.Top = this.picTick1.Top + (this.picTick1.Height - this.lblBenefit1.Height) / 2;
			this.lblBenefit2.Top = this.picTick2.Top + (this.picTick2.Height - this.lblBenefit2.Height) / 2;
			this.lblBenefit3.Top = this.picTick3.Top + (this.picTick3.Height - this.lblBenefit3.Height) / 2;
			this.lblBenefit4.Top = this.picTick4.Top + (this.picTick4.Height - this.lblBenefit4.Height) / 2;

			// Buttons first size to their text, then any narrower than a scaled 100 pixels is
			// widened to that minimum.
			this.btnRegister.UpdateWidth();
			this.btnEvaluate.UpdateWidth();
			this.btnPurchase.UpdateWidth();

			var minBtnWidth = DpiHelper.GetScaledValue(100, ScaleXY.X);
			foreach (var ctrl in new Control[] { this.btnRegister, this.btnEvaluate, this.btnPurchase })
			{
				if (ctrl.Width < minBtnWidth)
				{
					ctrl.Width = minBtnWidth;
				}
			}

			// The icon's left edge serves as the side margin for the buttons.
			int padding2 = picIcon.Left;
			// In the SaaS CN build purchase is hidden, evaluate goes left and register right;
			// logged-in users get evaluate left and purchase right; otherwise register sits left
			// and evaluate sits one paddingY gap left of purchase.
			if (App.IsSaasCN)
			{
				this.btnPurchase.Visible = false;
				this.btnEvaluate.Left = padding2;
				this.btnRegister.Left = Width - padding2 - this.btnRegister.Width;
			}
			else if (Account.IsLogged)
			{
				this.btnEvaluate.Left = padding2;
				this.btnPurchase.Left = Width - padding2 - this.btnPurchase.Width;
			}
			else
			{
				this.btnRegister.Left = padding2;
				this.btnPurchase.Left = Width - padding2 - this.btnPurchase.Width;
				this.btnEvaluate.Left = this.btnPurchase.Left - paddingY - this.btnEvaluate.Width;
			}

			this.ResumeLayout();
		}

		private void OnLanguageChanged()
		{
			// Logged-in users see expired-license and renew wording, others see not-registered and
			// order wording.
			var logged = Account.IsLogged;
			this.Text = logged ? Lang.Get("LicenseExpired", false, false) : Lang.Get("SoftNotRegistered", false, false);
			this.lblLimitsTitle.Text = Lang.Get("EvaluateWithLimits", false, false);
			this.lblLimitations1.Text = Lang.Get("Limits1", false, false);
			this.lblLimitations2.Text = Lang.Get("Limits2", false, false);
			this.lblBenefitTitle.Text = logged ? Lang.Get("RenewBenefits", false, false) : Lang.Get("RegisterBenefits", false, false);
			this.lblBenefit1.Text = Lang.Get("SaasBenefits1", false, false);
			this.lblBenefit2.Text = Lang.Get("SaasBenefits2", false, false);
			this.lblBenefit3.Text = Lang.Get("SaasBenefits3", false, false);
			this.lblBenefit4.Text = Lang.Get("SaasBenefits4", false, false);
			this.btnRegister.Text = Lang.Get("RegisterLogin", false, false);
			this.btnPurchase.Text = logged ? Lang.Get("Renew", false, false) : Lang.Get("OrderNow", false, false);
			this.btnEvaluate.Text = Lang.Get("Evaluate", false, false);
			// Runs last because row and button placement depends on the label and button sizes set
			// by the new text.
			this.UpdateLayout();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// UpdateLayout and the size-change handler later recompute row tops, button positions and
		/// the separator size, so for those the values here only matter as starting sizes.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblSeperator = new System.Windows.Forms.Label();
			this.lblBenefitTitle = new System.Windows.Forms.Label();
			this.lblBenefit1 = new System.Windows.Forms.Label();
			this.lblBenefit2 = new System.Windows.Forms.Label();
			this.lblBenefit3 = new System.Windows.Forms.Label();
			this.lblBenefit4 = new System.Windows.Forms.Label();
			this.btnRegister = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
			this.btnPurchase = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
			this.btnEvaluate = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
			this.picTick1 = new System.Windows.Forms.PictureBox();
			this.picTick2 = new System.Windows.Forms.PictureBox();
			this.picTick3 = new System.Windows.Forms.PictureBox();
			this.picTick4 = new System.Windows.Forms.PictureBox();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pnlContent = new System.Windows.Forms.Panel();
			this.picInvalid2 = new System.Windows.Forms.PictureBox();
			this.picInvalid1 = new System.Windows.Forms.PictureBox();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblLimitations2 = new System.Windows.Forms.Label();
			this.lblLimitations1 = new System.Windows.Forms.Label();
			this.lblLimitsTitle = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picTick1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick4)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this.pnlContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picInvalid2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picInvalid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// lblSeperator
			// 
			this.lblSeperator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			this.lblSeperator.Location = new System.Drawing.Point(13, 162);
			this.lblSeperator.Name = "lblSeperator";
			this.lblSeperator.Size = new System.Drawing.Size(650, 1);
			this.lblSeperator.TabIndex = 2;
			// 
			// lblBenefitTitle
			// 
			this.lblBenefitTitle.AutoSize = true;
			this.lblBenefitTitle.ForeColor = System.Drawing.Color.Black;
			this.lblBenefitTitle.Location = new System.Drawing.Point(49, 185);
			this.lblBenefitTitle.Name = "lblBenefitTitle";
			this.lblBenefitTitle.Size = new System.Drawing.Size(52, 15);
			this.lblBenefitTitle.TabIndex = 3;
			this.lblBenefitTitle.Text = "Benefits";
			// 
			// lblBenefit1
			// 
			this.lblBenefit1.AutoSize = true;
			this.lblBenefit1.Location = new System.Drawing.Point(73, 216);
			this.lblBenefit1.Name = "lblBenefit1";
			this.lblBenefit1.Size = new System.Drawing.Size(20, 15);
			this.lblBenefit1.TabIndex = 4;
			this.lblBenefit1.Text = "tip";
			// 
			// lblBenefit2
			// 
			this.lblBenefit2.AutoSize = true;
			this.lblBenefit2.Location = new System.Drawing.Point(73, 252);
			this.lblBenefit2.Name = "lblBenefit2";
			this.lblBenefit2.Size = new System.Drawing.Size(20, 15);
			this.lblBenefit2.TabIndex = 5;
			this.lblBenefit2.Text = "tip";
			// 
			// lblBenefit3
			// 
			this.lblBenefit3.AutoSize = true;
			this.lblBenefit3.Location = new System.Drawing.Point(73, 285);
			this.lblBenefit3.Name = "lblBenefit3";
			this.lblBenefit3.Size = new System.Drawing.Size(20, 15);
			this.lblBenefit3.TabIndex = 6;
			this.lblBenefit3.Text = "tip";
			// 
			// lblBenefit4
			// 
			this.lblBenefit4.AutoSize = true;
			this.lblBenefit4.Location = new System.Drawing.Point(73, 318);
			this.lblBenefit4.Name = "lblBenefit4";
			this.lblBenefit4.Size = new System.Drawing.Size(20, 15);
			this.lblBenefit4.TabIndex = 7;
			this.lblBenefit4.Text = "tip";
			// 
			// btnRegister
			// 
			this.btnRegister.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.Black;
			this.btnRegister.Icon = null;
			this.btnRegister.Location = new System.Drawing.Point(52, 0);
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
			this.btnPurchase.Location = new System.Drawing.Point(451, 0);
			this.btnPurchase.Name = "btnPurchase";
			this.btnPurchase.Size = new System.Drawing.Size(100, 28);
			this.btnPurchase.TabIndex = 10;
			this.btnPurchase.Text = "Purchase";
			this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
			// 
			// btnEvaluate
			// 
			this.btnEvaluate.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.LightGray;
			this.btnEvaluate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnEvaluate.ForeColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumForeColorTheme.Dark;
			this.btnEvaluate.Icon = null;
			this.btnEvaluate.Location = new System.Drawing.Point(563, 0);
			this.btnEvaluate.Name = "btnEvaluate";
			this.btnEvaluate.Size = new System.Drawing.Size(100, 28);
			this.btnEvaluate.TabIndex = 11;
			this.btnEvaluate.Text = "Cancel";
			this.btnEvaluate.Click += new System.EventHandler(this.btnEvaluate_Click);
			// 
			// picTick1
			// 
			this.picTick1.Location = new System.Drawing.Point(59, 220);
			this.picTick1.Name = "picTick1";
			this.picTick1.Size = new System.Drawing.Size(12, 12);
			this.picTick1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picTick1.TabIndex = 12;
			this.picTick1.TabStop = false;
			// 
			// picTick2
			// 
			this.picTick2.Location = new System.Drawing.Point(59, 256);
			this.picTick2.Name = "picTick2";
			this.picTick2.Size = new System.Drawing.Size(12, 12);
			this.picTick2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picTick2.TabIndex = 13;
			this.picTick2.TabStop = false;
			// 
			// picTick3
			// 
			this.picTick3.Location = new System.Drawing.Point(59, 290);
			this.picTick3.Name = "picTick3";
			this.picTick3.Size = new System.Drawing.Size(12, 12);
			this.picTick3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picTick3.TabIndex = 14;
			this.picTick3.TabStop = false;
			// 
			// picTick4
			// 
			this.picTick4.Location = new System.Drawing.Point(59, 322);
			this.picTick4.Name = "picTick4";
			this.picTick4.Size = new System.Drawing.Size(12, 12);
			this.picTick4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picTick4.TabIndex = 15;
			this.picTick4.TabStop = false;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnEvaluate);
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
			this.pnlContent.Controls.Add(this.picInvalid2);
			this.pnlContent.Controls.Add(this.picInvalid1);
			this.pnlContent.Controls.Add(this.picIcon);
			this.pnlContent.Controls.Add(this.lblLimitations2);
			this.pnlContent.Controls.Add(this.lblLimitations1);
			this.pnlContent.Controls.Add(this.lblLimitsTitle);
			this.pnlContent.Controls.Add(this.picTick4);
			this.pnlContent.Controls.Add(this.picTick3);
			this.pnlContent.Controls.Add(this.picTick2);
			this.pnlContent.Controls.Add(this.picTick1);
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
			// picInvalid2
			// 
			this.picInvalid2.Location = new System.Drawing.Point(202, 108);
			this.picInvalid2.Name = "picInvalid2";
			this.picInvalid2.Size = new System.Drawing.Size(11, 11);
			this.picInvalid2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picInvalid2.TabIndex = 24;
			this.picInvalid2.TabStop = false;
			// 
			// picInvalid1
			// 
			this.picInvalid1.Location = new System.Drawing.Point(202, 80);
			this.picInvalid1.Name = "picInvalid1";
			this.picInvalid1.Size = new System.Drawing.Size(11, 11);
			this.picInvalid1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picInvalid1.TabIndex = 23;
			this.picInvalid1.TabStop = false;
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
			// lblLimitations2
			// 
			this.lblLimitations2.AutoSize = true;
			this.lblLimitations2.Location = new System.Drawing.Point(220, 104);
			this.lblLimitations2.Name = "lblLimitations2";
			this.lblLimitations2.Size = new System.Drawing.Size(71, 15);
			this.lblLimitations2.TabIndex = 19;
			this.lblLimitations2.Text = "water mark ";
			// 
			// lblLimitations1
			// 
			this.lblLimitations1.AutoSize = true;
			this.lblLimitations1.Location = new System.Drawing.Point(220, 76);
			this.lblLimitations1.Name = "lblLimitations1";
			this.lblLimitations1.Size = new System.Drawing.Size(20, 15);
			this.lblLimitations1.TabIndex = 18;
			this.lblLimitations1.Text = "tip";
			// 
			// lblLimitsTitle
			// 
			this.lblLimitsTitle.AutoSize = true;
			this.lblLimitsTitle.BackColor = System.Drawing.Color.White;
			this.lblLimitsTitle.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.lblLimitsTitle.ForeColor = System.Drawing.Color.Black;
			this.lblLimitsTitle.Location = new System.Drawing.Point(198, 32);
			this.lblLimitsTitle.Name = "lblLimitsTitle";
			this.lblLimitsTitle.Size = new System.Drawing.Size(41, 15);
			this.lblLimitsTitle.TabIndex = 17;
			this.lblLimitsTitle.Text = "Limits";
			// 
			// TrialReminderFormNew
			// 
			this.AcceptButton = this.btnRegister;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnEvaluate;
			this.ClientSize = new System.Drawing.Size(682, 502);
			this.Controls.Add(this.pnlContent);
			this.Controls.Add(this.pnlBottom);
			this.Margin = new System.Windows.Forms.Padding(9);
			this.MaximumSize = new System.Drawing.Size(0, 0);
			this.Name = "TrialReminderFormNew";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "TrialReminderFormNew";
			((System.ComponentModel.ISupportInitialize)(this.picTick1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick4)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this.pnlContent.ResumeLayout(false);
			this.pnlContent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picInvalid2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picInvalid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
