/*
 * The exit question shown when the main window closes, with a box that turns the question off
 * (AppConfig.AppExitConfirm).
 */
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.AirPlayer.Controls;
using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer
{
    public class CloseActionForm : PopupFrameForm
    {
        private readonly Label lblQuestion = new Label();
        private readonly CheckBox chkDontAsk = new CheckBox();
        private readonly ImageButtonEx btnYes = new ImageButtonEx();
        private readonly ImageButtonEx btnNo = new ImageButtonEx();

        /// <summary>
        /// True when the user chooses to exit.
        /// </summary>
        public static bool WarnForExit(Form owner)
        {
            using (CloseActionForm frm = new CloseActionForm())
            {
                frm.TopMost = owner.TopMost;
                frm.StartPosition = owner.Visible ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                bool exit = frm.ShowDialog(owner) == DialogResult.Yes;
                if (exit && frm.chkDontAsk.Checked)
                {
                    AppConfig.AppExitConfirm = false;
                }
                return exit;
            }
        }

        private CloseActionForm()
        {
            Text = App.Name;
            ClientSize = DpiHelper.GetScaledSize(400, 170);
            int margin = DpiHelper.GetScaledValue(20, ScaleXY.X);

            lblQuestion.Text = Lang.Get("ExitConfirm");
            lblQuestion.Font = Fonts.Font14;
            lblQuestion.Bounds = new Rectangle(margin, HEADER_HEIGHT + margin, ClientSize.Width - 2 * margin, DpiHelper.GetScaledValue(40, ScaleXY.Y));

            chkDontAsk.Text = Lang.Get("DontAskAgain");
            chkDontAsk.Bounds = new Rectangle(margin, lblQuestion.Bottom, ClientSize.Width - 2 * margin, DpiHelper.GetScaledValue(24, ScaleXY.Y));

            Size buttonSize = DpiHelper.GetScaledSize(100, 28);
            int top = ClientSize.Height - margin - buttonSize.Height;
            btnNo.Text = Lang.Get("No");
            btnNo.DialogResult = DialogResult.No;
            btnNo.BackColorTheme = ImageButtonEx.EnumBackColorTheme.LightGray;
            btnNo.ForeColorTheme = ImageButtonEx.EnumForeColorTheme.Dark;
            btnNo.Bounds = new Rectangle(new Point(ClientSize.Width - margin - buttonSize.Width, top), buttonSize);
            btnYes.Text = Lang.Get("Yes");
            btnYes.DialogResult = DialogResult.Yes;
            btnYes.Bounds = new Rectangle(new Point(btnNo.Left - margin / 2 - buttonSize.Width, top), buttonSize);

            Controls.AddRange(new Control[] { lblQuestion, chkDontAsk, btnYes, btnNo });
            AcceptButton = btnYes;
            CancelButton = btnNo;
        }
    }
}
