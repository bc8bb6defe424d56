/*
 * Owner-drawn button that shows one of several images over a background colour chosen from its
 * state. Mouse enter, leave, down and up set two private flags whose setters repaint on change.
 * OnPaint asks GetBackColor and GetDrawingImage for the colour and image of the current state,
 * checking Enabled first. Tooltip text goes either to a standard ToolTip or to a ToolTipForm shown
 * above the button on hover, and UseSystemToolTip switches between them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Zenvitor.AirPlayer.Controls
{
    [DefaultEvent("Click")]
    public class ImageButton : UserControl
    {
        private static Brush disabledMaskBrush = new SolidBrush(Color.FromArgb(128, 255, 255, 255));

        /// <summary>
        /// Created lazily, on the first hover in custom mode or when text is set in that mode.
        /// </summary>
        private ToolTipForm tipForm;

        private string tooltipText = "";
        private bool useSystemToolTip = true;
        private Color normalBackColor = Color.Transparent;
        private Color hoverBackColor = Color.Transparent;
        private Color downBackColor = Color.Transparent;

        private Image normalImage;
        /// <summary>
        /// Size of the drawn image, independent of the image's own pixels. It starts as 30x30
        /// passed through DpiHelper.GetScaledSize.
        /// </summary>
        private Size imageSize = DpiHelper.GetScaledSize(30, 30);

        private bool mouseIsOn;
        private bool mouseIsDown;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Changing the text sends it to whichever tooltip is active.
        /// </summary>
        public string TooltipText
        {
            get { return tooltipText; }
            set
            {
                if (tooltipText != value)
                {
                    tooltipText = value;
                    OnTooltipTextChanged();
                }
            }
        }

        /// <summary>
        /// True uses the ToolTip component; false uses ToolTipForm on hover.
        /// </summary>
        [DefaultValue(true)]
        public bool UseSystemToolTip
        {
            get { return useSystemToolTip; }
            set
            {
                if (useSystemToolTip != value)
                {
                    useSystemToolTip = value;
                    OnUseSystemToolTipChanged();
                }
            }
        }

        /// <summary>
        /// Background colour when the button is neither hovered nor pressed, and also when it is
        /// disabled. A colour with zero alpha paints nothing.
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        public Color NormalBackColor
        {
            get { return normalBackColor; }
            set
            {
                if (normalBackColor != value)
                {
                    normalBackColor = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(typeof(Color), "Transparent")]
        public Color HoverBackColor
        {
            get { return hoverBackColor; }
            set
            {
                if (hoverBackColor != value)
                {
                    hoverBackColor = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(typeof(Color), "Transparent")]
        public Color DownBackColor
        {
            get { return downBackColor; }
            set
            {
                if (downBackColor != value)
                {
                    downBackColor = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(null)]
        public Image NormalImage
        {
            get { return normalImage; }
            set
            {
                if (normalImage != value)
                {
                    normalImage = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Unlike NormalImage, setting HoverImage, DownImage or DisabledImage does not call
        /// Invalidate, so the new image appears at the next repaint.
        /// </summary>
        [DefaultValue(null)]
        public Image HoverImage { get; set; }

        [DefaultValue(null)]
        public Image DownImage { get; set; }

        [DefaultValue(null)]
        public Image DisabledImage { get; set; }

        private bool MouseIsOn
        {
            get { return mouseIsOn; }
            set
            {
                if (mouseIsOn != value)
                {
                    mouseIsOn = value;

                    // Leaving the button hides the custom tooltip.
                    if (!mouseIsOn && tipForm != null)
                    {
                        tipForm.Hide();
                    }
                    Invalidate();
                }
            }
        }

        private bool MouseIsDown
        {
            get { return mouseIsDown; }
            set
            {
                if (mouseIsDown != value)
                {
                    mouseIsDown = value;
                    Invalidate();
                }
            }
        }

        public Size ImageSize 
        { 
            get { return imageSize; }
            set
            {
                if (imageSize != value)
                {
                    imageSize = value;
                    Invalidate();
                }
            }
        }

        public ImageButton()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DisabledImage defaults to null, which makes the disabled state fall back to NormalImage.
        /// </summary>
        public void SetImages(Image normalImg, Image hoverImg, Image downImg, Image disabledImg = null)
        {
            NormalImage = normalImg;
            HoverImage = hoverImg;
            DownImage = downImg;
            DisabledImage = disabledImg;
        }

        public void SetBackColors(Color normalColor, Color hoverColor, Color downColor)
        {
            NormalBackColor = normalColor;
            HoverBackColor = hoverColor;
            DownBackColor = downColor;
        }

        #region Events

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            MouseIsOn = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseIsOn = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            MouseIsDown = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseIsDown = false;
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);

            if (!UseSystemToolTip)
            {
                // Screen point at the horizontal centre, one pixel above the top edge, passed to
                // ShowAtCenter.
                Point pos = PointToScreen(new Point(Width / 2, -1));
                if (tipForm == null)
                {
                    tipForm = new ToolTipForm();
                    tipForm.Text = TooltipText;
                }

                // Owner is reset on each hover so that it follows the button to whichever form
                // holds it now.
                tipForm.Owner = FindForm();
                if (Enabled && Visible)
                {
                    tipForm.ShowAtCenter(pos.X, pos.Y);
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Enabled selects the disabled image and colour, so a change needs a repaint.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Color backColor = GetBackColor();
            // Zero alpha skips the fill and leaves what base painted; all three colours default to
            // Transparent.
            if (backColor.A > 0)
            {
                using (Brush brush = new SolidBrush(backColor))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }

            Image drawingImage = GetDrawingImage();
            if (drawingImage != null)
            {
                Size size = ImageSize;
                // Centres the image using integer division. A 48x36 client with a 30x30 image
                // draws at (9,3); a larger image gets negative offsets and is clipped.
                e.Graphics.DrawImage(drawingImage, ClientRectangle.Left + (ClientRectangle.Width - size.Width) / 2, ClientRectangle.Top + (ClientRectangle.Height - size.Height) / 2, size.Width, size.Height);
            }

        }
        #endregion

        /// <summary>
        /// Falls back to the next less specific image. Disabled uses DisabledImage, else
        /// NormalImage. Pressed uses DownImage, else HoverImage, else NormalImage. Hovered uses
        /// HoverImage, else NormalImage. Pressed wins over hovered, so the pressed image stays
        /// while the button is held even after the pointer has left.
        /// </summary>
        private Image GetDrawingImage()
        {
            if(!Enabled)
            {
                if(DisabledImage == null)
                    return NormalImage;
                else
                    return DisabledImage;
            }

            if (MouseIsDown)
            {
                if (DownImage == null)
                {
                    if (HoverImage == null)
                        return NormalImage;
                    else
                        return HoverImage;
                }
                else
                    return DownImage;
            }
            else if (MouseIsOn)
            {
                if (HoverImage == null)
                    return NormalImage;
                else
                    return HoverImage;
            }
            else
            {
                return NormalImage;
            }
        }

        /// <summary>
        /// Same order as GetDrawingImage but without fallbacks: disabled gives NormalBackColor,
        /// then come pressed, hovered and normal.
        /// </summary>
        private Color GetBackColor()
        {
            if(!Enabled)
            {
                return NormalBackColor;
            }

            if (MouseIsDown)
            {
                return DownBackColor;
            }
            else if (MouseIsOn)
            {
                return HoverBackColor;
            }
            else
            {
                return NormalBackColor;
            }
        }

        private void OnTooltipTextChanged()
        {
            if (UseSystemToolTip)
            {
                toolTip.SetToolTip(this, TooltipText);
            }
            else
            {
                // In custom mode the text is kept on the ToolTipForm, created here if needed,
                // instead of on the ToolTip component.
                if (tipForm == null)
                {
                    tipForm = new ToolTipForm();
                }
                tipForm.Text = tooltipText;
            }
        }

        /// <summary>
        /// Switching to custom mode clears the ToolTip component's text and gives the text to the
        /// custom form, if there is one. Switching back hides the custom form and gives the text to
        /// the ToolTip component again.
        /// </summary>
        private void OnUseSystemToolTipChanged()
        {
            if (!UseSystemToolTip)
            {
                toolTip.SetToolTip(this, "");
                if (tipForm != null)
                {
                    tipForm.Text = TooltipText;
                }
            }
            else
            {
                if (tipForm != null)
                {
                    tipForm.Hide();
                }
                toolTip.SetToolTip(this, TooltipText);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (tipForm != null))
            {
                tipForm.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Default size is 48x36. The ToolTip belongs to components and is disposed with the
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ImageButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ImageButton";
            this.Size = new System.Drawing.Size(48, 36);
            this.ResumeLayout(false);

        }
    }
}
