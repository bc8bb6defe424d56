/*
 * About box: the logo, the program's name and version, and its home page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.AirPlayer.Controls;
using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer
{
    public class AboutForm : PopupFrameForm
    {
        public static void ShowForm(Form owner)
        {
            using (AboutForm frm = new AboutForm())
            {
                frm.TopMost = owner.TopMost;
                frm.StartPosition = owner.Visible ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                frm.ShowDialog(owner);
            }
        }

        private AboutForm()
        {
            Text = Lang.Get("About");
            ClientSize = DpiHelper.GetScaledSize(400, 260);
            int margin = DpiHelper.GetScaledValue(20, ScaleXY.X);
            int width = ClientSize.Width - 2 * margin;

            PictureBox picLogo = new PictureBox();
            picLogo.Image = ResMgr.Table.AboutLogo;
            picLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            picLogo.Bounds = new Rectangle(margin, HEADER_HEIGHT + margin / 2, width, DpiHelper.GetScaledValue(72, ScaleXY.Y));

            Label lblName = new Label();
            lblName.Text = App.Name;
            lblName.Font = Fonts.Font18;
            lblName.TextAlign = ContentAlignment.MiddleCenter;
            lblName.Bounds = new Rectangle(margin, picLogo.Bottom, width, DpiHelper.GetScaledValue(32, ScaleXY.Y));

            Label lblVersion = new Label();
            lblVersion.Text = Lang.Get("Version") + " " + App.Version;
            lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            lblVersion.Bounds = new Rectangle(margin, lblName.Bottom, width, DpiHelper.GetScaledValue(24, ScaleXY.Y));

            LinkLabel lnkHome = new LinkLabel();
            lnkHome.Text = Urls.HomePage;
            lnkHome.AutoSize = true; // Mono draws a centred LinkLabel's text away from its link area
            lnkHome.LinkClicked += (s, e) => FileManager.OpenUrl(Urls.HomePage);

            ImageButtonEx btnOK = new ImageButtonEx();
            btnOK.Text = Lang.Get("OK");
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Size = DpiHelper.GetScaledSize(100, 28);
            btnOK.Location = new Point((ClientSize.Width - btnOK.Width) / 2, ClientSize.Height - margin - btnOK.Height);

            Controls.AddRange(new Control[] { picLogo, lblName, lblVersion, lnkHome, btnOK });
            lnkHome.Location = new Point((ClientSize.Width - lnkHome.PreferredWidth) / 2, lblVersion.Bottom + DpiHelper.GetScaledValue(4, ScaleXY.Y));
            AcceptButton = CancelButton = btnOK;
        }
    }
}
