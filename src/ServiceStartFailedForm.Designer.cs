namespace Zenvitor.AirPlayer
{
    partial class ServiceStartFailedForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblReason = new System.Windows.Forms.Label();
            this.lnkCheckSolution = new System.Windows.Forms.LinkLabel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOK = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
            this.btnStartService = new Zenvitor.AirPlayer.Controls.ImageButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(72, 48);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(36, 36);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcon.TabIndex = 1;
            this.picIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Location = new System.Drawing.Point(144, 48);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(360, 48);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "Failed to start AirPlay service";
            // 
            // lblReason
            // 
            this.lblReason.BackColor = System.Drawing.Color.Transparent;
            this.lblReason.Location = new System.Drawing.Point(144, 96);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(360, 36);
            this.lblReason.TabIndex = 7;
            this.lblReason.Text = "Bonjour service is not running";
            // 
            // lnkCheckSolution
            // 
            this.lnkCheckSolution.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 181, 223);
            this.lnkCheckSolution.AutoSize = true;
            this.lnkCheckSolution.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkCheckSolution.LinkColor = System.Drawing.Color.FromArgb(0, 181, 223);
            this.lnkCheckSolution.Location = new System.Drawing.Point(36, 21);
            this.lnkCheckSolution.Name = "lnkCheckSolution";
            this.lnkCheckSolution.Size = new System.Drawing.Size(114, 17);
            this.lnkCheckSolution.TabIndex = 8;
            this.lnkCheckSolution.TabStop = true;
            this.lnkCheckSolution.Text = "Check for solution";
            this.lnkCheckSolution.VisitedLinkColor = System.Drawing.Color.FromArgb(0, 181, 223);
            this.lnkCheckSolution.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCheckSolution_LinkClicked);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Controls.Add(this.lnkCheckSolution);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 202);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(532, 62);
            this.pnlBottom.TabIndex = 9;
            // 
            // btnOK
            // 
            this.btnOK.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.Black;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Icon = null;
            this.btnOK.Location = new System.Drawing.Point(424, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnStartService
            // 
            this.btnStartService.BackColorTheme = Zenvitor.AirPlayer.Controls.ImageButtonEx.EnumBackColorTheme.Cyan;
            this.btnStartService.Icon = null;
            this.btnStartService.Location = new System.Drawing.Point(144, 140);
            this.btnStartService.Name = "btnStartService";
            this.btnStartService.Size = new System.Drawing.Size(120, 28);
            this.btnStartService.TabIndex = 9;
            this.btnStartService.Text = "Start Service";
            this.btnStartService.Click += new System.EventHandler(this.btnStartService_Click);
            // 
            // ServiceStartFailedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(532, 264);
            this.Controls.Add(this.btnStartService);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.lblReason);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picIcon);
            this.Name = "ServiceStartFailedForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ServiceStartFailedForm";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.LinkLabel lnkCheckSolution;
        private System.Windows.Forms.Panel pnlBottom;
        private Zenvitor.AirPlayer.Controls.ImageButtonEx btnOK;
        private Zenvitor.AirPlayer.Controls.ImageButtonEx btnStartService;
    }
}
