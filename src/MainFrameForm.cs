/*
 * Adds painted title-bar buttons to the base frame: top-most, full-screen and menu, plus message
 * and account buttons depending on Account settings. Each button has a hover flag and a pressed
 * flag. Their setters invalidate only that button's area, so the mouse handlers just update flags
 * and OnPaint picks the normal, hover or down image from them. All button rectangles come from one
 * formula that steps left from the base minimize button, so painting and hit-testing agree. Clicks
 * toggle FullScreened and TopMosted, whose change handlers resize the window and set the form's
 * TopMost.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

using Zenvitor.CommUtilities;
using System.Drawing.Drawing2D;

namespace Zenvitor.AirPlayer
{
    public class MainFrameForm : FrameForm
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The buttons are painted regions, not controls, so one tooltip is attached to the whole
        /// form and its text is swapped by UpdateButtonTip as the hovered button changes.
        /// </summary>
        private ToolTip toolTip;

        #region Properties
        private bool fullScreened;
        /// <summary>
        /// The setter runs OnFullScreenedChanged only on a real change, so assigning the current
        /// value does no resize or repaint.
        /// </summary>
        public bool FullScreened
        {
            get { return this.fullScreened; }
            set
            {
                if (this.fullScreened != value)
                {
                    this.fullScreened = value; 
                    this.OnFullScreenedChanged();
                }
            }
        }

        private bool topMosted;
        /// <summary>
        /// Kept apart from the form's TopMost because full screen forces TopMost true. When full
        /// screen ends, TopMost is restored from this value.
        /// </summary>
        public bool TopMosted
        {
            get { return this.topMosted; }
            set
            {
                if (this.topMosted != value)
                {
                    this.topMosted = value;
                    this.OnTopMostedChanged();
                }
            }
        }

        private bool mouseDownBtnMenu;
        /// <summary>
        /// The private setter means only the mouse handlers change it. It invalidates the outer
        /// rectangle (inner=false) so the pressed background fill is repainted as well as the icon.
        /// </summary>
        protected bool MouseDownBtnMenu
        {
            get { return this.mouseDownBtnMenu; }
            private set
            {
                if (this.mouseDownBtnMenu != value)
                {
                    this.mouseDownBtnMenu = value;
                    this.Invalidate(this.GetMenuButtonRect(false));
                }
            }
        }

        private bool mouseHoverBtnMenu;
        /// <summary>
        /// Changing hover on the menu, full-screen or top-most button also refreshes the tooltip.
        /// The message and account hover flags do not.
        /// </summary>
        protected bool MouseHoverBtnMenu
        {
            get { return this.mouseHoverBtnMenu; }
            private set
            {
                if (this.mouseHoverBtnMenu != value)
                {
                    this.mouseHoverBtnMenu = value;
                    this.Invalidate(this.GetMenuButtonRect(false));
                    this.UpdateButtonTip();
                }
            }
        }
        private bool mouseDownBtnFullScreen;
        protected bool MouseDownBtnFullScreen
        {
            get { return this.mouseDownBtnFullScreen; }
            private set
            {
                if (this.mouseDownBtnFullScreen != value)
                {
                    this.mouseDownBtnFullScreen = value;
                    this.Invalidate(this.GetFullScreenButtonRect(false));
                }
            }
        }

        private bool mouseHoverBtnFullScreen;
        protected bool MouseHoverBtnFullScreen
        {
            get { return this.mouseHoverBtnFullScreen; }
            private set
            {
                if (this.mouseHoverBtnFullScreen != value)
                {
                    this.mouseHoverBtnFullScreen = value;
                    this.Invalidate(this.GetFullScreenButtonRect(false));
                    this.UpdateButtonTip();
                }
            }
        }

        private bool mouseDownBtnTopMost;
        protected bool MouseDownBtnTopMost
        {
            get { return this.mouseDownBtnTopMost; }
            private set
            {
                if (this.mouseDownBtnTopMost != value)
                {
                    this.mouseDownBtnTopMost = value;
                    this.Invalidate(this.GetTopMostButtonRect(false));
                }
            }
        }

        private bool mouseHoverBtnTopMost;
        protected bool MouseHoverBtnTopMost
        {
            get { return this.mouseHoverBtnTopMost; }
            private set
            {
                if (this.mouseHoverBtnTopMost != value)
                {
                    this.mouseHoverBtnTopMost = value;
                    this.Invalidate(this.GetTopMostButtonRect(false));
                    this.UpdateButtonTip();
                }
            }
        }
        #endregion

        public MainFrameForm()
        {
            this.InitializeComponent();
        }

        #region Methods
        /// <summary>
        /// Hover is resolved in priority order. A hovered base close, maximize or minimize button
        /// clears all three of these flags. Otherwise top-most wins over full-screen, which wins
        /// over menu, so at most one of them is true.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            //是否在控制按钮事件上
            var overOperBtn = this.MouseHoverBtnClose || this.MouseHoverBtnMax || this.MouseHoverBtnMin;
            if (overOperBtn)
            {
                this.MouseHoverBtnFullScreen = this.MouseHoverBtnMenu = this.MouseHoverBtnTopMost = false;
            }
            else
            {
                this.MouseHoverBtnTopMost = this.GetTopMostButtonRect(false).Contains(e.Location);
                this.MouseHoverBtnFullScreen = !this.MouseHoverBtnTopMost && this.GetFullScreenButtonRect(false).Contains(e.Location);
                this.MouseHoverBtnMenu = !this.MouseHoverBtnTopMost && !this.MouseHoverBtnFullScreen && this.GetMenuButtonRect(false).Contains(e.Location);
            }
            var overOtherButton = overOperBtn || this.MouseHoverBtnTopMost || this.MouseHoverBtnFullScreen || this.MouseHoverBtnMenu;
            // Message and account are considered only when no other button is hovered.
            // GetMessageButtonRect is empty when messages are hidden, so Contains is false there
            // too.
            this.MouseHoverBtnMessage = Account.ShowAcountMessages && !overOtherButton && this.GetMessageButtonRect(false).Contains(e.Location);
            this.MouseHoverBtnAccount = Account.UseAccount && !overOtherButton
                 && !this.MouseHoverBtnMessage && this.GetAccountButtonRect(false).Contains(e.Location);
        }

        /// <summary>
        /// Pressed flags copy the hover flags, so a press registers only on a button the pointer is
        /// already over. Message and account are also gated by the Account switches.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.MouseDownBtnTopMost = this.MouseHoverBtnTopMost;
            this.MouseDownBtnFullScreen = this.MouseHoverBtnFullScreen;
            this.MouseDownBtnMenu = this.MouseHoverBtnMenu;
            this.MouseDownBtnAccount = Account.UseAccount && this.MouseHoverBtnAccount;
            this.MouseDownBtnMessage = Account.ShowAcountMessages && this.MouseHoverBtnMessage;
            
        }

        /// <summary>
        /// Every pressed flag is cleared wherever the button is released. The action itself comes
        /// from OnMouseClick, not from these flags.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.MouseDownBtnFullScreen = this.MouseDownBtnMenu = this.MouseDownBtnTopMost = false;
            this.MouseDownBtnMessage = false;
            this.MouseDownBtnAccount = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.MouseHoverBtnFullScreen = this.MouseHoverBtnMenu = this.MouseHoverBtnTopMost = false;
            this.MouseHoverBtnMessage = false;
            this.MouseHoverBtnAccount = false;
        }
        
        /// <summary>
        /// Hit-testing here uses the rectangles directly, not the hover flags. The first match wins
        /// and returns. OnAccountButtonClicked checks Account.UseAccount itself.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (this.GetMenuButtonRect(false).Contains(e.Location))
            {
                this.OnMenuButtonClicked();
                return;
            }
            if (this.GetFullScreenButtonRect(false).Contains(e.Location))
            {
                this.OnFullScreenButtonClicked();
                return;
            }
            if (this.GetTopMostButtonRect(false).Contains(e.Location))
            {
                this.OnTopMostButtonClicked();
                return;
            }
            if (this.GetAccountButtonRect(false).Contains(e.Location))
            {
                this.OnAccountButtonClicked();
                return;
            }
            if (this.GetMessageButtonRect(false).Contains(e.Location))
            {
                this.OnMessageButtonClicked();
                return;
            }
        }

        /// <summary>
        /// Runs after the base paint so the buttons lie on the base header. Each button starts from
        /// its Normal image and switches to Down when pressed, else to Hover. The outer rectangle
        /// is filled with the matching brush, then the icon is drawn in the smaller centred inner
        /// rectangle.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var menu = ResMgr.Table.HeaderMenuBtnNormal;
            if (MouseDownBtnMenu)
            {
                menu = ResMgr.Table.HeaderMenuBtnDown;
                e.Graphics.FillRectangle(btnDownBrush, this.GetMenuButtonRect(false));
            }
            else if (this.MouseHoverBtnMenu)
            {
                menu = ResMgr.Table.HeaderMenuBtnHover;
                e.Graphics.FillRectangle(btnHoverBrush, this.GetMenuButtonRect(false));
            }
            if (menu != null)
            {
                e.Graphics.DrawImage(menu, this.GetMenuButtonRect(true));
            }
            // While FullScreened the NormalScreen image set is used, matching the "Restore"
            // tooltip chosen in UpdateButtonTip.
            Image fullScreenImage = FullScreened ? ResMgr.Table.HeaderNormalScreenBtnNormal : ResMgr.Table.HeaderFullScreenBtnNormal;
            if (mouseDownBtnFullScreen)
            {
                fullScreenImage = FullScreened ? ResMgr.Table.HeaderNormalScreenBtnDown : ResMgr.Table.HeaderFullScreenBtnDown;
                e.Graphics.FillRectangle(btnDownBrush, this.GetFullScreenButtonRect(false)); 
            }
            else if (MouseHoverBtnFullScreen)
            {
                fullScreenImage = FullScreened ? ResMgr.Table.HeaderNormalScreenBtnHover : ResMgr.Table.HeaderFullScreenBtnHover;
                e.Graphics.FillRectangle(btnHoverBrush, this.GetFullScreenButtonRect(false));
            }
            if (menu != null)
            {
                e.Graphics.DrawImage(fullScreenImage, this.GetFullScreenButtonRect(true));
            }
            var topRect = this.GetTopMostButtonRect(false);
            // As with full screen, the image set flips with TopMosted, matching the
            // Topmost/UnTopmost tooltip.
            Image topmost = TopMosted ? ResMgr.Table.HeaderUnTopmostBtnNormal : ResMgr.Table.HeaderTopmostBtnNormal;
            if (MouseDownBtnTopMost)
            {
                topmost = TopMosted ? ResMgr.Table.HeaderUnTopmostBtnDown : ResMgr.Table.HeaderTopmostBtnDown;
                e.Graphics.FillRectangle(btnDownBrush, topRect);
            }
            else if (MouseHoverBtnTopMost)
            {
                topmost = TopMosted ? ResMgr.Table.HeaderUnTopmostBtnHover : ResMgr.Table.HeaderTopmostBtnHover;
                e.Graphics.FillRectangle(btnHoverBrush, topRect);
            }
            if (topmost != null)
            {
                e.Graphics.DrawImage(topmost, this.GetTopMostButtonRect(true));
            }
            if (Account.ShowAcountMessages)
            {
                Image message = ResMgr.Table.HeaderMessageBtnNormal;
                if (MouseDownBtnMessage)
                {
                    message = ResMgr.Table.HeaderMessageBtnDown;
                    e.Graphics.FillRectangle(btnDownBrush, GetMessageButtonRect(false));
                }
                else if (MouseHoverBtnMessage)
                {
                    message = ResMgr.Table.HeaderMessageBtnHover;
                    e.Graphics.FillRectangle(btnHoverBrush, this.GetMessageButtonRect(false));
                }
                if (message != null)
                {
                    e.Graphics.DrawImage(message, this.GetMessageButtonRect(true));
                }
                // The badge appears only for a positive count. DrawButtonAlert writes a digit only
                // for 1 to 9, so a count of 12 shows the badge with no number.
                if (NewMessageCount > 0)
                {
                    DrawButtonAlert(e.Graphics, this.GetMessageButtonRect(true), ResMgr.Table.HeaderMessageAlert, NewMessageCount);
                }
            }
            // Painting is gated by ShowAccountButton, while hover and click use
            // Account.UseAccount. A count of 0 is passed, so the badge never carries a digit.
            if (ShowAccountButton)
            {
                Image image = ResMgr.Table.HeaderAccountBtnNormal;
                if (MouseDownBtnAccount)
                {
                    image = ResMgr.Table.HeaderAccountBtnDown;
                    e.Graphics.FillRectangle(FrameForm.btnDownBrush, GetAccountButtonRect(false));
                }
                else if (MouseHoverBtnAccount)
                {
                    image = ResMgr.Table.HeaderAccountBtnHover;
                    e.Graphics.FillRectangle(btnHoverBrush, this.GetAccountButtonRect(false));
                }
                if (image != null)
                {
                    e.Graphics.DrawImage(image, this.GetAccountButtonRect(true));
                }
                if (ShowAccountAlert)
                {
                    DrawButtonAlert(e.Graphics, GetAccountButtonRect(true), ResMgr.Table.HeaderAccountAlert, 0);
                }
            }
            
        }

        private bool showAccountAlert;
        /// <summary>
        /// Has a protected setter, so derived forms raise the alert. OnAccountButtonClicked clears
        /// it.
        /// </summary>
        public bool ShowAccountAlert
        {
            get { return showAccountAlert; }
            protected set
            {
                if(showAccountAlert!=value)
                {
                    showAccountAlert = value;
                    Invalidate(GetAccountButtonRect(false));
                }
            }
        }

        private int newMessageCount;
        /// <summary>
        /// Unlike the other setters, this one invalidates the message button on every assignment,
        /// even when the value is unchanged.
        /// </summary>
        public int NewMessageCount
        {
            get { return newMessageCount; }
            protected set { if (newMessageCount != value)
            {
                newMessageCount = value;
            }
            Invalidate(GetMessageButtonRect(false));
            }
        }

 
        private bool mouseDownBtnMessage;
        protected bool MouseDownBtnMessage
        {
            get { return this.mouseDownBtnMessage; }
            set
            {
                if (this.mouseDownBtnMessage != value)
                {
                    this.mouseDownBtnMessage = value;
                    Invalidate(this.GetMessageButtonRect(false));
                }
            }
        }

        private bool mouseHoverBtnMessage;
        protected bool MouseHoverBtnMessage
        {
            get { return this.mouseHoverBtnMessage; }
            set
            {
                if (this.mouseHoverBtnMessage != value)
                {
                    this.mouseHoverBtnMessage = value;
                    this.Invalidate(this.GetMessageButtonRect(false));
                }
            }
        }
        private bool mouseDownBtnAccount;
        protected bool MouseDownBtnAccount
        {
            get { return this.mouseDownBtnAccount; }
            set
            {
                if (this.mouseDownBtnAccount != value)
                {
                    this.mouseDownBtnAccount = value;
                    this.Invalidate(this.GetAccountButtonRect(false));
                }
            }
        }

        private bool mouseHoverBtnAccount;
        protected bool MouseHoverBtnAccount
        {
            get { return this.mouseHoverBtnAccount; }
            set
            {
                if (this.mouseHoverBtnAccount != value)
                {
                    this.mouseHoverBtnAccount = value;
                    this.Invalidate(this.GetAccountButtonRect(false));
                }
            }
        }

        #region Button Rect
        /// <summary>
        /// The outer menu button rectangle in client coordinates, exposed to derived forms.
        /// </summary>
        protected Rectangle MenuButtonBounds
        {
            get { return this.GetMenuButtonRect(false); }
        }

        public bool ShowAccountButton
        {
            get { return Account.UseAccount && !Program.StartedByUnlimited; }
        }


        #endregion
        #endregion

        #region On event
        protected virtual void OnMenuButtonClicked() { }
        protected virtual void OnMessageButtonClicked() { if (Account.ShowAcountMessages) { Account.DisplayMessageCenter(this); } }

        /// <summary>
        /// The alert is cleared first, even when accounts are off. A logged-in or activated account
        /// opens Account.Display(0). Otherwise TrialHelper.WarnTrial is shown with this form as
        /// argument.
        /// </summary>
        protected virtual void OnAccountButtonClicked()
        {
            ShowAccountAlert = false;
            if (Account.UseAccount)
            {
                if (Account.IsLogged || Account.IsActived)
                {
                    Account.Display(0);
                }
                else
                {
                    TrialHelper.WarnTrial(this);
                }
            }
        }

        /// <summary>
        /// The old full-screen icon area is repainted first. MaximumSize is set before Bounds
        /// because a form is clamped to its MaximumSize, so the full-monitor bounds apply only once
        /// the limit has grown to the screen size. Screen.FromHandle picks the monitor the window
        /// is on. Without a handle, only padding and TopMost change.
        /// </summary>
        protected virtual void OnFullScreenedChanged() 
        {
            this.Invalidate(GetFullScreenButtonRect(false));
            if (this.IsHandleCreated)
            {
                this.MaximumSize = FullScreened ? Screen.FromHandle(this.Handle).Bounds.Size : Screen.FromHandle(this.Handle).WorkingArea.Size;
            }
            if (FullScreened)
            {
                // Full screen sets top and bottom padding to 0, giving the header area to the
                // content.
                this.Padding = new Padding(this.Padding.Left, 0, this.Padding.Right, 0);
                if (this.IsHandleCreated)
                {
                    this.Bounds = Screen.FromHandle(this.Handle).Bounds;
                }
                TopMost = true;
            }
            else
            {
                // Restoring puts the top back to HEADER_HEIGHT but keeps the current bottom
                // padding, which is 0 after full screen. Bounds are not restored here.
                this.Padding = new Padding(this.Padding.Left, FrameForm.HEADER_HEIGHT, this.Padding.Right, this.Padding.Bottom);
                TopMost = TopMosted;
            }
        }

        /// <summary>
        /// During full screen TopMost stays forced true. The new choice takes effect when full
        /// screen ends, through OnFullScreenedChanged.
        /// </summary>
        protected virtual void OnTopMostedChanged() { this.Invalidate(GetTopMostButtonRect(false)); if (!FullScreened) TopMost = TopMosted; }
        #endregion

        #region Button
        /// <summary>
        /// The title area ends one pixel left of the account slot when accounts are used, otherwise
        /// left of the menu slot (slot 3), so title hit-testing stops before the custom buttons.
        /// </summary>
        protected override Rectangle GetTitleRect()
        {
            var rect = base.GetTitleRect();
            var right = Account.UseAccount ? this.GetAccountButtonRect(false).Left - 1 : this.GetMenuButtonRect(false).Left - 1;
            return Rectangle.FromLTRB(rect.Left, rect.Top, right, rect.Bottom);
        }

        /// <summary>
        /// The top-most icon uses a scaled 18×14 inner size instead of the default 14×14.
        /// </summary>
        private Rectangle GetTopMostButtonRect(bool inner)
        { return GetButtonRect(inner, 1,DpiHelper.GetScaledSize(18,14)); }

        private Rectangle GetFullScreenButtonRect(bool inner)
        { return GetButtonRect(inner, 2, Size.Empty); }

        private Rectangle GetMenuButtonRect(bool inner)
        { return GetButtonRect(inner, 3, Size.Empty); }

        private Rectangle GetMessageButtonRect(bool inner)
        { if (!Account.ShowAcountMessages) return Rectangle.Empty; return GetButtonRect(inner, 4, Size.Empty); }

        private Rectangle GetAccountButtonRect(bool inner)
        { return GetButtonRect(inner, Account.ShowAcountMessages?5:4, Size.Empty); }

        /// <summary>
        /// A slot index steps left from the minimize button by whole default button widths: 1
        /// top-most, 2 full-screen, 3 menu, 4 message, 5 account (or 4 when messages are hidden).
        /// For example, a minimize rectangle at X=500 with width 30 puts index 2 at X=440. The
        /// inner rectangle centres innerSize (scaled 14×14 when Size.Empty) using integer division:
        /// left = 440 + (30 - 14) / 2 = 448.
        /// </summary>
        private Rectangle GetButtonRect(bool inner,int index,Size innerSize)
        {
            var rect = this.GetMinButtonRect();
            rect.X -= FrameForm.DefaultButtonSize.Width * index;
            if (!inner) return rect;
            var initSize = innerSize == Size.Empty ? DpiHelper.GetScaledSize(14, 14) : innerSize;
            return new Rectangle(rect.Left + (rect.Width - initSize.Width) / 2,
                rect.Top + (rect.Height - initSize.Height) / 2, 
                initSize.Width, initSize.Height);
        }
        #endregion

        #region Event
        private void OnTopMostButtonClicked() { TopMosted = !TopMosted; }

        private void OnFullScreenButtonClicked() { FullScreened = !FullScreened; }

        /// <summary>
        /// Checks the buttons in the same priority as OnMouseMove. An empty string removes the
        /// tooltip when none of the three is hovered.
        /// </summary>
        private void UpdateButtonTip()
        {
            if (this.MouseHoverBtnMenu) { this.toolTip.SetToolTip(this, Lang.Get("Menu", false, false)); return; }
            if (this.MouseHoverBtnFullScreen) { this.toolTip.SetToolTip(this,this.FullScreened? Lang.Get("Restore", false, false): Lang.Get("FullScreen", false, false)); return; }
            if (this.MouseHoverBtnTopMost) { this.toolTip.SetToolTip(this,this.TopMosted ? Lang.Get("UnTopmost", false, false) : Lang.Get("Topmost", false, false)); return; }
            this.toolTip.SetToolTip(this, "");
        }
        #endregion

        /// <summary>
        /// A scaled 10×10 badge is placed at the inner rectangle's bottom-right corner, pushed
        /// right by a scaled 6 and down by a scaled 4, both scaled on the X axis. A digit is drawn
        /// only for 1 to 9, in a font created and disposed on every call.
        /// </summary>
        private void DrawButtonAlert(Graphics graphics, Rectangle btnRect, Image img, int num)
        {
            var size = DpiHelper.GetScaledSize(10, 10);
            Rectangle alertRect = new Rectangle(btnRect.Right - size.Width + DpiHelper.GetScaledValue(6, ScaleXY.X), btnRect.Bottom - size.Height + DpiHelper.GetScaledValue(4, ScaleXY.X), size.Width, size.Height);
            graphics.DrawImage(img, alertRect);
            if (num > 0 && num < 10)
            {
                using (Font fnt = new Font("Arial", 6, FontStyle.Bold, GraphicsUnit.Point))
                {
                    graphics.DrawString(num.ToString(), fnt, Brushes.White, alertRect, StrFormat.BothCentered);
                }
            }
        }

        /// <summary>
        /// The components container owns the tooltip, so disposing it releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tooltip is created inside components, so it is disposed with the form. Autoscaling
        /// uses 96 DPI as the design baseline.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new ToolTip(this.components);
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(284, 262);
            this.Name = "MainFrameForm";
            this.Text = "MainForm";
            this.ResumeLayout(false);
        }
    }
}
