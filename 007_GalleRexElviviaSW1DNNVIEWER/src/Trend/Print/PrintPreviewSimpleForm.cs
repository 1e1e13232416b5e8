/*
 * Shows a PrintDocument in a PrintPreviewControl that fills the window, under a top bar with a
 * zoom list and a Close button.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
	/// <summary>
	/// 印刷プレビュー画面: shows the pages of the document with a zoom choice.
	/// </summary>
	public class PrintPreviewSimpleForm : Form
	{
		private PrintPreviewControl preview = new PrintPreviewControl();

		public PrintPreviewSimpleForm()
		{
			Text = "Print Preview";
			ClientSize = new Size(900, 700);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			ComboBox zoom = new ComboBox();
			zoom.DropDownStyle = ComboBoxStyle.DropDownList;
			zoom.Items.AddRange(new object[] { "Whole page", "50%", "75%", "100%", "150%" });
			zoom.SelectedIndex = 0;
			zoom.SelectedIndexChanged += delegate
			{
				// Index 0 selects automatic zoom. Any other index parses its text: "75%" is
				// trimmed to "75", and 75 / 100 gives a zoom of 0.75.
				preview.AutoZoom = zoom.SelectedIndex == 0;
				if (zoom.SelectedIndex > 0)
				{
					preview.Zoom = double.Parse(((string)zoom.SelectedItem).TrimEnd('%')) / 100;
				}
			};
			Button close = new Button();
			close.Text = "Close";
			close.Click += delegate { Close(); };
			FlowLayoutPanel bar = new FlowLayoutPanel();
			bar.Dock = DockStyle.Top;
			bar.Height = 30;
			bar.Controls.Add(zoom);
			bar.Controls.Add(close);
			preview.Dock = DockStyle.Fill;
			// The fill control is added before the top bar, so the bar takes its strip first and
			// the preview fills what is left.
			Controls.Add(preview);
			Controls.Add(bar);
		}

		public PrintDocument Document
		{
			get { return preview.Document; }
			set { preview.Document = value; }
		}
	}
}
