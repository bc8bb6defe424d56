/*
 * Form that gets a separate shadow window the first time it becomes visible. It keeps the shadow's
 * close guard equal to its own, hides the shadow unless the window state is Normal, and closes the
 * shadow after it closes itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer.BaseForms
{
    public class ShadowedForm : BaseForm
    {
        private ShadowEffectForm shadow;

        private System.ComponentModel.IContainer components = null;

        public ShadowedForm()
            : base()
        {
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible && !DesignMode && shadow == null)
            {
                // The shadow is created before base.OnVisibleChanged raises VisibleChanged, so the
                // shadow, which subscribes to that event in its constructor, also sees this first
                // change. The null check makes this happen only once.
                shadow = new ShadowEffectForm(this);
                shadow.DisableUserClose = DisableUserClose;
                EnableSafeCloseChanged += (s, args) =>
                {
                    shadow.DisableUserClose = DisableUserClose;
                };
                shadow.Show();
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (shadow != null)
            {
                shadow.Close();
                shadow = null;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (shadow != null)
            {
                // A minimized or maximized window shows no shadow; returning to Normal shows it
                // again.
                shadow.Visible = WindowState == FormWindowState.Normal;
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
            // ShadowedForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ShadowedForm";
            this.Text = "ShadowedForm";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
