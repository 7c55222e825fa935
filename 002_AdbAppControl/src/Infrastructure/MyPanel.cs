/*
 * A Panel that paints itself with double buffering to reduce flicker on redraw.
 */
using System.Windows.Forms;

namespace AdbAppControl.Infrastructure
{
    public class MyPanel : Panel
	{
		public MyPanel() : base()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
	}
}
