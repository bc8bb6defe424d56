/*
 * Base form that can turn away close requests from the user but still closes when code asks, and
 * that runs delegates on its UI thread from any thread. DisableUserClose and the private
 * canUserClose flag are set together, and OnFormClosing reads both to decide whether to cancel.
 * DoClose opens the gate just before closing. Changes of the flag are announced through
 * EnableSafeCloseChanged so that windows tied to this one can copy it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Zenvitor.AirPlayer.BaseForms
{
    public class BaseForm : Form
    {
        public delegate void FormCallback();

        private System.ComponentModel.IContainer components = null;

        private bool disableUserClose = false;

        public bool DisableUserClose
        {
            get { return disableUserClose; }
            set
            {
                // Only a real change updates canUserClose and fires the event.
                if (disableUserClose != value)
                {
                    disableUserClose = value;
                    canUserClose = !value;
                    EnableSafeCloseChanged.Invoke(this, EventArgs.Empty);
                }
            }
        }
        
        public event EventHandler EnableSafeCloseChanged = (s, args) => { };
        private bool canUserClose = true;

        public BaseForm()
            : base()
        {
            InitializeComponent();
        }

        public void DoClose()
        {
            // Lets the cancel check in OnFormClosing pass. Nothing resets the flag, so later user
            // closes pass too.
            canUserClose = true;
            this.Close();
        }

        public void SafeInvokeCallback(FormCallback callback)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(callback);
                }
                else
                {
                    callback();
                }
            }
            catch { }
        }

        /// <summary>
        /// Off the UI thread, this queues the callback and returns at once; on the UI thread, the
        /// callback runs inline before returning. Exceptions are swallowed, as in
        /// SafeInvokeCallback.
        /// </summary>
        public void SafeBeginInvokeCallback(FormCallback callback)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(callback);
                }
                else
                {
                    callback();
                }
            }
            catch
            {
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            if(DisableUserClose && e.CloseReason == CloseReason.UserClosing)
            {
                // This is assigned after base has raised FormClosing, so it replaces whatever
                // Cancel value that event's handlers set.
                e.Cancel = !canUserClose;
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
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "BaseForm";
            this.Text = "";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
