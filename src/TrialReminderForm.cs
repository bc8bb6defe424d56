/*
 * Shows a modal reminder to unregistered users that lists trial limits and the benefits of
 * registering, then reports whether the caller may go on. WarnTrial skips the dialog when already
 * registered; otherwise the dialog's DialogResult decides, and only OK counts as permission.
 * Setting the result to OK happens on a successful registration or, unless evaluation is disabled,
 * when the Evaluate button is clicked. The constructor builds the controls, applies styles, then
 * fills the localized texts, the days-left title and the scaled sizes. When the dialog is first
 * shown it can start a five-second countdown that keeps Evaluate disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.CommUtilities;
using Zenvitor.AirPlayer.Controls;

namespace Zenvitor.AirPlayer
{
	public class TrialReminderForm : PopupFrameForm
	{
		public static bool WarnTrial(Form callerForm, bool countDown = false, bool disableEvalute = false)
		{
			// Registered users get true at once, and no form is created.
			if (RegisterMgr.IsRegistered)
			{
				return true;
			}

			DialogResult ret = DialogResult.Cancel;
			using (TrialReminderForm warnTrialForm = new TrialReminderForm())
			{
				warnTrialForm.Owner = callerForm;
				// Centering on the parent only makes sense when an owner was passed; with a null
				// caller the form centers on the screen.
				warnTrialForm.StartPosition = warnTrialForm.Owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
				warnTrialForm.CountDown = countDown;
				warnTrialForm.DisableEvalute = disableEvalute;
				ret = warnTrialForm.ShowDialog();
			}

			return ret == DialogResult.OK;
		}

		public bool CountDown { get; set; }
		public int HighlightLimitationIndex { get; set; }
		public bool DisableEvalute { get; set; }

		private TrialReminderForm()
		{
			InitializeComponent();

			// Set only after InitializeComponent, so size changes raised while the designer code
			// sets ClientSize leave the separator at its designer size.
			this.componentInitialize = true;

			this.HighlightLimitationIndex = 0;
			
			LoadVisualStyles();
			OnLanguageChanged();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			
			if (componentInitialize)
			{
				// Gives the separator equal margins on both sides, e.g. client width 682 and Left
				// 13 give a width of 656.
				lblSeperator.Width = ClientSize.Width - lblSeperator.Left * 2;
				lblSeperator.Height = 1;
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (StartPosition == FormStartPosition.CenterParent && Owner != null)
			{
				// Fix bug: form don't open at center of main form
				this.Location = new Point(Owner.Left + (Owner.Width - this.Width) / 2, Owner.Top + (Owner.Height - this.Height) / 2);
			}

			if (CountDown)
			{
				btnEvaluate.Enabled = false;
				// With the timer interval of 1000 ms, five ticks pass before Evaluate is enabled,
				// about five seconds.
				evaluateCountdownTime = 5;
				btnEvaluate.Text = evaluateCountdownTime.ToString();
				countDownTimer.Start();
			}
		}

		private void btnPurchase_Click(object sender, EventArgs e)
		{
			FileManager.OpenUrl(Urls.Purchase);
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			// TopMost is turned off while the register dialog is open and restored from the saved
			// value when that dialog closes.
			bool topMosted = this.TopMost;
			this.TopMost = false;
			using (var registerForm = new RegisterForm())
			{
				registerForm.FormClosed += (_, __) =>
					{
						this.TopMost = topMosted;
					};
				if (registerForm.ShowDialog() == DialogResult.OK)
				{
					// Setting DialogResult closes this modal form with OK, so WarnTrial returns
					// true.
					this.DialogResult = DialogResult.OK;
				}
			}
		}

		private void btnEvaluate_Click(object sender, EventArgs e)
		{
			// When evaluation is disabled the button only dismisses, and WarnTrial returns false.
			this.DialogResult = this.DisableEvalute ? DialogResult.Cancel : DialogResult.OK;
		}

		private void countDownTimer_Tick(object sender, EventArgs e)
		{
			// Each tick shows the remaining seconds; at zero the button is enabled, the timer
			// stops and the caption switches to Cancel or Evaluate.
			evaluateCountdownTime--;
			if (evaluateCountdownTime > 0)
			{
				btnEvaluate.Text = evaluateCountdownTime.ToString();
			}
			else
			{
				btnEvaluate.Enabled = true;
				countDownTimer.Stop();
				btnEvaluate.Text = this.DisableEvalute ? Lang.Get("Cancel") : Lang.Get("Evaluate");
			}
		}

		private void ShowTrialDaysLeft()
		{
			int daysLeft = RegisterMgr.TrialDaysLeft;
			// Zero or a negative count is shown as expired instead of a number.
			if (daysLeft <= 0)
			{
				lblLimitationsTitle.Text = Lang.Get("TrialExpired");
			}
			else
			{
				string pattern = "[#Days#]";
				string template = Lang.Get("TrialDaysLeft");
				int index = template.IndexOf(pattern);
				// If the localized template lacks the placeholder, the title keeps its earlier
				// text.
				if (index != -1)
				{
					string number = daysLeft.ToString();
					// Example: template "Only [#Days#] days left" with 7 days gives "Only 7 days
					// left"; the prefix is unchanged, so the number starts at the same index.
					string text = template.Substring(0, index) + number + template.Substring(index + pattern.Length);
					this.lblLimitationsTitle.Text = text;

					// Selects just the inserted digits so only they turn red and large.
					lblLimitationsTitle.Select(index, number.Length);
					lblLimitationsTitle.SelectionColor = Color.Red;
					lblLimitationsTitle.SelectionFont = Fonts.Font32;

					// Text wider than the label wraps, so three preferred line heights are given
					// instead of two.
					if (lblLimitationsTitle.PreferredSize.Width > lblLimitationsTitle.Width)
					{
						lblLimitationsTitle.Height = lblLimitationsTitle.PreferredSize.Height * 3;
					}
					else
					{
						lblLimitationsTitle.Height = lblLimitationsTitle.PreferredSize.Height * 2;
					}
				}
			}
		}

		private void LoadVisualStyles()
		{
			this.Font = Fonts.Font12;

			lblLimitationsTitle.Font = lblBenefitTitle.Font = Fonts.Font16Bold;

			picIcon.Image = ResMgr.Table.TrialReminderIcon;
			picInvalid1.Image = picInvalid2.Image = ResMgr.Table.Invalid;
			picTick1.Image = picTick2.Image = picTick3.Image = picTick4.Image = picTick5.Image = ResMgr.Table.Tick;

			this.ForeColor = ResMgr.Table.ContentForeColor;
		}

		private void UpdateLayout()
		{
			// Sizes pass through DpiHelper so the fixed design values scale with the display DPI.
			this.SuspendLayout();

			lblLimitationsTitle.Size = DpiHelper.GetScaledSize(456, 60);

			lblLimitations1.Size = lblLimitations2.Size = DpiHelper.GetScaledSize(428, 24);

			lblBenefitTitle.Size = DpiHelper.GetScaledSize(620, 30);

			lblBenefit1.Size = lblBenefit2.Size = lblBenefit3.Size = lblBenefit4.Size = lblBenefit5.Size = DpiHelper.GetScaledSize(596, 24);

			this.ResumeLayout();
		}

		private void OnLanguageChanged()
		{
			this.Text = Lang.Get("TrialVersionReminder");

			lblLimitations1.Text = Lang.Get("Limits1");
			lblLimitations2.Text = Lang.Get("Limits2");

			lblBenefitTitle.Text = Lang.Get("Benefits");
			lblBenefit1.Text = Lang.Get("Benefits1");
			lblBenefit2.Text = Lang.Get("Benefits2");
			lblBenefit3.Text = Lang.Get("Benefits3");
			lblBenefit4.Text = Lang.Get("Benefits4");
			lblBenefit5.Text = Lang.Get("Benefits5");

			btnRegister.Text = Lang.Get("Register");
			btnPurchase.Text = Lang.Get("OrderNow");
			btnEvaluate.Text = Lang.Get("Evaluate");

			// Runs after the other texts are set, and UpdateLayout comes last, after all texts are
			// in place.
			ShowTrialDaysLeft();

			UpdateLayout();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			// The components container owns countDownTimer, so disposing it releases the timer
			// too.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblSeperator = new System.Windows.Forms.Label();
			this.lblBenefitTitle = new System.Windows.Forms.Label();
			this.lblBenefit1 = new System.Windows.Forms.Label();
			this.lblBenefit2 = new System.Windows.Forms.Label();
			this.lblBenefit3 = new System.Windows.Forms.Label();
			this.lblBenefit4 = new System.Windows.Forms.Label();
			this.lblBenefit5 = new System.Windows.Forms.Label();
			this.btnRegister = new ImageButtonEx();
			this.btnPurchase = new ImageButtonEx();
			this.btnEvaluate = new ImageButtonEx();
			this.picTick1 = new System.Windows.Forms.PictureBox();
			this.picTick2 = new System.Windows.Forms.PictureBox();
			this.picTick3 = new System.Windows.Forms.PictureBox();
			this.picTick4 = new System.Windows.Forms.PictureBox();
			this.picTick5 = new System.Windows.Forms.PictureBox();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pnlContent = new System.Windows.Forms.Panel();
			this.picInvalid2 = new System.Windows.Forms.PictureBox();
			this.picInvalid1 = new System.Windows.Forms.PictureBox();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblLimitations2 = new System.Windows.Forms.Label();
			this.lblLimitations1 = new System.Windows.Forms.Label();
			this.lblLimitationsTitle = new RtfLabel();
			this.countDownTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picTick1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick5)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this.pnlContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picInvalid2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picInvalid1)).BeginInit();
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
			this.btnRegister.Location = new System.Drawing.Point(339, 0);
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
			this.btnEvaluate.ForeColorTheme = ImageButtonEx.EnumForeColorTheme.Dark;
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
			this.pnlContent.Controls.Add(this.lblLimitationsTitle);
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
			this.lblLimitations2.Location = new System.Drawing.Point(220, 104);
			this.lblLimitations2.Name = "lblLimitations2";
			this.lblLimitations2.Size = new System.Drawing.Size(428, 24);
			this.lblLimitations2.TabIndex = 19;
			this.lblLimitations2.Text = "water mark ";
			// 
			// lblLimitations1
			// 
			this.lblLimitations1.Location = new System.Drawing.Point(220, 76);
			this.lblLimitations1.Name = "lblLimitations1";
			this.lblLimitations1.Size = new System.Drawing.Size(428, 24);
			this.lblLimitations1.TabIndex = 18;
			this.lblLimitations1.Text = "tip";
			// 
			// lblLimitationsTitle
			// 
			this.lblLimitationsTitle.BackColor = System.Drawing.Color.White;
			this.lblLimitationsTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblLimitationsTitle.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.lblLimitationsTitle.ForeColor = System.Drawing.Color.Black;
			this.lblLimitationsTitle.Location = new System.Drawing.Point(198, 12);
			this.lblLimitationsTitle.Name = "lblLimitationsTitle";
			this.lblLimitationsTitle.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.lblLimitationsTitle.Size = new System.Drawing.Size(456, 52);
			this.lblLimitationsTitle.TabIndex = 17;
			this.lblLimitationsTitle.Text = "Limits";
			// 
			// countDownTimer
			// 
			this.countDownTimer.Interval = 1000;
			this.countDownTimer.Tick += new System.EventHandler(this.countDownTimer_Tick);
			// 
			// TrialReminderForm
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
			this.Name = "TrialReminderForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "TrialReminderForm";
			((System.ComponentModel.ISupportInitialize)(this.picTick1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick5)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this.pnlContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picInvalid2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picInvalid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Guards OnSizeChanged until construction has finished.
		/// </summary>
		private bool componentInitialize;
		/// <summary>
		/// Seconds left before Evaluate is enabled; set in OnShown and decremented by each timer
		/// tick.
		/// </summary>
		private int evaluateCountdownTime;
		private IContainer components;
		private Label lblSeperator;
		private RtfLabel lblLimitationsTitle;
		private Label lblBenefit1;
		private Label lblBenefit2;
		private Label lblBenefit3;
		private Label lblBenefit4;
		private Label lblBenefit5;
		private ImageButtonEx btnRegister;
		private ImageButtonEx btnPurchase;
		private ImageButtonEx btnEvaluate;
		private PictureBox picTick1;
		private PictureBox picTick2;
		private PictureBox picTick3;
		private PictureBox picTick4;
		private PictureBox picTick5;
		private Panel pnlBottom;
		private Panel pnlContent;
		private Label lblLimitations2;
		private Label lblLimitations1;
		private Label lblBenefitTitle;
		private PictureBox picIcon;
		private PictureBox picInvalid2;
		private PictureBox picInvalid1;
		private Timer countDownTimer;
	}
}
