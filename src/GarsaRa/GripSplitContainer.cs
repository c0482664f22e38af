using System.Drawing;
using System.Windows.Forms;

namespace AppShell
{   
    // This is a version of the .NET SplitContainer object that draws the
    // splitter lines how I want them, namely to look like the Windows
    // Explorer window.
    public class GripSplitContainer : SplitContainer
    {
        public GripSplitContainer()
        {
            // Double buffering and repainting on every resize keep the lines redrawn without
            // flicker.
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int splitlines_begin = 5;
            int splitlines_end   = this.Height - 5;

            // Lines mark both edges of the splitter, inset 5 px top and bottom. With
            // SplitterDistance 200 and SplitterWidth 4 they fall at x=200 and x=203.
            int left_x = this.SplitterDistance;
            int right_x = this.SplitterDistance + this.SplitterWidth - 1;
            e.Graphics.DrawLine(Pens.Silver, left_x, splitlines_begin, left_x, splitlines_end);
            e.Graphics.DrawLine(Pens.Silver, right_x, splitlines_begin, right_x, splitlines_end);
        }
    }

}
