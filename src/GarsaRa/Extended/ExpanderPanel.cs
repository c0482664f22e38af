/*
 * Draws a panel with a rounded border, a caption set into the top edge, and a small boxed X at the
 * top right; a click inside that box runs ClickAction. OnPaint recomputes the box bounds in _rect
 * on every paint, and OnClick hit-tests against whatever the last paint stored. When the panel
 * gets a parent, it subscribes to the Paint event of every ancestor, so a repaint anywhere above
 * it forces this panel to refresh too.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AppShell
{
    public class ExpanderPanel : Panel
    {
        private string _text;
        private Action _onClick;
        /// <summary>
        /// Bounds of the X box from the last paint, in client coordinates, read by OnClick for
        /// hit-testing.
        /// </summary>
        private Rectangle _rect;

        #region Properties

        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public Action ClickAction
        {
            get { return _onClick; }
            set { _onClick = value; }
        }

        #endregion

        public ExpanderPanel()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Walks the whole ancestor chain, not just the direct parent, so any ancestor's Paint
            // triggers Refresh here.
            for (var parent = Parent; parent != null; parent = parent.Parent)
            {
                parent.Paint += ParentPaint;
            }
        }

        private void ParentPaint(object sender, PaintEventArgs e)
        {
            Refresh();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            var me = (MouseEventArgs)e;
            var x = me.Location.X;
            var y = me.Location.Y;

            // The test includes all four edges, so for an 11-pixel box any x from _rect.X through
            // _rect.X + 11 counts as inside.
            if ((_rect.X <= x) && (_rect.X + _rect.Width >= x) && (_rect.Y <= y) && (_rect.Y + _rect.Height >= y) && (ClickAction != null))
            {
                ClickAction();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;

            // The radius passed to the path builder; the corner arcs use a diameter of twice this,
            // here 10 pixels.
            int cornerSize = 5;
            var background = new SolidBrush(BackColor);
            var foreground = new SolidBrush(ForeColor);
            var pen = new Pen(SystemColors.ControlDarkDark);

            g.FillRectangle(background, DisplayRectangle);

            var size = TextRenderer.MeasureText(Text, Font);

            // The border starts half a caption height down, so the caption sits centred on the top
            // line. With a caption 16 high and a 200x100 client area, the rectangle is (0, 8, 199,
            // 90).
            var lineRect = new Rectangle(0, size.Height >> 1, ClientRectangle.Width - 1, ClientRectangle.Height - (size.Height >> 1) - 2);
            var path = RoundedRectanglePath(lineRect, cornerSize);

            e.Graphics.DrawPath(pen, path);

            var textRect = ClientRectangle;
            textRect.X +=6;
            textRect.Width = size.Width;
            textRect.Height = size.Height;

            // Fills behind the caption first so the border line under it is covered, leaving a gap
            // in the top edge.
            e.Graphics.FillRectangle(background, textRect);
            e.Graphics.DrawString(Text, Font, foreground, textRect);

            _rect = ClientRectangle;
            // Places an 11x11 box near the right edge and centres it on the top border line. With
            // width 200 and caption height 16, X = 200 - 4 - 16 = 180 and Y = 8 - 5 = 3.
            _rect.X = _rect.Width - 4 - size.Height;
            _rect.Y = (size.Height >> 1) - 5;
            _rect.Width = 11;
            _rect.Height = 11;

            e.Graphics.FillRectangle(background, _rect);
            e.Graphics.DrawRectangle(pen, _rect);

            var delta = 3;
            // Insets 3 pixels from each corner of the box; the two diagonals p1–p4 and p2–p3 form
            // the X.
            var p1 = new Point(_rect.X + delta, _rect.Y + delta);
            var p2 = new Point(_rect.X + _rect.Width - delta, _rect.Y + delta);
            var p3 = new Point(_rect.X + delta, _rect.Y + _rect.Height - delta);
            var p4 = new Point(_rect.X + _rect.Width - delta, _rect.Y + _rect.Height - delta);

            e.Graphics.DrawLine(pen, p1, p4 );
            e.Graphics.DrawLine( pen, p2, p3);

            // The brushes and pen are created on every paint, so they are disposed here at the
            // end.
            background.Dispose();
            foreground.Dispose();
            pen.Dispose();

        }

        private GraphicsPath RoundedRectanglePath(Rectangle r, int d)
        {
            return RoundedRectanglePath(r.X, r.Y, r.Width, r.Height, d);
        }

        /// <summary>
        /// Builds a closed figure clockwise from the top-left: each corner is a quarter arc in a
        /// 2d-by-2d box, joined by straight edges. All four corner flags are 1, so arcs are drawn
        /// at every corner. With x=0, width=199 and d=5, the top-right arc box starts at x2 = 189.
        /// </summary>
        private GraphicsPath RoundedRectanglePath(int x, int y, int width, int height, int d)
        {
            int topLeft = 1, topRight = 1, bottomLeft = 1, bottomRight = 1;

            var xw = x + width;
            var yh = y + height;
            var xwd = xw - d;
            var yhd = yh - d;
            var xd = x + d;
            var yd = y + d;
            var wid = d * 2;
            // x2 and y2 are the top-left coordinates of the arc boxes for the right and bottom
            // corners.
            var x2 = xw - wid;
            var y2 = yh - wid;

            var rtn = new GraphicsPath();
            rtn.StartFigure();

            // top left 
            if (topLeft != 0)
                rtn.AddArc(x, y, wid, wid, 180, 90);
            else
            {
                rtn.AddLine(x, yd, x, y);
                rtn.AddLine(x, y, xd, y);
            }

            // line to top right
            rtn.AddLine(xd, y, xwd, y);

            // top right
            if (topRight != 0) rtn.AddArc(x2, y, wid, wid, 270, 90);
            else
            {
                rtn.AddLine(xwd, y, xw, y);
                rtn.AddLine(xw, y, xw, yd);
            }

            // line to bottom right
            rtn.AddLine(xw, yd, xw, yhd);

            // bottom right
            if (bottomRight != 0) rtn.AddArc(x2, y2, wid, wid, 0, 90);
            else
            {
                rtn.AddLine(xw, yhd, xw, yh);
                rtn.AddLine(xw, yh, xwd, yh);
            }

            // line to bottom left
            rtn.AddLine(xwd, yh, xd, yh);

            // bottom left
            if (bottomLeft != 0) rtn.AddArc(x, y2, wid, wid, 90, 90);
            else
            {
                rtn.AddLine(xd, yh, x, yh);
                rtn.AddLine(x, yh, x, yhd);
            }

            // line to left top
            rtn.AddLine(x, yhd, x, yd);

            rtn.CloseFigure();

            return rtn;
        }
    }
}
