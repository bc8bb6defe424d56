namespace Zenvitor.AirPlayer
{
    partial class MainToolForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.btnScreenshot = new Zenvitor.AirPlayer.Controls.ImageButton();
            this.btnDisConnectMirror = new Zenvitor.AirPlayer.Controls.ImageButton();
            this.btnOpenFolder = new Zenvitor.AirPlayer.Controls.ImageButton();
            this.btnRecord = new Zenvitor.AirPlayer.Controls.ImageButton();
            this.btnFullScreen = new Zenvitor.AirPlayer.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // btnScreenshot
            // 
            this.btnScreenshot.Enabled = false;
            this.btnScreenshot.Location = new System.Drawing.Point(389, 0);
            this.btnScreenshot.Name = "btnScreenshot";
            this.btnScreenshot.Size = new System.Drawing.Size(62, 48);
            this.btnScreenshot.TabIndex = 16;
            this.btnScreenshot.TooltipText = "Take a screenshot";
            this.btnScreenshot.UseSystemToolTip = false;
            this.btnScreenshot.Click += new System.EventHandler(this.btnScreenshot_Click);
            // 
            // btnDisConnectMirror
            // 
            this.btnDisConnectMirror.Enabled = false;
            this.btnDisConnectMirror.Location = new System.Drawing.Point(513, 0);
            this.btnDisConnectMirror.Name = "btnDisConnectMirror";
            this.btnDisConnectMirror.Size = new System.Drawing.Size(62, 48);
            this.btnDisConnectMirror.TabIndex = 13;
            this.btnDisConnectMirror.TooltipText = "Disconnect mirror";
            this.btnDisConnectMirror.UseSystemToolTip = false;
            this.btnDisConnectMirror.Click += new System.EventHandler(this.btnDisConnectMirror_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new System.Drawing.Point(451, 0);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(62, 48);
            this.btnOpenFolder.TabIndex = 15;
            this.btnOpenFolder.TooltipText = "Open folder";
            this.btnOpenFolder.UseSystemToolTip = false;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // btnRecord
            // 
            this.btnRecord.Enabled = false;
            this.btnRecord.Location = new System.Drawing.Point(327, 0);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(62, 48);
            this.btnRecord.TabIndex = 14;
            this.btnRecord.TooltipText = "Record";
            this.btnRecord.UseSystemToolTip = false;
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            // 
            // btnFullScreen
            // 
            this.btnFullScreen.Location = new System.Drawing.Point(265, 0);
            this.btnFullScreen.Name = "btnFullScreen";
            this.btnFullScreen.Size = new System.Drawing.Size(62, 48);
            this.btnFullScreen.TabIndex = 12;
            this.btnFullScreen.TooltipText = "Fullscreen";
            this.btnFullScreen.UseSystemToolTip = false;
            this.btnFullScreen.Visible = false;
            this.btnFullScreen.Click += new System.EventHandler(this.btnFullScreen_Click);
            // 
            // MainToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(840, 48);
            this.Controls.Add(this.btnScreenshot);
            this.Controls.Add(this.btnDisConnectMirror);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.btnRecord);
            this.Controls.Add(this.btnFullScreen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainToolForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MainToolForm";
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.ImageButton btnScreenshot;
        private Controls.ImageButton btnDisConnectMirror;
        private Controls.ImageButton btnOpenFolder;
        private Controls.ImageButton btnRecord;
        private Controls.ImageButton btnFullScreen;
    }
}
