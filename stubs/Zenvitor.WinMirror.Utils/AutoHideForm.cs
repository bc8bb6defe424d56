/*
 * Stands in for the maker's Zenvitor.WinMirror.Utils library, which is not available.
 * AutoHideForm: a form (the main window's tool and status bars) that hides itself about two
 * seconds after the mouse leaves it while EnableAutoShowHide is set, as Controls/AutoHidePanel
 * does for panels. AutoShow and AutoHide show or hide it at once, under the same flag. Showing it
 * does not activate it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zenvitor.WinMirror.Utils
{
    public class AutoHideForm : Form
    {
        private bool enableAutoShowHide = false;
        private readonly Timer autoHideTimer;

        /// <summary>Ticks since the mouse was last seen inside; the second one hides the form.</summary>
        private int autoHideTickCount = 0;

        public AutoHideForm()
        {
            autoHideTimer = new Timer { Interval = 1000 };
            autoHideTimer.Tick += AutoHideTimer_Tick;
        }

        /// <summary>
        /// A bar that shows itself when the mouse comes near must not take the keyboard from the
        /// window it floats over (Esc leaves full screen there).
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// Mono gives the keyboard to the first control of a form it shows, whatever
        /// ShowWithoutActivation says: the bar hands it back to the window it floats over.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            if (value && Owner != null && Owner.Visible && ContainsFocus)
            {
                Owner.Focus();
            }
        }

        [DefaultValue(false)]
        public bool EnableAutoShowHide
        {
            get { return enableAutoShowHide; }
            set
            {
                if (enableAutoShowHide != value)
                {
                    enableAutoShowHide = value;
                    // Toggling the flag cancels any countdown in progress.
                    autoHideTimer.Stop();
                }
            }
        }

        /// <summary>Shows the form in front; does nothing while auto show/hide is off.</summary>
        public void AutoShow()
        {
            if (EnableAutoShowHide)
            {
                Visible = true;
                BringToFront();
            }
        }

        /// <summary>Hides the form now; does nothing while auto show/hide is off.</summary>
        public void AutoHide()
        {
            if (EnableAutoShowHide)
            {
                autoHideTimer.Stop();
                Visible = false;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            autoHideTimer.Stop();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            autoHideTickCount = 0;
            autoHideTimer.Start();
        }

        /// <summary>
        /// The form also gets MouseLeave when the mouse moves onto one of its buttons, so the
        /// count starts again while the cursor is still within the form's bounds.
        /// </summary>
        private void AutoHideTimer_Tick(object sender, EventArgs e)
        {
            if (Bounds.Contains(Control.MousePosition))
            {
                autoHideTickCount = 0;
                return;
            }
            autoHideTickCount++;
            if (autoHideTickCount == 2)
            {
                if (EnableAutoShowHide)
                {
                    Visible = false;
                }
                autoHideTimer.Stop();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                autoHideTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
