/*
 * Builds a fixed dialog in code with seven check boxes, four margin spinners and Print, Preview,
 * Page Setup and Close buttons. Print, Preview and Page Setup share one click handler made by
 * AddButton. That handler reads every control at click time and passes the values to the delegate
 * given for that button, so the form keeps no result of its own. PrinterDisabled turns off Print
 * and Page Setup and leaves Preview usable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Print
{
	/// <summary>
	/// 印刷設定画面: chooses what is printed (header, line information, footer), colours, margins
	/// in millimetres and the detail layouts, and hands them to the controller's print, preview and
	/// page setup callbacks.
	/// </summary>
	public class PrintForm : Form
	{
		public delegate void ExecuteDelegate(bool printHeader, bool printLineInfo, bool printFooter,
			bool reverseColor, bool printMonochrome, PrintMargin margins, PrintDetailInfo detailInfo);

		private readonly ExecuteDelegate onPrint;
		private readonly ExecuteDelegate onPreview;
		private readonly ExecuteDelegate onPageSetup;
		private CheckBox checkHeader, checkLineInfo, checkFooter, checkReverse, checkMonochrome, checkHeaderDetail, checkLineInfoDetail;
		private NumericUpDown[] margins = new NumericUpDown[4];
		private Button buttonPrint, buttonPageSetup;

		public PrintForm(ExecuteDelegate onPrint, ExecuteDelegate onPreview, ExecuteDelegate onPageSetup)
		{
			this.onPrint = onPrint;
			this.onPreview = onPreview;
			this.onPageSetup = onPageSetup;
			Text = "Print";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(400, 260);
			// Default choices: header, line information, footer and reverse colours are on;
			// monochrome and both detailed layouts are off.
			checkHeader = AddCheck("Print header", 10, 10, true);
			checkLineInfo = AddCheck("Print line information", 10, 35, true);
			checkFooter = AddCheck("Print footer", 10, 60, true);
			checkReverse = AddCheck("Reverse colours", 10, 85, true);
			checkMonochrome = AddCheck("Monochrome", 10, 110, false);
			checkHeaderDetail = AddCheck("Detailed header", 10, 135, false);
			checkLineInfoDetail = AddCheck("Detailed line information", 10, 160, false);
			string[] names = { "Left margin (mm)", "Right margin (mm)", "Top margin (mm)", "Bottom margin (mm)" };
			// Index order is left, right, top, bottom, the same order the click handler passes to
			// the PrintMargin constructor.
			for (int i = 0; i < 4; i++)
			{
				Label label = new Label();
				label.Text = names[i];
				label.SetBounds(200, 12 + i * 25, 120, 20);
				margins[i] = new NumericUpDown();
				margins[i].SetBounds(325, 10 + i * 25, 60, 20);
				// With the default minimum of 0 and no decimal places, each margin is a whole
				// number of millimetres from 0 to 100.
				margins[i].Maximum = 100;
				Controls.Add(label);
				Controls.Add(margins[i]);
			}
			buttonPrint = AddButton("Print", 10, onPrint);
			AddButton("Preview", 105, onPreview);
			buttonPageSetup = AddButton("Page Setup", 200, onPageSetup);
			Button close = new Button();
			close.Text = "Close";
			close.SetBounds(295, 220, 90, 25);
			// The Cancel result closes the form when it is shown modally, and CancelButton lets
			// Esc do the same.
			close.DialogResult = DialogResult.Cancel;
			CancelButton = close;
			Controls.Add(close);
		}

		private CheckBox AddCheck(string text, int x, int y, bool value)
		{
			CheckBox check = new CheckBox();
			check.Text = text;
			check.Checked = value;
			check.SetBounds(x, y, 180, 22);
			Controls.Add(check);
			return check;
		}

		private Button AddButton(string text, int x, ExecuteDelegate action)
		{
			Button button = new Button();
			button.Text = text;
			button.SetBounds(x, 220, 90, 25);
			// Values are read only when a button is clicked, so a fresh PrintDetailInfo and
			// PrintMargin are built for every call.
			button.Click += delegate
			{
				PrintDetailInfo detail = new PrintDetailInfo();
				// The check boxes ask for the detailed layout, so their state is inverted: checked
				// means the standard flag is false.
				detail.headerInfoStandard = !checkHeaderDetail.Checked;
				detail.lineInfoStandard = !checkLineInfoDetail.Checked;
				action(checkHeader.Checked, checkLineInfo.Checked, checkFooter.Checked, checkReverse.Checked, checkMonochrome.Checked,
					new PrintMargin((int)margins[0].Value, (int)margins[1].Value, (int)margins[2].Value, (int)margins[3].Value), detail);
			};
			Controls.Add(button);
			return button;
		}

		/// <summary>No printer is installed: printing and page setup are turned off.</summary>
		public void PrinterDisabled()
		{
			// Preview stays enabled.
			buttonPrint.Enabled = false;
			buttonPageSetup.Enabled = false;
		}
	}
}
