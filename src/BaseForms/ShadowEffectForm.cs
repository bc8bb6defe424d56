/*
 * Layered window that draws an 8-pixel shadow frame around a ShadowedForm and follows it. The
 * owner's LocationChanged, Resize and VisibleChanged events keep this window 8 pixels larger on
 * every side and matching the owner's visibility. Each resize redraws the frame through
 * ImageRectHelper.DrawRect and UpdateLayeredWindow.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Zenvitor.AirPlayer.Properties;

namespace Zenvitor.AirPlayer.BaseForms
{
    public class ShadowEffectForm : LayeredForm
    {
        private ShadowedForm ownerForm;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shadow thickness per side. An owner of 400x300 at (100,100) gives a 416x316 shadow at
        /// (92,92).
        /// </summary>
        private Padding shadowSize = new Padding(8, 8, 8, 8);
        
        public ShadowEffectForm(ShadowedForm mainFrm)
            : base()
        {
            InitializeComponent();
            ShowInTaskbar = false;
            ownerForm = mainFrm;
            // Owned forms are minimized, restored and closed together with their owner.
            Owner = ownerForm;
            if (ownerForm != null)
            {
                BindMainFormEvents();
                // Called after BindMainFormEvents has sized this window, so the bitmap and the
                // window agree in size.
                UpdateWindow();
            }
        }

        #region  Event Handlers

        private void BindMainFormEvents()
        {
            //绑定mainForm的相关方法
            if (ownerForm == null)
                return;

            // Sets the offset again once the form is shown, in case showing moved the window.
            this.Shown += (s, args) =>
            {
                Location = new Point(ownerForm.Left - shadowSize.Left, ownerForm.Top - shadowSize.Top);
            };

            ownerForm.LocationChanged += (s, args) =>
            {
                Location = new Point(ownerForm.Left - shadowSize.Left, ownerForm.Top - shadowSize.Top);
            };
            ownerForm.Resize += (s, args) =>
            {
                this.Width = ownerForm.Width + shadowSize.Horizontal;
                this.Height = ownerForm.Height + shadowSize.Vertical;

                UpdateWindow();
            };
            ownerForm.VisibleChanged += (s, args) =>
            {
                this.Visible = ownerForm.Visible;
            };

            Visible = ownerForm.Visible;
            Width = ownerForm.Width + shadowSize.Horizontal;
            Height = ownerForm.Height + shadowSize.Vertical;
            Location = new Point(ownerForm.Left - shadowSize.Left, ownerForm.Top - shadowSize.Top);
            // TopMost is copied only here, so later changes to the owner's TopMost are not
            // followed.
            TopMost = ownerForm.TopMost;
        }

        #endregion

        public void UpdateWindow()
        {
            if (ownerForm == null)
                return;

            try
            {

                using (Bitmap bitmap = new Bitmap(ownerForm.Width + shadowSize.Horizontal, ownerForm.Height + shadowSize.Vertical))
                {
                    // A new Bitmap is 32-bit ARGB by default, so this check normally passes; if it
                    // fails, nothing is drawn.
                    if (!Image.IsCanonicalPixelFormat(bitmap.PixelFormat) || !Image.IsAlphaPixelFormat(bitmap.PixelFormat))
                        return;

                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                        // The padding is passed as the margin rectangle DrawRect expects: left,
                        // top, right and bottom widths, not a position.
                        ImageRectHelper.DrawRect(g, Resources.form_shadow, new Rectangle(0, 0, bitmap.Width, bitmap.Height), new Rectangle(shadowSize.Left, shadowSize.Top, shadowSize.Right, shadowSize.Bottom));
                        UpdateLayeredWindow(bitmap);
                    }
                }
            }
            catch
            {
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "";

        }

        #endregion


    }
}
