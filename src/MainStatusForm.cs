/*
 * The status bar that floats over the bottom of the main window's content: the connection status on
 * the left, the recording status on the right with a red dot while recording. Like MainToolForm it
 * auto-hides while a session is showing, and switches to the dark style then.
 */
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.WinMirror.Utils;

namespace Zenvitor.AirPlayer
{
    public class MainStatusForm : AutoHideForm
    {
        private string connectStatus = "";
        private string recStatus = "";
        private bool showRecIndicator;
        private bool darkStyle;
        private bool showTopLine = true;

        public MainStatusForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Font = Fonts.Font12;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            UpdateColors();
        }

        public bool DarkStyle
        {
            get { return darkStyle; }
            set
            {
                darkStyle = value;
                UpdateColors();
            }
        }

        /// <summary>
        /// A thin separator along the top edge, shown over the white help page.
        /// </summary>
        public bool ShowTopLine
        {
            get { return showTopLine; }
            set
            {
                showTopLine = value;
                Invalidate();
            }
        }

        public void SetConnectStatus(string text)
        {
            connectStatus = text ?? "";
            Invalidate();
        }

        public void SetRecStatus(string text)
        {
            recStatus = text ?? "";
            Invalidate();
        }

        public void ShowRecIndicator(bool show)
        {
            showRecIndicator = show;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = ClientRectangle;
            int margin = DpiHelper.GetScaledValue(10, ScaleXY.X);
            if (showTopLine)
            {
                using (Pen pen = new Pen(ResMgr.Table.ContentSeperatorColor))
                {
                    e.Graphics.DrawLine(pen, area.Left, area.Top, area.Right, area.Top);
                }
            }
            TextRenderer.DrawText(e.Graphics, connectStatus, Font, new Rectangle(area.Left + margin, area.Top, area.Width / 2 - margin, area.Height), ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            Size textSize = TextRenderer.MeasureText(recStatus, Font);
            int textLeft = area.Right - margin - textSize.Width;
            TextRenderer.DrawText(e.Graphics, recStatus, Font, new Rectangle(textLeft, area.Top, textSize.Width, area.Height), ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            if (showRecIndicator)
            {
                int dot = DpiHelper.GetScaledValue(8, ScaleXY.Y);
                e.Graphics.FillEllipse(Brushes.Red, textLeft - dot - margin / 2, area.Top + (area.Height - dot) / 2, dot, dot);
            }
        }

        private void UpdateColors()
        {
            BackColor = darkStyle ? ResMgr.Table.MainStatusbarActiveBackColor : ResMgr.Table.MainStatusbarDeactiveBackColor;
            ForeColor = darkStyle ? ResMgr.Table.MainStatusbarActiveForeColor : ResMgr.Table.MainStatusbarDeactiveForeColor;
            Opacity = darkStyle ? 0.9 : 1.0;
            Invalidate();
        }
    }
}
