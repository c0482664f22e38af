using System.Drawing;
using System.Windows.Forms;

namespace AppShell
{
    /// <summary>
    /// Button that opens DropDownMenu on a left mouse down and paints a triangle while a menu is
    /// set.
    /// </summary>
    class DropDownButton : System.Windows.Forms.Button
    {
        private System.Windows.Forms.ContextMenuStrip m_dropdown;
        private bool m_dropdown_anywhere;       // True if the user can open the dropdown by clicking anywhere on the control; false if only on the drop-down button.

        [System.ComponentModel.DefaultValue(null)]
        public System.Windows.Forms.ContextMenuStrip DropDownMenu
        {
            get { return m_dropdown; }
            set { m_dropdown = value; }
        }

        /// <summary>
        /// Any left click opens the menu whenever one is set. This flag only chooses where the menu
        /// appears.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowMenuAtPointer
        {
            get { return m_dropdown_anywhere; }
            set { m_dropdown_anywhere = value; }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if ((this.DropDownMenu != null)
                && (e.Button == System.Windows.Forms.MouseButtons.Left))
            {
                Point location;

                if (this.ShowMenuAtPointer)
                    location = e.Location;
                else
                    location = new Point(0, this.Height);

                this.DropDownMenu.Show(this, location);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);  

            // Only draw the drop-down triangle if there's a drop-down menu.
            if (this.DropDownMenu != null)
            {
                // Triangle 7 px wide and 4 px tall, 14 px in from the right. With width 100 and
                // height 23 the points are (86,10), (93,10) and (89,14).
                int x = this.ClientRectangle.Width - 14;
                int y = this.ClientRectangle.Height / 2 - 1;
                Brush brush;

                if (this.Enabled)
                    brush = System.Drawing.SystemBrushes.ControlText;
                else
                    brush = System.Drawing.SystemBrushes.ButtonShadow;

                Point[] arrow = { new Point(x, y),
                                  new Point(x+7, y),
                                  new Point(x+3, y+4) };
                e.Graphics.FillPolygon(brush, arrow);
            }
        }
    }
}
