// Stand-in for the commercial grid control's arguments of BeforeMouseDown: the mouse press, cancellable.
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	public class BeforeMouseDownEventArgs : CancelEventArgs
	{
		public BeforeMouseDownEventArgs(MouseEventArgs e) { Button = e.Button; Clicks = e.Clicks; X = e.X; Y = e.Y; }
		public MouseButtons Button { get; }
		public int Clicks { get; }
		public int X { get; }
		public int Y { get; }
	}
}
