/*
 * Picture box that reports mouse drags as an offset from where the button went down, for callers
 * that move something along with the drag. Mouse down records the screen point and raises
 * MouseDownMovingBegin. Each move updates the offset and raises MouseDownMoving, and mouse up
 * clears the offset and raises MouseDownMovingEnd. All of this happens only while
 * EnableMouseMoving is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer.Controls
{
    public class DisplayCtrl : PictureBox
    {
        private int xdiff = 0;
        private int ydiff = 0;
        private Point mouseDownPos;
        private bool mouseIsDown = false;

        private System.ComponentModel.IContainer components = null;

        [DefaultValue(false)]
        public bool EnableMouseMoving { get; set; }

        public event EventHandler MouseDownMovingBegin = (s, args) => { };
        public event EventHandler MouseDownMovingEnd = (s, args) => { };
        public event EventHandler MouseDownMoving = (s, args) => { };

        public DisplayCtrl()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Adds the current drag offset to a start point; Point is a value type, so the caller's
        /// copy is unchanged. Example: down at screen (500,300) and now at (530,290),
        /// CaculatePos((100,100)) returns (130,90).
        /// </summary>
        public Point CaculatePos(Point startPos)
        {
            startPos.Offset(xdiff, ydiff);
            return startPos;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (EnableMouseMoving)
            {
                mouseIsDown = true;
                // Screen coordinates keep the offset correct even when a listener moves this
                // control during the drag.
                mouseDownPos = PointToScreen(e.Location);
                Cursor = Cursors.SizeAll;
                MouseDownMovingBegin(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // The offset is cleared before MouseDownMovingEnd is raised, so handlers of that event
            // see a zero offset.
            xdiff = ydiff = 0;
            mouseIsDown = false;
            Cursor = Cursors.Default;

            if (EnableMouseMoving)
            {
                MouseDownMovingEnd(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (mouseIsDown && EnableMouseMoving)
            {
                Point nowPos = PointToScreen(e.Location);
                xdiff = nowPos.X - mouseDownPos.X;
                ydiff = nowPos.Y - mouseDownPos.Y;

                MouseDownMoving(this, EventArgs.Empty);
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
