/*
 * Shows a topmost "thank you" popup with the registered email, a list of five benefits each marked
 * by a tick image, and an OK button that closes it. The constructor builds the controls and then
 * sets the flag that lets OnSizeChanged resize the separator. It then applies fonts and images,
 * and finally localized text. The text step ends in UpdateLayout, which re-applies DPI-scaled
 * label sizes and vertically centers each tick beside its benefit label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer
{
	/// <summary>
	/// Successfully hint popup dialog
	/// </summary>
	public class RegisterSuccessForm : PopupFrameForm
	{
		#region Constructor

		public RegisterSuccessForm()
		{
			InitializeComponent();

			// Before this flag is set, OnSizeChanged leaves the separator alone, because the label
			// is still null or only part-built while InitializeComponent runs.
			componentInitialize = true;

			this.TopMost = true;
			LoadVisualStyles();
			// Comes last because it ends with UpdateLayout, which positions the ticks from the
			// final label heights.
			OnLanguageChanged();
		}

		#endregion

		#region Event handlers

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			if (componentInitialize)
			{
				// Keeps the same margin on both sides: with Left 40 and a client width of 682, the
				// width is 682 - 80 = 602.
				lblSeperator.Width = ClientSize.Width - lblSeperator.Left * 2;
				lblSeperator.Height = 1;
			}
		}

		#endregion

		#region Control event handlers

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The button is also the AcceptButton and CancelButton, so Enter and Esc close the
			// form as well.
			this.Close();
		}

		#endregion

		#region Methods

		private void LoadVisualStyles()
		{
			this.Font = Fonts.Font12;

			lblRemid.Font = Fonts.Font24Bold;
			lblRegEmail.Font = Fonts.Font14;
			lblBenefitTitle.Font = Fonts.Font14Bold;

			// All five ticks share one image instance.
			picTick1.Image = picTick2.Image = picTick3.Image = picTick4.Image = picTick5.Image = ResMgr.Table.Tick;
			this.picAward.Image = ResMgr.Table.RegisterAward;
		}

		private void UpdateLayout()
		{
			SuspendLayout();

			// Uses the designer's base sizes, passed through DpiHelper so they match the current
			// DPI.
			this.lblRemid.Size = DpiHelper.GetScaledSize(436, 52);
			this.lblRegEmail.Size = DpiHelper.GetScaledSize(436, 38);

			this.lblSeperator.Size = new Size(pnlContent.ClientSize.Width - lblSeperator.Left * 2, 1);

			this.lblBenefit1.Size =
				this.lblBenefit2.Size = this.lblBenefit3.Size = 
				this.lblBenefit4.Size = this.lblBenefit5.Size = DpiHelper.GetScaledSize(580, 20);

			// 调整Tick的位置
			picTick1.Top = lblBenefit1.Top + (lblBenefit1.Height - picTick1.Height) / 2;
			// With label top 209, label height 20 and tick height 12, the tick top is 209 + 4 =
			// 213; odd gaps round down.
			picTick2.Top = lblBenefit2.Top + (lblBenefit2.Height - picTick2.Height) / 2;
			picTick3.Top = lblBenefit3.Top + (lblBenefit3.Height - picTick3.Height) / 2;
			picTick4.Top = lblBenefit4.Top + (lblBenefit4.Height - picTick4.Height) / 2;
			picTick5.Top = lblBenefit5.Top + (lblBenefit5.Height - picTick5.Height) / 2;

			ResumeLayout();
		}

		private void OnLanguageChanged()
		{
			this.Text = Lang.Get("ThankYou");
			// If the localized RegistredFor string lacks the email placeholder, Replace leaves it
			// unchanged.
			lblRemid.Text = Lang.Get("ThankYou");

			// Registered to [#email@email.com#]
			lblRegEmail.Text = Lang.Get("RegistredFor").Replace("[#email@email.com#]", RegisterMgr.GetRegisteredEmailShowOnUI());

			// Benefits got
			lblBenefitTitle.Text = Lang.Get("BenefitsGot");

			lblBenefit1.Text = Lang.Get("Benefits1");

			lblBenefit2.Text = Lang.Get("Benefits2");

			lblBenefit3.Text = Lang.Get("Benefits3");

			lblBenefit4.Text = Lang.Get("Benefits4");

			lblBenefit5.Text = Lang.Get("Benefits5");

			btnOK.Text = Lang.Get("OK");

			UpdateLayout();
		}

		#endregion

		#region

		// Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.picTick5 = new System.Windows.Forms.PictureBox();
			this.picTick4 = new System.Windows.Forms.PictureBox();
			this.picTick3 = new System.Windows.Forms.PictureBox();
			this.picTick2 = new System.Windows.Forms.PictureBox();
			this.picTick1 = new System.Windows.Forms.PictureBox();
			this.btnOK = new Controls.ImageButtonEx();
			this.lblBenefit5 = new System.Windows.Forms.Label();
			this.lblBenefit4 = new System.Windows.Forms.Label();
			this.lblBenefit3 = new System.Windows.Forms.Label();
			this.lblBenefit2 = new System.Windows.Forms.Label();
			this.lblBenefit1 = new System.Windows.Forms.Label();
			this.lblBenefitTitle = new System.Windows.Forms.Label();
			this.lblSeperator = new System.Windows.Forms.Label();
			this.lblRemid = new System.Windows.Forms.Label();
			this.lblRegEmail = new System.Windows.Forms.Label();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pnlContent = new System.Windows.Forms.Panel();
			this.picAward = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picTick5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick1)).BeginInit();
			this.pnlBottom.SuspendLayout();
			this.pnlContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picAward)).BeginInit();
			this.SuspendLayout();
			// 
			// picTick5
			// 
			this.picTick5.Location = new System.Drawing.Point(43, 342);
			this.picTick5.Name = "picTick5";
			this.picTick5.Size = new System.Drawing.Size(12, 12);
			this.picTick5.TabIndex = 33;
			this.picTick5.TabStop = false;
			// 
			// picTick4
			// 
			this.picTick4.Location = new System.Drawing.Point(43, 310);
			this.picTick4.Name = "picTick4";
			this.picTick4.Size = new System.Drawing.Size(12, 12);
			this.picTick4.TabIndex = 32;
			this.picTick4.TabStop = false;
			// 
			// picTick3
			// 
			this.picTick3.Location = new System.Drawing.Point(43, 277);
			this.picTick3.Name = "picTick3";
			this.picTick3.Size = new System.Drawing.Size(12, 12);
			this.picTick3.TabIndex = 31;
			this.picTick3.TabStop = false;
			// 
			// picTick2
			// 
			this.picTick2.Location = new System.Drawing.Point(43, 246);
			this.picTick2.Name = "picTick2";
			this.picTick2.Size = new System.Drawing.Size(12, 12);
			this.picTick2.TabIndex = 30;
			this.picTick2.TabStop = false;
			// 
			// picTick1
			// 
			this.picTick1.Location = new System.Drawing.Point(43, 214);
			this.picTick1.Name = "picTick1";
			this.picTick1.Size = new System.Drawing.Size(12, 12);
			this.picTick1.TabIndex = 29;
			this.picTick1.TabStop = false;
			// 
			// btnOK
			// 
			this.btnOK.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.Black;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOK.Icon = null;
			this.btnOK.Location = new System.Drawing.Point(542, 0);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 28);
			this.btnOK.TabIndex = 28;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblBenefit5
			// 
			this.lblBenefit5.Location = new System.Drawing.Point(57, 337);
			this.lblBenefit5.Name = "lblBenefit5";
			this.lblBenefit5.Size = new System.Drawing.Size(580, 20);
			this.lblBenefit5.TabIndex = 26;
			this.lblBenefit5.Text = "label5";
			this.lblBenefit5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBenefit4
			// 
			this.lblBenefit4.Location = new System.Drawing.Point(57, 305);
			this.lblBenefit4.Name = "lblBenefit4";
			this.lblBenefit4.Size = new System.Drawing.Size(580, 20);
			this.lblBenefit4.TabIndex = 25;
			this.lblBenefit4.Text = "label4";
			this.lblBenefit4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBenefit3
			// 
			this.lblBenefit3.Location = new System.Drawing.Point(57, 272);
			this.lblBenefit3.Name = "lblBenefit3";
			this.lblBenefit3.Size = new System.Drawing.Size(580, 20);
			this.lblBenefit3.TabIndex = 24;
			this.lblBenefit3.Text = "label3";
			this.lblBenefit3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBenefit2
			// 
			this.lblBenefit2.Location = new System.Drawing.Point(57, 241);
			this.lblBenefit2.Name = "lblBenefit2";
			this.lblBenefit2.Size = new System.Drawing.Size(580, 20);
			this.lblBenefit2.TabIndex = 23;
			this.lblBenefit2.Text = "label2";
			this.lblBenefit2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBenefit1
			// 
			this.lblBenefit1.Location = new System.Drawing.Point(57, 209);
			this.lblBenefit1.Name = "lblBenefit1";
			this.lblBenefit1.Size = new System.Drawing.Size(580, 20);
			this.lblBenefit1.TabIndex = 22;
			this.lblBenefit1.Text = "label1";
			this.lblBenefit1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBenefitTitle
			// 
			this.lblBenefitTitle.AutoSize = true;
			this.lblBenefitTitle.ForeColor = System.Drawing.Color.Black;
			this.lblBenefitTitle.Location = new System.Drawing.Point(40, 172);
			this.lblBenefitTitle.Name = "lblBenefitTitle";
			this.lblBenefitTitle.Size = new System.Drawing.Size(57, 17);
			this.lblBenefitTitle.TabIndex = 21;
			this.lblBenefitTitle.Text = "Benefits:";
			this.lblBenefitTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSeperator
			// 
			this.lblSeperator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			this.lblSeperator.Location = new System.Drawing.Point(40, 145);
			this.lblSeperator.Name = "lblSeperator";
			this.lblSeperator.Size = new System.Drawing.Size(602, 1);
			this.lblSeperator.TabIndex = 20;
			// 
			// lblRemid
			// 
			this.lblRemid.BackColor = System.Drawing.Color.Transparent;
			this.lblRemid.ForeColor = System.Drawing.Color.Black;
			this.lblRemid.Location = new System.Drawing.Point(206, 28);
			this.lblRemid.Name = "lblRemid";
			this.lblRemid.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.lblRemid.Size = new System.Drawing.Size(436, 52);
			this.lblRemid.TabIndex = 17;
			this.lblRemid.Text = "Thank you for your registeration!";
			this.lblRemid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblRegEmail
			// 
			this.lblRegEmail.Location = new System.Drawing.Point(206, 80);
			this.lblRegEmail.Name = "lblRegEmail";
			this.lblRegEmail.Size = new System.Drawing.Size(432, 38);
			this.lblRegEmail.TabIndex = 34;
			this.lblRegEmail.Text = "Registered to ...";
			this.lblRegEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.btnOK);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 426);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(682, 76);
			this.pnlBottom.TabIndex = 35;
			// 
			// pnlContent
			// 
			this.pnlContent.Controls.Add(this.picAward);
			this.pnlContent.Controls.Add(this.lblRegEmail);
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
			this.pnlContent.Controls.Add(this.lblRemid);
			this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContent.Location = new System.Drawing.Point(0, 36);
			this.pnlContent.Name = "pnlContent";
			this.pnlContent.Size = new System.Drawing.Size(682, 390);
			this.pnlContent.TabIndex = 0;
			// 
			// picAward
			// 
			this.picAward.Location = new System.Drawing.Point(100, 28);
			this.picAward.Name = "picAward";
			this.picAward.Size = new System.Drawing.Size(73, 90);
			this.picAward.TabIndex = 35;
			this.picAward.TabStop = false;
			// 
			// RegisterSuccessForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(682, 502);
			this.Controls.Add(this.pnlContent);
			this.Controls.Add(this.pnlBottom);
			this.Margin = new System.Windows.Forms.Padding(9, 9, 9, 9);
			this.MaximumSize = new System.Drawing.Size(0, 0);
			this.Name = "RegisterSuccessForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "RegisterSuccessForm";
			((System.ComponentModel.ISupportInitialize)(this.picTick5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTick1)).EndInit();
			this.pnlBottom.ResumeLayout(false);
			this.pnlContent.ResumeLayout(false);
			this.pnlContent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picAward)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Fields

		// Designer generated fields

		private bool componentInitialize = false;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox picTick5;
		private System.Windows.Forms.PictureBox picTick4;
		private System.Windows.Forms.PictureBox picTick3;
		private System.Windows.Forms.PictureBox picTick2;
		private System.Windows.Forms.PictureBox picTick1;
		private Zenvitor.AirPlayer.Controls.ImageButtonEx btnOK;
		private System.Windows.Forms.Label lblBenefit5;
		private System.Windows.Forms.Label lblBenefit4;
		private System.Windows.Forms.Label lblBenefit3;
		private System.Windows.Forms.Label lblBenefit2;
		private System.Windows.Forms.Label lblBenefit1;
		private System.Windows.Forms.Label lblBenefitTitle;
		/// <summary>
		/// A 1-pixel-high label used as a horizontal rule, whose width is recalculated in
		/// OnSizeChanged and UpdateLayout.
		/// </summary>
		private System.Windows.Forms.Label lblSeperator;
		private System.Windows.Forms.Label lblRemid;
		private System.Windows.Forms.Label lblRegEmail;
		private Panel pnlBottom;
		private Panel pnlContent;
		private PictureBox picAward;

		#endregion
	}
}
