/*
 * Panel that hides itself about two seconds after the mouse leaves it, when EnableAutoShowHide is
 * set. Leaving starts a one-second timer and resets a tick counter, entering stops the timer, and
 * the second tick with the mouse off the panel hides it. AutoShow shows or hides the panel
 * directly, under the same flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer.Controls
{
    public class AutoHidePanel : Panel
    {
        private bool enableAutoShowHide = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer autoHideTimer;

        [DefaultValue(false)]
        public bool EnableAutoShowHide
        {
            get { return enableAutoShowHide; }
            set
            {
                if (enableAutoShowHide != value)
                {
                    enableAutoShowHide = value;
                    OnEnableAutoShowHideChanged();
                }
            }
        }

        /// <summary>
        /// Does nothing while auto show/hide is off. When showing, it brings the panel in front of
        /// its siblings.
        /// </summary>
        public void AutoShow(bool canShow)
        {
            if (EnableAutoShowHide)
            {
                this.Visible = canShow;
                if (Visible)
                {
                    BringToFront();
                }
            }
        }

        public AutoHidePanel()
            : base()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            base.UpdateStyles();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            autoHideTimer.Stop();
        }

        /// <summary>
        /// Counts ticks since the last leave with the mouse off the panel. Example: the mouse
        /// leaves at 0 s, the tick at 1 s makes 1, and the tick at 2 s makes 2 and hides the panel.
        /// </summary>
        private int autoHideTickCount = 0;
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            autoHideTickCount = 0;
            autoHideTimer.Start();
        }

        private void autoHideTimer_Tick(object sender, EventArgs e)
        {
            // The panel also gets MouseLeave when the mouse moves onto one of its child controls,
            // so the count starts again while the cursor is still over the panel.
            if (RectangleToScreen(ClientRectangle).Contains(Control.MousePosition))
            {
                autoHideTickCount = 0;
                return;
            }
            autoHideTickCount++;
            if (autoHideTickCount == 2)
            {
                if (EnableAutoShowHide)
                {
                    this.Visible = false;
                }
                autoHideTimer.Stop();
            }
        }

        private void OnEnableAutoShowHideChanged()
        {
            // Toggling the flag cancels any countdown in progress.
            autoHideTimer.Stop();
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
        /// The timer belongs to components, so Dispose disposes it along with the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.autoHideTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // autoHideTimer
            // 
            this.autoHideTimer.Interval = 1000;
            this.autoHideTimer.Tick += new System.EventHandler(this.autoHideTimer_Tick);
            this.ResumeLayout(false);

        }
    }
}
