/*
 * Text button in one of the dialog colour themes, with an optional icon before the text. It is a
 * Button, so DialogResult works and it can serve as a form's AcceptButton or CancelButton.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer.Controls
{
    public class ImageButtonEx : Button
    {
        public enum EnumBackColorTheme
        {
            Black,
            LightGray,
            Green,
            Cyan
        }

        public enum EnumForeColorTheme
        {
            Light,
            Dark
        }

        private EnumBackColorTheme backColorTheme = EnumBackColorTheme.Black;
        private EnumForeColorTheme foreColorTheme = EnumForeColorTheme.Light;

        public ImageButtonEx()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            Cursor = Cursors.Hand;
            UseVisualStyleBackColor = false;
            ApplyTheme();
        }

        [DefaultValue(EnumBackColorTheme.Black)]
        public EnumBackColorTheme BackColorTheme
        {
            get { return backColorTheme; }
            set { backColorTheme = value; ApplyTheme(); }
        }

        [DefaultValue(EnumForeColorTheme.Light)]
        public EnumForeColorTheme ForeColorTheme
        {
            get { return foreColorTheme; }
            set { foreColorTheme = value; ApplyTheme(); }
        }

        /// <summary>
        /// Drawn before the text; null shows the text alone.
        /// </summary>
        public Image Icon
        {
            get { return Image; }
            set { Image = value; }
        }

        /// <summary>
        /// Widens the button to fit its text (and icon), never below its designed width.
        /// </summary>
        public void UpdateWidth()
        {
            int width = TextRenderer.MeasureText(Text, Font).Width + DpiHelper.GetScaledValue(24, ScaleXY.X);
            if (Image != null)
            {
                width += Image.Width + DpiHelper.GetScaledValue(4, ScaleXY.X);
            }
            if (width > Width)
            {
                Width = width;
            }
        }

        private void ApplyTheme()
        {
            Color back, hover;
            switch (backColorTheme)
            {
                case EnumBackColorTheme.LightGray:
                    back = Color.FromArgb(0xe5, 0xe5, 0xe5);
                    hover = Color.FromArgb(0xd5, 0xd5, 0xd5);
                    break;
                case EnumBackColorTheme.Green:
                    back = Color.FromArgb(0x4c, 0xaf, 0x50);
                    hover = Color.FromArgb(0x43, 0xa0, 0x47);
                    break;
                case EnumBackColorTheme.Cyan:
                    back = Color.FromArgb(0x72, 0xbe, 0xd4);
                    hover = Color.FromArgb(0x62, 0xae, 0xc4);
                    break;
                default:
                    back = Color.FromArgb(0x22, 0x22, 0x22);
                    hover = Color.FromArgb(0x44, 0x44, 0x44);
                    break;
            }
            BackColor = back;
            FlatAppearance.MouseOverBackColor = hover;
            FlatAppearance.MouseDownBackColor = hover;
            ForeColor = foreColorTheme == EnumForeColorTheme.Dark ? Color.FromArgb(0x33, 0x33, 0x33) : Color.White;
        }
    }
}
