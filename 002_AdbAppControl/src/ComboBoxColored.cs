/*
 * Draws a border in BorderColor over a combo box after its own painting, plus a vertical line at
 * the drop-down button's edge, except in the Simple style.
 */
using System.Drawing;
using System.Windows.Forms;
namespace AdbAppControl
{
    class ComboBoxColored : ComboBox
    {
        const int WM_PAINT = 0x000F;

        /// <summary>
        /// Invalidate makes the new color show at once.
        /// </summary>
        public Color BorderColor { get => borderColor; set { borderColor = value; Invalidate(); } }

        int buttonWidth = SystemInformation.HorizontalScrollBarArrowWidth;
        Color borderColor = Color.Cyan;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                if (DropDownStyle != ComboBoxStyle.Simple)
                {
                    using (Graphics g = Graphics.FromHwnd(Handle))
                    using (Pen p = new Pen(BorderColor))
                    {
                        // Width - 1 keeps the right and bottom edges inside the control. With
                        // Width 120 and a 17-pixel button, the line is at x 103, or 102 for Popup.
                        g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
                        int offset = FlatStyle == FlatStyle.Popup ? 1 : 0;
                        g.DrawLine(p, Width - buttonWidth - offset, 0, Width - buttonWidth - offset, Height);
                    }
                }
            }
        }
    }
}
