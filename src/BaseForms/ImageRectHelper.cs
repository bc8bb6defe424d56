/*
 * Draws a frame image stretched to any rectangle by cutting it into corner and edge pieces.
 * Corners are copied at their own size, edges are stretched along their length, and the middle of
 * the target is never painted. The margin rectangle is not a position but four widths: Left and
 * Top for the left and top bands, Width and Height for the right and bottom bands. DrawRect2 does
 * the same with corner pieces enlarged by a radius. Both draw nothing when the image is null.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer.BaseForms
{
    internal static class ImageRectHelper
    {
        /// <summary>
        /// Each mask is the union of three ContentAlignment flags, so alignment &amp; mask is
        /// non-zero exactly when the alignment lies in that column or row.
        /// </summary>
        public static ContentAlignment anyRight = ContentAlignment.BottomRight | ContentAlignment.MiddleRight | ContentAlignment.TopRight;
        public static ContentAlignment anyTop = ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight;
        public static ContentAlignment anyBottom = ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight;
        public static ContentAlignment anyCenter = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
        public static ContentAlignment anyMiddle = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;
        
        /// <param name="img">位图</param>
        /// <param name="r">要画成的矩形</param>
        /// <param name="lr">左，上，右，下</param>
        public static void DrawRect(Graphics g, Bitmap img, Rectangle r, Rectangle lr)
        {
            if (img == null)
                return;
            // rs is a piece's rectangle in image pixels and rd is where it lands in r. Pieces are
            // drawn in this order: top-left, bottom-left, left edge, top edge, top-right, right
            // edge, bottom-right, bottom edge. Example with a 40x40 image, margins (8,8,8,8) and r
            // = (0,0,300,200): the top-left corner copies (0,0,8,8) to (0,0,8,8), the left edge
            // stretches (0,8,8,24) to (0,8,8,184), and the top edge stretches (8,0,24,8) to
            // (8,0,284,8).
            Rectangle rs, rd;

            int img_x = 0;
            int img_y = 0;

            int dst_x = r.Left;
            int dst_y = r.Top;

            rs = new Rectangle(img_x, img_y, lr.Left, lr.Top);
            rd = new Rectangle(dst_x, dst_y, lr.Left, lr.Top);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x, img_y + img.Height - lr.Height, lr.Left, lr.Height);
            rd = new Rectangle(dst_x, dst_y + r.Height - lr.Height, lr.Left, lr.Height);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            // Edge lengths are the image size minus both margins for the source and the target
            // size minus both margins for the destination. So the image and r must each be at
            // least as large as the two margins together, or the piece sizes turn negative.
            rs = new Rectangle(img_x, img_y + lr.Top, lr.Left, img.Height - lr.Top - lr.Height);
            rd = new Rectangle(dst_x, dst_y + lr.Top, lr.Left, r.Height - lr.Top - lr.Height);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x + lr.Left, img_y, img.Width - lr.Left - lr.Width, lr.Top);
            rd = new Rectangle(dst_x + lr.Left, dst_y, r.Width - lr.Left - lr.Width, lr.Top);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x + img.Width - lr.Width, img_y, lr.Width, lr.Top);
            rd = new Rectangle(dst_x + r.Width - lr.Width, dst_y, lr.Width, lr.Top);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x + img.Width - lr.Width, img_y + lr.Top, lr.Width, img.Height - lr.Top - lr.Height);
            rd = new Rectangle(dst_x + r.Width - lr.Width, dst_y + lr.Top, lr.Width, r.Height - lr.Top - lr.Height);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x + img.Width - lr.Width, img_y + img.Height - lr.Height, lr.Width, lr.Height);
            rd = new Rectangle(dst_x + r.Width - lr.Width, dst_y + r.Height - lr.Height, lr.Width, lr.Height);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x + lr.Left, img_y + img.Height - lr.Height, img.Width - lr.Left - lr.Width, lr.Height);
            rd = new Rectangle(dst_x + lr.Left, dst_y + r.Height - lr.Height, r.Width - lr.Left - lr.Width, lr.Height);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Like DrawRect, but each corner piece grows by radius in both directions and the four
        /// edges lose radius at each end; the edge bands keep the plain margin widths. With margins
        /// of 8 and radius 4 the corners are 12x12 and the top edge starts at x = 12 and spans
        /// r.Width - 24. So r and the image must be at least the two margins plus 2 * radius wide
        /// and high.
        /// </summary>
        public static void DrawRect2(Graphics g, Bitmap img, Rectangle r, Rectangle lr, int radius)
        {
            if (img == null)
                return;
            Rectangle rs, rd;

            int img_x = 0;
            int img_y = 0;

            int dst_x = r.Left;
            int dst_y = r.Top;

            rs = new Rectangle(img_x, img_y, lr.Left + radius, lr.Top + radius);
            rd = new Rectangle(dst_x, dst_y, lr.Left + radius, lr.Top + radius);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x, img_y + img.Height - lr.Height - radius, lr.Left + radius, lr.Height + radius);
            rd = new Rectangle(dst_x, dst_y + r.Height - lr.Height - radius, lr.Left + radius, lr.Height + radius);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x, img_y + lr.Top + radius, lr.Left, img.Height - lr.Top - lr.Height - radius * 2);
            rd = new Rectangle(dst_x, dst_y + lr.Top + radius, lr.Left, r.Height - lr.Top - lr.Height - radius * 2);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x + lr.Left + radius, img_y, img.Width - lr.Left - lr.Width - radius * 2, lr.Top);
            rd = new Rectangle(dst_x + lr.Left + radius, dst_y, r.Width - lr.Left - lr.Width - radius * 2, lr.Top);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x + img.Width - lr.Width - radius, img_y, lr.Width + radius, lr.Top + radius);
            rd = new Rectangle(dst_x + r.Width - lr.Width - radius, dst_y, lr.Width + radius, lr.Top + radius);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x + img.Width - lr.Width, img_y + lr.Top + radius, lr.Width, img.Height - lr.Top - lr.Height - radius * 2);
            rd = new Rectangle(dst_x + r.Width - lr.Width, dst_y + lr.Top + radius, lr.Width, r.Height - lr.Top - lr.Height - radius * 2);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x + img.Width - lr.Width - radius, img_y + img.Height - lr.Height - radius, lr.Width + radius, lr.Height + radius);
            rd = new Rectangle(dst_x + r.Width - lr.Width - radius, dst_y + r.Height - lr.Height - radius, lr.Width + radius, lr.Height + radius);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);

            rs = new Rectangle(img_x + lr.Left + radius, img_y + img.Height - lr.Height, img.Width - lr.Left - lr.Width - radius * 2, lr.Height);
            rd = new Rectangle(dst_x + lr.Left + radius, dst_y + r.Height - lr.Height, r.Width - lr.Left - lr.Width - radius * 2, lr.Height);
            g.DrawImage(img, rd, rs, GraphicsUnit.Pixel);
        }
    }
}
