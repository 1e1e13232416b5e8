using System;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
	/// <summary>
	/// The time scroll bar of a trend graph with a previous-page and a next-page button at its ends.
	/// A button moves the bar by one page (LargeChange), which the window sees as a value change.
	/// </summary>
	public class HScrollBarAndButton : UserControl
	{
		public HScrollBar hScrollBar = new HScrollBar();
		public Button leftButton = new Button();
		public Button rightButton = new Button();

		public HScrollBarAndButton()
		{
			leftButton.Text = "<";
			rightButton.Text = ">";
			leftButton.Width = rightButton.Width = 24;
			leftButton.Dock = DockStyle.Left;
			rightButton.Dock = DockStyle.Right;
			hScrollBar.Dock = DockStyle.Fill;
			leftButton.Click += delegate { MovePage(-1); };
			rightButton.Click += delegate { MovePage(1); };
			Controls.Add(hScrollBar);
			Controls.Add(leftButton);
			Controls.Add(rightButton);
		}

		private void MovePage(int direction)
		{
			int max = Math.Max(hScrollBar.Minimum, hScrollBar.Maximum - hScrollBar.LargeChange + 1);
			hScrollBar.Value = Math.Max(hScrollBar.Minimum, Math.Min(max, hScrollBar.Value + direction * hScrollBar.LargeChange));
		}

		public void SetPageButtonVisible(bool visible)
		{
			leftButton.Visible = visible;
			rightButton.Visible = visible;
		}
	}
}
