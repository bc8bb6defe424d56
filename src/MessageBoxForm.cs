/*
 * The program's message box: a popup frame with an icon, the message and the buttons of
 * MessageBoxButtons, answering the DialogResult of the button pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.AirPlayer.Controls;
using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer
{
    public class MessageBoxForm : PopupFrameForm
    {
        private readonly PictureBox picIcon = new PictureBox();
        private readonly Label lblMessage = new Label();
        private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel();

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (MessageBoxForm frm = new MessageBoxForm(text, caption, buttons, icon))
            {
                Form ownerForm = owner as Form;
                if (ownerForm == null || !ownerForm.Visible)
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    return frm.ShowDialog();
                }
                frm.TopMost = ownerForm.TopMost;
                frm.StartPosition = FormStartPosition.CenterParent;
                return frm.ShowDialog(ownerForm);
            }
        }

        private MessageBoxForm(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Text = string.IsNullOrEmpty(caption) ? App.Name : caption;
            ClientSize = DpiHelper.GetScaledSize(420, 180);

            int margin = DpiHelper.GetScaledValue(20, ScaleXY.X);
            Size iconSize = DpiHelper.GetScaledSize(32, 32);
            picIcon.Image = GetIconImage(icon);
            picIcon.SizeMode = PictureBoxSizeMode.Zoom;
            picIcon.Bounds = new Rectangle(new Point(margin, HEADER_HEIGHT + margin), iconSize);
            picIcon.Visible = picIcon.Image != null;

            int textLeft = picIcon.Visible ? picIcon.Right + margin / 2 : margin;
            lblMessage.Text = text;
            lblMessage.Font = Fonts.Font14;
            lblMessage.Bounds = new Rectangle(textLeft, HEADER_HEIGHT + margin, ClientSize.Width - textLeft - margin, DpiHelper.GetScaledValue(80, ScaleXY.Y));

            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Bounds = new Rectangle(margin, ClientSize.Height - DpiHelper.GetScaledValue(48, ScaleXY.Y), ClientSize.Width - 2 * margin, DpiHelper.GetScaledValue(36, ScaleXY.Y));
            DialogResult[] results = GetResults(buttons);
            for (int i = results.Length - 1; i >= 0; --i)
            {
                pnlButtons.Controls.Add(CreateButton(results[i], i == 0, results.Length == 1));
            }
            Controls.AddRange(new Control[] { picIcon, lblMessage, pnlButtons });
        }

        private ImageButtonEx CreateButton(DialogResult result, bool isDefault, bool isOnly)
        {
            ImageButtonEx btn = new ImageButtonEx();
            btn.Text = Lang.Get(result.ToString());
            btn.DialogResult = result;
            btn.Size = DpiHelper.GetScaledSize(100, 28);
            btn.Font = Fonts.Font12;
            if (isDefault)
            {
                AcceptButton = btn;
            }
            else
            {
                btn.BackColorTheme = ImageButtonEx.EnumBackColorTheme.LightGray;
                btn.ForeColorTheme = ImageButtonEx.EnumForeColorTheme.Dark;
            }
            if (result == DialogResult.Cancel || result == DialogResult.No || isOnly)
            {
                CancelButton = btn;
            }
            btn.UpdateWidth();
            return btn;
        }

        /// <summary>
        /// The buttons from left to right, the default one first: Yes and No, or OK.
        /// </summary>
        private static DialogResult[] GetResults(MessageBoxButtons buttons)
        {
            return buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No } : new[] { DialogResult.OK };
        }

        private static Image GetIconImage(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Hand:
                    return ResMgr.Table.MessageBoxError;
                case MessageBoxIcon.Question:
                    return ResMgr.Table.MessageBoxQuestion;
                case MessageBoxIcon.Exclamation:
                    return ResMgr.Table.MessageBoxWarn;
                case MessageBoxIcon.Asterisk:
                    return ResMgr.Table.MessageBoxInfo;
                default:
                    return null;
            }
        }
    }
}
