using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// Renderer of the main menu: a dark drop-down with a lighter band under the hovered item, for
    /// the grey and white item texts of ToolStripMenuItemEx.
    /// </summary>
    public class MainToolstripRender : ToolStripProfessionalRenderer
    {
        private static readonly Color MenuBackColor = Color.FromArgb(0x22, 0x22, 0x22);
        private static readonly Color ItemHoverColor = Color.FromArgb(0x44, 0x44, 0x44);
        private static readonly Color SeparatorColor = Color.FromArgb(0x44, 0x44, 0x44);

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (Brush brush = new SolidBrush(MenuBackColor))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            using (Brush brush = new SolidBrush(MenuBackColor))
            {
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
            using (Brush brush = new SolidBrush(e.Item.Selected && e.Item.Enabled ? ItemHoverColor : MenuBackColor))
            {
                e.Graphics.FillRectangle(brush, bounds);
            }
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            int y = e.Item.Height / 2;
            using (Pen pen = new Pen(SeparatorColor))
            {
                e.Graphics.DrawLine(pen, 0, y, e.Item.Width, y);
            }
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            e.ArrowColor = e.Item.Selected ? Color.White : Color.FromArgb(153, 153, 153);
            base.OnRenderArrow(e);
        }

        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            Rectangle r = e.ImageRectangle;
            using (Pen pen = new Pen(Color.White, 2))
            {
                e.Graphics.DrawLines(pen, new[] { new Point(r.Left + 3, r.Top + r.Height / 2), new Point(r.Left + r.Width / 2 - 1, r.Bottom - 4), new Point(r.Right - 3, r.Top + 3) });
            }
        }
    }
}
