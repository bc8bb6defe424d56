/*
 * Menu item whose text colour and icon follow three states: normal, hover and disabled. The
 * constructor sets the font, the DPI-scaled padding and the normal colour. Mouse enter and leave
 * swap between the hover and normal image and colour, but only while the item is enabled.
 * OnEnabledChanged picks the normal or disabled pair. The colours come from readonly fields and
 * their public setters discard assignments, so callers change only the images, through
 * NormalImage, HoverImage or SetImages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer.Controls
{
    public class ToolStripMenuItemEx : ToolStripMenuItem
    {
        readonly Color disabledForeColor = Color.Gray;
        readonly Color normalForeColor = Color.FromArgb(153, 153, 153);
        readonly Color hoverForeColor = Color.White;

        Image disabledImage;
        Image normalImage;
        Image hoverlImage;
        
        private IContainer components;

        /// <summary>
        /// Hides the base property; writes are ignored, so the colour changes only through
        /// base.ForeColor in this class's handlers.
        /// </summary>
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set { }
        }

        public Color NormalForeColor
        {
            get { return normalForeColor; }
            set { }
        }

        public Color HoverForeColor
        {
            get { return hoverForeColor; }
            set { }
        }

        public Image NormalImage
        {
            get { return normalImage; }
            set
            {
                normalImage = value;
                // A null value keeps whatever image is already shown, so clearing NormalImage does
                // not remove the icon.
                if (value != null)
                {
                    disabledImage = ToolStripRenderer.CreateDisabledImage(value);
                    Image = Enabled ? value : disabledImage;
                }
            }
        }

        public Image HoverImage
        {
            get { return hoverlImage; }
            set { hoverlImage = value; }
        }

        public void SetImages(Image normalImg, Image hoverImg)
        {
            NormalImage = normalImg;
            HoverImage = hoverImg;
        }

        public ToolStripMenuItemEx()
        {
            InitializeComponent();
            Font = Fonts.Font12;
            Padding = DpiHelper.GetScaledPadding(0, 6, 0, 6);
            // Goes through base because the hidden ForeColor setter ignores writes.
            base.ForeColor = NormalForeColor;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // A disabled item keeps its disabled look under the mouse.
            if (Enabled)
            {
                if (HoverImage != null)
                {
                    Image = HoverImage;
                }
                base.ForeColor = HoverForeColor;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (Enabled)
            {
                // If only HoverImage was set, leaving keeps the hover image, since there is no
                // normal image to go back to.
                if (NormalImage != null)
                {
                    Image = NormalImage;
                }
                base.ForeColor = NormalForeColor;
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Runs on every enable toggle, so it also undoes any hover colour left while the item
            // was disabled.
            base.ForeColor = this.Enabled ? NormalForeColor : disabledForeColor;
            if (NormalImage != null)
            {
                Image = Enabled ? NormalImage : disabledImage;
            }
        }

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
            this.components = new System.ComponentModel.Container();
        }
    }
}
