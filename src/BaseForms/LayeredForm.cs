/*
 * Borderless form whose look comes entirely from a bitmap with per-pixel alpha handed to the
 * window, not from normal painting. UpdateLayeredWindow selects the bitmap into a memory DC and
 * passes it, with the form's current position and size, to Win32.UpdateLayeredWindow. It then
 * releases every GDI object it took.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Zenvitor.AirPlayer.BaseForms
{
    public class LayeredForm : BaseForm
    {
        private System.ComponentModel.IContainer components = null;

        public LayeredForm()
            : base()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // CreateParams is read when the handle is created, so these extra extended style
                // bits are present from the window's start.
                cp.ExStyle |= 0x00080020;
                return cp;
            }
        }

        /// <summary>
        /// Null bitmaps are ignored, and any exception from the update is swallowed.
        /// </summary>
        public void UpdateLayeredWindow(Bitmap bitmap)
        {
            if (bitmap != null)
            {
                try
                {
                    InterUpdateLayeredWindow(bitmap);
                }
                catch
                {
                }
            }
        }

        private void InterUpdateLayeredWindow(Bitmap bitmap)
        {
            IntPtr oldBits = IntPtr.Zero;
            IntPtr screenDC = Win32.GetDC(IntPtr.Zero);
            IntPtr hBitmap = IntPtr.Zero;
            IntPtr memDc = Win32.CreateCompatibleDC(screenDC);

            try
            {
                Win32.Point topPos = new Win32.Point(this.Left, this.Top);
                // Position and size come from the form, not from the bitmap, so callers should
                // build the bitmap at the form's current size.
                Win32.Size size = new Win32.Size(this.Width, this.Height);
                Win32.BLENDFUNCTION blend;
                Win32.Point pointSource = new Win32.Point(0, 0);

                // GetHbitmap creates a GDI bitmap that the caller owns, which is why the finally
                // block deletes it.
                hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                oldBits = Win32.SelectObject(memDc, hBitmap);

                blend.BlendOp = Win32.AC_SRC_OVER;
                blend.SourceConstantAlpha = 255;
                blend.AlphaFormat = Win32.AC_SRC_ALPHA;
                blend.BlendFlags = 0;

                Win32.UpdateLayeredWindow(this.Handle, screenDC, ref topPos, ref size, memDc, ref pointSource, 0, ref blend, Win32.ULW_ALPHA);
            }
            finally
            {
                if (hBitmap != IntPtr.Zero)
                {
                    // The previous object goes back into the memory DC before the bitmap is
                    // deleted, because GDI does not delete a bitmap that is still selected into a
                    // DC.
                    Win32.SelectObject(memDc, oldBits);
                    Win32.DeleteObject(hBitmap);
                }
                Win32.ReleaseDC(IntPtr.Zero, screenDC);
                Win32.DeleteDC(memDc);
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
            this.SuspendLayout();
            // 
            // LayeredForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LayeredForm";
            this.Text = "";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
