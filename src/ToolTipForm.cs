/*
 * A borderless, topmost layered window that shows one line of text in a dark translucent box with
 * a small downward triangle at the bottom center. Setting Text resizes the window to the measured
 * text width plus side margins. It then paints the background and text into a bitmap, which is
 * handed to UpdateLayeredWindow. ShowAtCenter places the window so the triangle's tip sits at the
 * given point and shows it without taking focus. Margins, box height and triangle size are
 * DPI-scaled once, when the type is first used.
 */
using Zenvitor.AirPlayer.BaseForms;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// 界面元素说明浮动窗口
    /// </summary>
    public class ToolTipForm : LayeredForm
    {

        /// <summary>
        /// Computed once through DpiHelper and fixed for the life of the process. At 96 DPI the
        /// values are 20, 32 and 8×6.
        /// </summary>
        private static readonly int HMARGIN = DpiHelper.GetScaledValue(20, ScaleXY.X);
        private static readonly int RECTHEIGHT = DpiHelper.GetScaledValue(32, ScaleXY.Y);
        private static readonly Size TRISIZE = DpiHelper.GetScaledSize(8, 6);
        private static Pen borderPen = new Pen(Color.FromArgb(103, 103, 103), 2);
        private static System.Drawing.Brush textBrush = Brushes.White;
        /// <summary>
        /// Alpha 212 of 255 gives a mostly opaque black box.
        /// </summary>
        private static Brush backBrush = new SolidBrush(Color.FromArgb(212, 0, 0, 0));
        /// <summary>
        /// Single-line text that may spill past its rectangle rather than being cut off.
        /// </summary>
        private static StringFormat strFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
        private System.ComponentModel.IContainer components;

        static ToolTipForm()
        {
            strFormat.Alignment = StringAlignment.Center;
            strFormat.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// ToolTipForm实例的构造函数
        /// </summary>
        public ToolTipForm()
        {
            this.InitializeComponent();

            StartPosition = FormStartPosition.Manual;
            this.Font = Fonts.Font12;

            this.TopMost = true;
        }

        /// <summary>
        /// 显示ToolTip窗口，中间底部位于(x, y)
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void ShowAtCenter(int x, int y)
        {
            // Example: a window of 120×38 and the point (500, 300) give Location (440, 262). The
            // bottom edge is at y and horizontally centered on x.
            Location = new Point(x - Width / 2, y - Height);

            // With empty text the window is moved but not shown.
            if (!string.IsNullOrEmpty(Text))
            {
                User32.ShowWindow(Handle, ShowWindowCommand.ShowNoActivate);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Assigns rather than ORs, so any extended styles set by the base class are
                // replaced.
                cp.ExStyle = 0x00080088;
                return cp;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The size must be set before Draw, because Draw builds its bitmap from Width and
            // Height.
            UpdateWindowSize();
            Draw();
        }

        private void UpdateWindowSize()
        {
            // At 96 DPI the height is 32 + 6 = 38 and the width is 40 plus the text width. Even
            // empty text leaves a 40×38 window.
            Size size = new Size(HMARGIN * 2, RECTHEIGHT + TRISIZE.Height);
            if (!string.IsNullOrEmpty(Text))
            {
                using (var graphics = CreateGraphics())
                {
                    // ToSize truncates the measured width, so up to just under one pixel can be
                    // lost.
                    Size textSize = graphics.MeasureString(Text, Font).ToSize();
                    size.Width += textSize.Width;
                }
            }

            Size = size;
        }

        /// <summary>
        /// 绘制窗口
        /// </summary>
        private void Draw()
        {
            using (var bmp = new Bitmap(Width, Height))
            {
                using (var graphics = Graphics.FromImage(bmp))
                {
                    // background
                    DrawBackground(graphics);

                    // text
                    DrawText(graphics);
                }

                UpdateLayeredWindow(bmp);
            }
        }

        private void DrawBackground(Graphics graphics)
        {
            using (var path = new GraphicsPath())
            {
                // v mark
                var pts = new Point[] { new Point(0, 0), new Point(0, RECTHEIGHT - 1),
                    new Point((Width - TRISIZE.Width) /2, RECTHEIGHT - 1), new Point(Width / 2, Height - 1),
                    new Point((Width + TRISIZE.Width) /2, RECTHEIGHT - 1),
                    new Point(Width -1, RECTHEIGHT - 1), new Point(Width - 1, 0)};

                path.AddLines(pts);
                path.CloseFigure();

                using (var region = new System.Drawing.Region(path))
                {
                    // The fill runs before anti-aliasing is turned on, so only the border line is
                    // smoothed.
                    graphics.FillRegion(backBrush, region);
                }

                // anti alias
                graphics.SmoothingMode = SmoothingMode.AntiAlias;

                graphics.DrawPath(borderPen, path);
            }
        }

        private void DrawText(Graphics graphics)
        {
            if (!string.IsNullOrEmpty(Text))
            {
                // The text is centered in the box part only, above the triangle.
                var rect = new Rectangle(0, 0, Width, RECTHEIGHT);

                graphics.DrawString(Text, Font, textBrush, rect, strFormat);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting Text here already triggers OnTextChanged, which sizes and draws with the default
        /// font before the constructor applies Font12. Later Text changes size and draw again with
        /// Font12.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlayingProcessTip";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "PlayingProcessTip";
            this.ResumeLayout(false);
        }

    }

}
