/*
 * Frame form for popups: white header and title brushes, its own close image, no header icon or
 * title, no maximize or minimize, and no taskbar entry. While loaded, it follows its owner's
 * visibility.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Zenvitor.AirPlayer
{
    public class PopupFrameForm : FrameForm
    {
        private System.ComponentModel.IContainer components;

        private static Brush popupHeaderBrush = new SolidBrush(Color.White);
        public override Brush WinHeaderBrush { get { return PopupFrameForm.popupHeaderBrush; } }

        private static Brush popupTitleBrush = new SolidBrush(Color.White);
        public override Brush WinTitleBrush { get { return PopupFrameForm.popupTitleBrush; } }

        protected override Image CloseButtonNormalImage { get { return ResMgr.Table.PopupHeaderCloseBtnNormal; } }

        /// <summary>
        /// Hides the base property: the getter always returns false, and the setter writes false
        /// whatever value is given.
        /// </summary>
        public new bool MaximizeBox { get { return false; } set { base.MaximizeBox = false; } }

        public PopupFrameForm()
        {
            this.InitializeComponent();
            this.MaximizeBox = false;
            this.ShowHeaderIcon = false;
            this.ShowTitle = false;
        }

        /// <summary>
        /// The handler is attached in OnLoad, so Owner must be set before the form loads. It is
        /// detached in OnClosed, so the owner keeps no handler once the popup has closed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.Owner != null)
            {
                this.Owner.VisibleChanged += OnOwnerVisibleChanged;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (this.Owner != null)
            {
                this.Owner.VisibleChanged -= OnOwnerVisibleChanged;
            }
        }
        private void OnOwnerVisibleChanged(object sender, EventArgs e)
        {
            if (this.Owner != null)
            {
                this.Visible = this.Owner.Visible;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(284, 262);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupFrameForm";
            this.ShowInTaskbar = false;
            this.Text = "PopupForm";
            this.ResumeLayout(false);
        }
    }
}
