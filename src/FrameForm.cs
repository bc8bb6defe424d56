/*
 * Draws a custom window frame on a borderless form: a header strip with an icon, a title, and
 * close, maximize and minimize buttons, all painted in OnPaint and placed by the Get...Rect
 * methods from the form width and a fixed header height. Mouse move, down, up, leave and click
 * handlers set hover and pressed flags, and the setters of the button flags repaint just that
 * button's rectangle. A click on a button closes the form, toggles maximize or minimizes it.
 * WndProc answers non-client hit tests, so the title area drags the window and the bottom-right
 * corner resizes it when CanResize is set. Derived forms change images, brushes, layout and close
 * behavior through the virtual members.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer
{
    public class FrameForm : BaseForms.ShadowedForm
    {
        #region members

        /// <summary>
        /// TitleAlign maps these to StringAlignment: Left to Near, Center to Center, Right to Far.
        /// </summary>
        public enum TextAlign
        {
            Left = 0,
            Center,
            Right
        };

        public const int WS_SYSMENU     = 0x00080000;
        /// <summary>
        /// Window style bit that CreateParams ORs into the style of every handle this form creates.
        /// </summary>
        public const int WS_MINIMIZEBOX = 0x00020000;

        /// <summary>
        /// Size of the square in the bottom-right corner that WmNcHitTest reports as a resize grip,
        /// used only while CanResize is true.
        /// </summary>
        private readonly int BorderMargin = DpiHelper.GetScaledValue(8, ScaleXY.X);

        /// <summary>
        /// Height of the header strip. It is also the top Padding, so docked child controls start
        /// below the header, and the reference for vertically centering the buttons and the icon.
        /// </summary>
        protected static readonly int  HEADER_HEIGHT      = DpiHelper.GetScaledValue(36, ScaleXY.Y);

        /// <summary>
        /// White with alpha 51 of 255, painted over the whole client area when CanFocus is false so
        /// the form looks washed out.
        /// </summary>
        private static Brush            disabledMaskingBrush   = new SolidBrush(Color.FromArgb(51, 255, 255, 255));

        private static Size iconSize = DpiHelper.GetScaledSize(22, 20);

        #region other methods

        protected static Size IconSize
        {
            get { return iconSize; }
        }

        /// <summary>
        /// The cast to short sign-extends the low 16 bits, so a coordinate left of or above the
        /// primary monitor comes out negative. For example, a low word of 0xFFF6 gives -10, not
        /// 65526.
        /// </summary>
        private static int LOWORD(int value)
        {
            return ((short)(value & 0xFFFF));
        }

        private static int HIWORD(int value)
        {
            return ((short)((value) >> 16));
        }

        #endregion

        #endregion

        #region public properties

        /// <summary>
        /// The setter rebuilds titleTextFormat: the chosen horizontal alignment, vertical centering
        /// and ellipsis trimming. It does not invalidate, so the change shows at the next paint.
        /// </summary>
        public TextAlign TitleAlign
        {
            get { return titleAlign; }
            set
            {
                titleAlign = value;
                titleTextFormat.LineAlignment = StringAlignment.Center;
                titleTextFormat.Alignment     = (titleAlign == TextAlign.Center) ? StringAlignment.Center :
                                                ((titleAlign == TextAlign.Left) ? StringAlignment.Near : StringAlignment.Far);
                titleTextFormat.Trimming      = StringTrimming.EllipsisCharacter;
            }
        }

        public virtual Brush WinHeaderBrush
        {
            get { return winHeaderBrush; }
        }

        public virtual Brush WinTitleBrush
        {
            get { return winTitleBrush; }
        }

        protected virtual Image HeaderLogoImage
        {
            get { return ResMgr.Table.HeaderIcon; }
        }

        protected virtual Image CloseButtonNormalImage
        {
            get { return ResMgr.Table.HeaderCloseBtnNormal; }
        }

        protected bool CanResize { get; set; }

        protected bool ShowHeaderIcon { get; set; }

        protected bool ShowTitle { get; set; }

        /// <summary>
        /// The pressed and hover button setters invalidate only that button's rectangle, and only
        /// when the value actually changes, so repeated mouse moves over the same button cause no
        /// repaint.
        /// </summary>
        protected bool MouseDownBtnClose
        {
            get { return mouseDownBtnClose; }
            private set
            {
                if (mouseDownBtnClose != value)
                {
                    mouseDownBtnClose = value;
                    Invalidate(GetCloseButtonRect());
                }
            }
        }

        protected bool MouseDownBtnMax
        {
            get { return mouseDownBtnMax; }
            private set
            {
                if (mouseDownBtnMax != value)
                {
                    mouseDownBtnMax = value;
                    Invalidate(GetMaxButtonRect());
                }
            }
        }

        protected bool MouseDownBtnMin
        {
            get { return mouseDownBtnMin; }
            private set
            {
                if (mouseDownBtnMin != value)
                {
                    mouseDownBtnMin = value;
                    Invalidate(GetMinButtonRect());
                }
            }
        }

        protected bool MouseHoverBtnClose
        {
            get { return mouseHoverBtnClose; }
            private set
            {
                if (mouseHoverBtnClose != value)
                {
                    mouseHoverBtnClose = value;
                    Invalidate(GetCloseButtonRect());
                }
            }
        }

        protected bool MouseHoverBtnMax
        {
            get { return mouseHoverBtnMax; }
            private set
            {
                if (mouseHoverBtnMax != value)
                {
                    mouseHoverBtnMax = value;
                    Invalidate(GetMaxButtonRect());
                }
            }
        }

        protected bool MouseHoverBtnMin
        {
            get { return mouseHoverBtnMin; }
            private set
            {
                if (mouseHoverBtnMin != value)
                {
                    mouseHoverBtnMin = value;
                    Invalidate(GetMinButtonRect());
                }
            }
        }

        /// <summary>
        /// Unlike the button flags, changing this flag repaints nothing.
        /// </summary>
        protected bool MouseHoverTitle
        {
            get { return mouseHoverTitle; }
            set
            {
                if (mouseHoverTitle != value)
                {
                    mouseHoverTitle = value;
                }
            }
        }

        protected bool MouseHoverIcon
        {
            get { return mouseHoverIcon; }
            set
            {
                if (mouseHoverIcon != value)
                {
                    mouseHoverIcon = value;

                    // The tooltip shows the full Text only while the pointer is over the icon and
                    // the last paint found the title too wide for its rectangle. Otherwise the
                    // empty string clears it.
                    toolTip.SetToolTip(this, mouseHoverIcon && needTitleTooltip ? this.Text : "");
                }
            }
        }

        #endregion

        #region private properties

        /// <summary>
        /// NoWrap keeps the title on one line. Combined with the EllipsisCharacter trimming that
        /// TitleAlign sets, a long title ends in an ellipsis.
        /// </summary>
        private StringFormat titleTextFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
        #endregion

        #region members

        private TextAlign titleAlign;

        /// <summary>
        /// Set in OnPaint by measuring the title and read by MouseHoverIcon to decide whether a
        /// tooltip is needed.
        /// </summary>
        private bool needTitleTooltip;
        private bool mouseDownBtnClose;
        private bool mouseDownBtnMax;
        private bool mouseDownBtnMin;
        private bool mouseHoverBtnClose;
        private bool mouseHoverBtnMax;
        private bool mouseHoverBtnMin;
        private bool mouseHoverTitle;
        private bool mouseHoverIcon;

        /// <summary>
        /// Static brushes, so every FrameForm instance shares them.
        /// </summary>
        private static Brush winHeaderBrush        = new SolidBrush(ResMgr.Table.WinHeaderBackColor);
        private static Brush winTitleBrush         = new SolidBrush(ResMgr.Table.WinHeaderForeColor);
        private static Brush closeBtnHoverBrush    = new SolidBrush(ResMgr.Table.CloseBtnHoverColor);
        private static Brush closeBtnDownBrush     = new SolidBrush(ResMgr.Table.CloseBtnDownColor);
        protected static readonly Brush btnHoverBrush = new SolidBrush(ResMgr.Table.MinBtnHoverColor);
        protected static readonly Brush btnDownBrush  = new SolidBrush(ResMgr.Table.MinBtnDownColor);

        /// <summary>
        /// Size of each header button. Buttons are placed right to left from the form's right edge,
        /// in steps of this width.
        /// </summary>
        protected readonly static Size DefaultButtonSize = DpiHelper.GetScaledSize(36, 36);

        #endregion

        #region constructor & destructor

        /// <summary>
        /// Turns on user painting with double buffering so OnPaint draws the whole frame itself,
        /// then removes the native border and applies the default look. BackColor set here replaces
        /// the White set in InitializeComponent.
        /// </summary>
        public FrameForm()
            : base()
        {
            InitializeComponent(); 
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            Icon                    = ResMgr.Table.AppIcon;
            FormBorderStyle         = FormBorderStyle.None;
            // Caps the size so a maximized form fits the primary screen's working area.
            MaximumSize             = Screen.PrimaryScreen.WorkingArea.Size;
            Padding                 = new Padding(0, FrameForm.HEADER_HEIGHT, 0, 0);
            Font                    = Fonts.Font12;
            TitleAlign              = TextAlign.Left;
            BackColor               = ResMgr.Table.ContentBackColor;
            ForeColor               = ResMgr.Table.ContentForeColor;

            CanResize               = false;
            ShowHeaderIcon          = true;
            ShowTitle               = true;
        }

        #endregion

        #region override methods

        /// <summary>
        /// Each time a handle is created, adds the minimize box bit to whatever style the base form
        /// returns.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams p = base.CreateParams;
                p.Style |= WS_MINIMIZEBOX;
                return p;
            }
        }

        /// <summary>
        /// Re-applies Padding and MaximumSize after derived constructors have run, since they may
        /// have changed them. It also repaints the title area whenever LanguageHelper raises
        /// LanguageChanged.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Padding                 = new Padding(0, HEADER_HEIGHT, 0, 0);
            MaximumSize             = Screen.PrimaryScreen.WorkingArea.Size;

            LanguageHelper.LanguageChanged += () => { Invalidate(GetTitleRect()); };
        }

        /// <summary>
        /// Invalidates each non-zero padding strip plus one pixel, so the header is repainted
        /// across the new width with buttons that follow the right edge. For example, Width 400 and
        /// top padding 36 give the rectangle (0,0,400,37).
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Padding.Top > 0)
            {
                Invalidate(new Rectangle(0, 0, Width, Padding.Top + 1));
            }
            if (Padding.Left > 0)
            {
                Invalidate(new Rectangle(0, 0, Padding.Left + 1, Height));
            }
            if (Padding.Bottom > 0)
            {
                Invalidate(new Rectangle(0, Height - 1 - Padding.Bottom, Width, Padding.Bottom));
            }
            if (Padding.Right > 0)
            {
                Invalidate(new Rectangle(Width - 1 - Padding.Right, 0, Padding.Right, Height));
            }
        }

        protected virtual void OnCloseButtonClicked()
        {
            DoClose();
        }

        /// <summary>
        /// Hover is resolved in the order close, maximize, minimize, title, icon. A flag can be
        /// true only if no earlier one matched, so at most one is set. Maximize and minimize also
        /// need their box enabled.
        /// </summary>
        private void CheckMouseLocation(Point pos)
        {
            MouseHoverBtnClose  = GetCloseButtonRect().Contains(pos);
            MouseHoverBtnMax    = MaximizeBox && !MouseHoverBtnClose && GetMaxButtonRect().Contains(pos);
            MouseHoverBtnMin    = MinimizeBox && !MouseHoverBtnClose && !MouseHoverBtnMax && GetMinButtonRect().Contains(pos);
            MouseHoverTitle     = !MouseHoverBtnClose && !MouseHoverBtnMax && !MouseHoverBtnMin && GetTitleRect().Contains(pos);
            MouseHoverIcon      = !MouseHoverBtnClose && !MouseHoverBtnMax && !MouseHoverBtnMin && !MouseHoverTitle && GetIconRect().Contains(pos);
        }
        
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            CheckMouseLocation(e.Location);
        }

        /// <summary>
        /// Close is tested against its rectangle directly. Maximize and minimize rely on the hover
        /// flags from the last CheckMouseLocation, so they count as pressed only if a mouse move
        /// over them came first.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            MouseDownBtnClose  = GetCloseButtonRect().Contains(e.Location);
            MouseDownBtnMax    = MaximizeBox && MouseHoverBtnMax;
            MouseDownBtnMin    = MinimizeBox && MouseHoverBtnMin;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Only the button hover flags are cleared; the title and icon flags keep their values.
            MouseHoverBtnMax   = MouseHoverBtnMin = MouseHoverBtnClose = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Clears every pressed flag on any release, wherever the pointer is.
            MouseDownBtnMax    = MouseDownBtnMin = MouseDownBtnClose = false;
        }

        /// <summary>
        /// Refreshes the hover flags at the click position first, so the maximize and minimize
        /// branches see the current position. Close takes precedence. Maximize toggles between
        /// Normal and Maximized and does nothing from Minimized.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            CheckMouseLocation(e.Location);
            // close
            if (GetCloseButtonRect().Contains(e.Location))
            {
                OnCloseButtonClicked();
            }
            // maximize
            else if (MouseHoverBtnMax)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                }
                else if (WindowState == FormWindowState.Normal)
                {
                    WindowState = FormWindowState.Maximized;
                }
            }
            // minimize
            else if (MouseHoverBtnMin)
            {
                WindowState = FormWindowState.Minimized;
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            Invalidate();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Invalidate();
        }

        /// <summary>
        /// Win32 message and hit-test codes handled in WndProc and WmNcHitTest.
        /// </summary>
        private const int WIN32_WM_NCHITTEST      = 0x84;
        private const int WIN32_WM_SYSCOMMAND     = 0x0112;
        private const int WIN32_HTCAPTION         = 0x02;
        private const int WIN32_HTBOTTOMRIGHT     = 0x11;
        private const int WIN32_SC_MAXIMIZE2      = 0xF032;

        /// <summary>
        /// When skip is true, base.WndProc is not called. A handled hit test keeps the m.Result set
        /// here, and the system command WIN32_SC_MAXIMIZE2 is dropped while MaximizeBox is false.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            bool skip = false;
            switch (m.Msg)
            {
                   case WIN32_WM_NCHITTEST:
                       skip = WmNcHitTest(ref m);
                       break;
                
                    case WIN32_WM_SYSCOMMAND:
                        if (m.WParam == (IntPtr)WIN32_SC_MAXIMIZE2 && !(MaximizeBox))
                        {
                            m.WParam = IntPtr.Zero;
                            skip = true;
                        }
                        break;
            }
            if (!skip)
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Paints in this order: background, header strip, icon, title, buttons, then the disabled
        /// mask on top of everything.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(BackColor);
            e.Graphics.FillRectangle(WinHeaderBrush, 0, 0, Width, HEADER_HEIGHT);
            if (ShowHeaderIcon)
            {
                e.Graphics.DrawImage(HeaderLogoImage, GetIconRect());
            }
            if (ShowTitle && !string.IsNullOrEmpty(Text))
            {
                var titleRect = GetTitleRect();
                // Measures against a 10000-pixel layout width so the text isn't trimmed while
                // measuring. A natural width wider than the title rectangle sets needTitleTooltip.
                // The measurement uses the rectangle before the shift below.
                needTitleTooltip = e.Graphics.MeasureString(Text, Fonts.Font14, 10000, titleTextFormat).Width > titleRect.Width;
                // Moves the text down 2 pixels for drawing only.
                titleRect.Y += 2;
                e.Graphics.DrawString(Text, Fonts.Font14, WinTitleBrush, titleRect, titleTextFormat);
            }
            DrawButtons(e.Graphics);
            if (!CanFocus)
            {
                e.Graphics.FillRectangle(disabledMaskingBrush, ClientRectangle);
            }
        }

        /// <summary>
        /// For each button, pressed takes precedence over hover. The state brush fills the button
        /// rectangle, then a 10x10 scaled glyph is drawn centered. For example, a 36-wide button at
        /// x=364 with a 10-wide glyph draws the glyph at x=364+13=377.
        /// </summary>
        protected virtual void DrawButtons(Graphics graphics)
        {
            // close
            Rectangle rectBtn = GetCloseButtonRect();
            // The normal close image comes from a virtual property so derived forms can replace
            // it. The pressed and hover images come from the resource table. A null image draws
            // nothing.
            Image image = CloseButtonNormalImage;
            if (MouseDownBtnClose)
            {
                image = ResMgr.Table.HeaderCloseBtnDown;
                graphics.FillRectangle(closeBtnDownBrush, rectBtn);
            }
            else if (MouseHoverBtnClose)
            {
                image = ResMgr.Table.HeaderCloseBtnHover;
                graphics.FillRectangle(closeBtnHoverBrush, rectBtn);
            }
            if (image != null)
            {
                var imageSize = DpiHelper.GetScaledSize(10, 10);
                rectBtn       = new Rectangle((rectBtn.Left + (rectBtn.Width - imageSize.Width) / 2),
                                              rectBtn.Top + (rectBtn.Height - imageSize.Height) / 2,
                                              imageSize.Width,
                                              imageSize.Height);

                graphics.DrawImage(image, rectBtn);
            }
            // maximize
            if (MaximizeBox)
            {
                rectBtn = GetMaxButtonRect();
                // While maximized, the restore glyphs replace the maximize glyphs in every state.
                bool isMax = (WindowState == FormWindowState.Maximized);
                image      = isMax ? ResMgr.Table.HeaderRestoreBtnNormal : ResMgr.Table.HeaderMaxBtnNormal;
                if (MouseDownBtnMax)
                {
                    image = isMax ? ResMgr.Table.HeaderRestoreBtnDown : ResMgr.Table.HeaderMaxBtnDown;
                    graphics.FillRectangle(btnDownBrush, rectBtn);
                }
                else if (MouseHoverBtnMax)
                {
                    image = isMax ? ResMgr.Table.HeaderRestoreBtnHover : ResMgr.Table.HeaderMaxBtnHover;
                    graphics.FillRectangle(btnHoverBrush, rectBtn);
                }
                if (image != null)
                {
                    var imageSize = DpiHelper.GetScaledSize(10, 10);
                    rectBtn       = new Rectangle((rectBtn.Left + (rectBtn.Width - imageSize.Width) / 2),
                                                  rectBtn.Top + (rectBtn.Height - imageSize.Height) / 2,
                                                  imageSize.Width,
                                                  imageSize.Height);

                    graphics.DrawImage(image, rectBtn);
                }
            }
            // minimize
            if (MinimizeBox)
            {
                rectBtn = GetMinButtonRect();
                image   = ResMgr.Table.HeaderMinBtnNormal;
                if (MouseDownBtnMin)
                {
                    image = ResMgr.Table.HeaderMinBtnDown;
                    graphics.FillRectangle(btnDownBrush, rectBtn);
                }
                else if (MouseHoverBtnMin)
                {
                    image = ResMgr.Table.HeaderMinBtnHover;
                    graphics.FillRectangle(btnHoverBrush, rectBtn);
                }
                if (image != null)
                {
                    var imageSize = DpiHelper.GetScaledSize(10, 10);
                    rectBtn       = new Rectangle((rectBtn.Left + (rectBtn.Width - imageSize.Width) / 2),
                                                  rectBtn.Top + (rectBtn.Height - imageSize.Height) / 2,
                                                  imageSize.Width,
                                                  imageSize.Height);

                    graphics.DrawImage(image, rectBtn);
                }
            }
        }

        /// <summary>
        /// The close button is always the rightmost. With Width 400, a 36x36 button and a 36-pixel
        /// header, the result is (364,0,36,36).
        /// </summary>
        protected virtual Rectangle GetCloseButtonRect()
        {
            const int w = 0;
            return new Rectangle(Width - w - FrameForm.DefaultButtonSize.Width,
                                 (HEADER_HEIGHT - FrameForm.DefaultButtonSize.Height) / 2,
                                 FrameForm.DefaultButtonSize.Width,
                                 FrameForm.DefaultButtonSize.Height);
        }

        /// <summary>
        /// Returns Rectangle.Empty without a maximize box, so Contains never matches. Otherwise the
        /// button is second from the right, e.g. x=328 at Width 400.
        /// </summary>
        protected virtual Rectangle GetMaxButtonRect()
        {
            if (!MaximizeBox)
            {
                return Rectangle.Empty;
            }
            return new Rectangle((Width - FrameForm.DefaultButtonSize.Width * 2),
                                 (HEADER_HEIGHT - FrameForm.DefaultButtonSize.Height) / 2,
                                 FrameForm.DefaultButtonSize.Width,
                                 FrameForm.DefaultButtonSize.Height);
        }

        /// <summary>
        /// Without a maximize box, minimize takes the second slot (Width − 2×36 = 328 at Width
        /// 400). Otherwise it is third (Width − 108 = 292).
        /// </summary>
        protected virtual Rectangle GetMinButtonRect()
        {
            if (!MinimizeBox)
            {
                return Rectangle.Empty;
            }
            if (!MaximizeBox)
            {
                return new Rectangle((Width - FrameForm.DefaultButtonSize.Width * 2),
                                     (HEADER_HEIGHT - FrameForm.DefaultButtonSize.Height) / 2,
                                     FrameForm.DefaultButtonSize.Width,
                                     FrameForm.DefaultButtonSize.Height);
            }
            return new Rectangle((Width - FrameForm.DefaultButtonSize.Width * 3),
                                 (HEADER_HEIGHT - FrameForm.DefaultButtonSize.Height) / 2,
                                 FrameForm.DefaultButtonSize.Width,
                                 FrameForm.DefaultButtonSize.Height);
        }

        /// <summary>
        /// The title spans from after the icon to just before the buttons, with a margin on each
        /// side. With values 16, 22 and 8, Width 400 and both boxes shown: left = 38+8 = 46 and
        /// right = 400−108−8 = 284, from y=1 to HEADER_HEIGHT−1.
        /// </summary>
        protected virtual Rectangle GetTitleRect()
        {
            int left  = DpiHelper.GetScaledValue(16, ScaleXY.X) + FrameForm.iconSize.Width;
            int right = Width - FrameForm.DefaultButtonSize.Width;
            if (MaximizeBox)
            {
                right -= FrameForm.DefaultButtonSize.Width;
            }
            if (MinimizeBox)
            {
                right -= FrameForm.DefaultButtonSize.Width;
            }
            var textMargin = DpiHelper.GetScaledValue(8, ScaleXY.X);
            return Rectangle.FromLTRB((left + textMargin), 1, (right - textMargin), (HEADER_HEIGHT - 1));
        }

        /// <summary>
        /// Placed 16 scaled pixels from the left and centered vertically in the header, plus one
        /// pixel.
        /// </summary>
        private Rectangle GetIconRect()
        {
            return new Rectangle(DpiHelper.GetScaledValue(16, ScaleXY.X), 
                                 ((HEADER_HEIGHT - FrameForm.iconSize.Height) / 2) + 1, 
                                 FrameForm.iconSize.Width,
                                 FrameForm.iconSize.Height);
        }

        /// <summary>
        /// Returns true only when it sets m.Result itself, and false to let the base do the default
        /// hit test. The title area reports a caption hit, so the system drags the window there.
        /// Because the pointer is then non-client and OnMouseMove does not fire, the hover flags
        /// are updated here instead.
        /// </summary>
        private bool WmNcHitTest(ref Message m)
        {
            // LParam packs the screen x in the low 16 bits and y in the high 16 bits; the point is
            // then converted to client coordinates.
            int lParam     = m.LParam.ToInt32();
            var pt         = new Point(LOWORD(lParam), HIWORD(lParam));
            pt             = this.PointToClient(pt);

            Rectangle rect  = GetTitleRect();
            if (rect.Contains(pt))
            {
                m.Result = new IntPtr(WIN32_HTCAPTION);
                MouseHoverBtnClose = MouseHoverBtnMax = MouseHoverBtnMin = MouseHoverIcon = false;
                MouseHoverTitle    = true;
                return true;
            }
            // When ShowHeaderIcon is false, the icon's rectangle also reports a caption hit and
            // sets the icon hover flag.
            if (!ShowHeaderIcon)
            {
                rect = GetIconRect();
                if (rect.Contains(pt))
                {
                    m.Result           = new IntPtr(WIN32_HTCAPTION);
                    MouseHoverBtnClose = MouseHoverBtnMax = MouseHoverBtnMin = MouseHoverTitle = false;
                    MouseHoverIcon     = true;
                    return true;
                }
            }
            if (CanResize)
            {
                // With Width 400, Height 300 and BorderMargin 8, the grip is x > 392 and y > 292.
                if ((pt.X > this.Width - BorderMargin) && (pt.Y > this.Height - BorderMargin))
                {
                    m.Result = new IntPtr(WIN32_HTBOTTOMRIGHT);
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region dispose methods

        /// <summary>
        /// Disposing the designer container also disposes the toolTip created in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region UI methods

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Creates the tooltip inside the components container. The constructor sets its own values
        /// for BackColor and other properties after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // FrameForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "FrameForm";
            this.Text = "FrameForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
