/*
 * Edits a working GroupSetting in a dialog. The signal combo picks the SignalSetting that the line
 * colour, line style and bound controls read and write through Current. LoadSignal fills those
 * controls with the loading flag set, so that filling them writes nothing back. Bounds are
 * committed by ReadBound when a text box loses focus. Background and grid colours go through
 * PickCommon, which also sets IsCommonStyleChanged. The caller reads TrendStyle after OK or in its
 * Apply handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
	/// <summary>
	/// グラフプロパティ画面: line colour, line style and bounds of each shown signal, and the
	/// background and grid colours shared by the graphs. It edits a copy (TrendStyle); Apply hands
	/// the copy over through OnApplyTrendStyleEvent and keeps the dialog open.
	/// </summary>
	public class TrendStyleForm : Form
	{
		public delegate void ApplyTrendStyleEventHandler(object sender, EventArgs e);

		public event ApplyTrendStyleEventHandler OnApplyTrendStyleEvent;

		/// <summary>
		/// Handlers write each change into this object at once, not on OK, so after Cancel it still
		/// holds the edits.
		/// </summary>
		public GroupSetting TrendStyle { get; private set; }
		/// <summary>True once the background or grid colour was changed.</summary>
		public bool IsCommonStyleChanged { get; private set; }
		public string FileName { get; set; }

		private ComboBox comboSignal = new ComboBox(), comboStyle = new ComboBox();
		private Button buttonLineColor = new Button(), buttonBackColor = new Button(), buttonGridColor = new Button();
		private TextBox textUpper = new TextBox(), textLower = new TextBox();
		private bool loading;

		public TrendStyleForm(GroupSetting groupSetting, int signalIndex)
		{
			// The constructor's handlers write only to TrendStyle, never back to groupSetting.
			TrendStyle = GroupSettingFactory.CreateInstance(groupSetting.AllSignals);
			TrendStyle.Copy(groupSetting);
			Text = "Graph Properties";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 250);
			AddRow("Logging data", comboSignal, 10);
			AddRow("Line colour", buttonLineColor, 40);
			AddRow("Line style", comboStyle, 70);
			AddRow("Upper bound", textUpper, 100);
			AddRow("Lower bound", textLower, 130);
			AddRow("Background colour", buttonBackColor, 160);
			AddRow("Grid colour", buttonGridColor, 190);
			comboSignal.DropDownStyle = comboStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			comboStyle.Items.AddRange(new object[] { "Solid", "Dash", "Dot", "Dash dot", "Dash dot dot" });
			// Only the first ShowSignalCount signals are listed, so combo index i maps straight to
			// TrendStyle[i].
			for (int i = 0; i < TrendStyle.ShowSignalCount; i++)
			{
				comboSignal.Items.Add(TrendStyle[i].Config.Name);
			}
			comboSignal.SelectedIndexChanged += delegate { LoadSignal(); };
			// LoadSignal sets SelectedIndex, which fires this handler; without the flag the
			// clamped value would be written back, e.g. a stored style 7 shown as 4 would become
			// 4.
			comboStyle.SelectedIndexChanged += delegate { if (!loading) Current.LineStyle = comboStyle.SelectedIndex; };
			// Validated fires only when focus leaves the box, so a bound is committed then and not
			// on each keystroke.
			textUpper.Validated += delegate { ReadBound(textUpper, true); };
			textLower.Validated += delegate { ReadBound(textLower, false); };
			buttonLineColor.Click += delegate
			{
				// PickColor returns the old value on Cancel, so this assignment changes nothing in
				// that case.
				int c = PickColor(Current.LineColorNum);
				Current.LineColorNum = c;
				buttonLineColor.BackColor = DrawUtil.RgbToColor(c, DrawUtil.ColorGroup.None);
			};
			buttonBackColor.Click += delegate { PickCommon(true); };
			buttonGridColor.Click += delegate { PickCommon(false); };
			buttonBackColor.BackColor = DrawUtil.RgbToColor(TrendStyle.BackColorNum, DrawUtil.ColorGroup.None);
			buttonGridColor.BackColor = DrawUtil.RgbToColor(TrendStyle.GridColorNum, DrawUtil.ColorGroup.None);

			Button ok = new Button(), cancel = new Button(), apply = new Button();
			ok.Text = "OK";
			cancel.Text = "Cancel";
			apply.Text = "Apply";
			ok.SetBounds(100, 220, 80, 25);
			cancel.SetBounds(185, 220, 80, 25);
			apply.SetBounds(270, 220, 80, 25);
			ok.DialogResult = DialogResult.OK;
			cancel.DialogResult = DialogResult.Cancel;
			apply.Click += delegate { OnApplyTrendStyleEvent?.Invoke(this, EventArgs.Empty); };
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { ok, cancel, apply });
			// The selection is set last, after the handlers are attached, so that it fires
			// LoadSignal and fills the controls. Out-of-range input falls back to 0, e.g. -1, or 5
			// with three items, selects 0. With no signals nothing is selected.
			if (comboSignal.Items.Count > 0)
			{
				comboSignal.SelectedIndex = signalIndex >= 0 && signalIndex < comboSignal.Items.Count ? signalIndex : 0;
			}
		}

		private SignalSetting Current
		{
			// Math.Max maps "no selection" (-1) to index 0.
			get { return TrendStyle[Math.Max(0, comboSignal.SelectedIndex)]; }
		}

		private void AddRow(string text, Control control, int y)
		{
			Label label = new Label();
			label.Text = text;
			// The label sits 3 px lower than its control so that its text lines up with the 23-px
			// control at x 145.
			label.SetBounds(10, y + 3, 130, 20);
			control.SetBounds(145, y, 205, 23);
			Controls.Add(label);
			Controls.Add(control);
		}

		private void LoadSignal()
		{
			loading = true;
			SignalSetting ss = Current;
			buttonLineColor.BackColor = DrawUtil.RgbToColor(ss.LineColorNum, DrawUtil.ColorGroup.None);
			// Clamped to 0..4, the five entries of comboStyle.
			comboStyle.SelectedIndex = Math.Max(0, Math.Min(4, ss.LineStyle));
			textUpper.Text = NumberFormatConverter.ToString(ss.UpperLimit);
			textLower.Text = NumberFormatConverter.ToString(ss.LowerLimit);
			loading = false;
		}

		/// <summary>A bound that is not a number, or that would not stay above the other bound, is put back.</summary>
		private void ReadBound(TextBox box, bool upper)
		{
			SignalSetting ss = Current;
			double value;
			// Upper must stay strictly above the current lower and lower strictly below the
			// current upper. With lower 0 and upper 10, an upper of 0 is refused and 10.5 is
			// taken.
			if (NumberFormatConverter.TryParse(box.Text, out value) && (upper ? value > ss.LowerLimit : value < ss.UpperLimit))
			{
				if (upper)
				{
					ss.UpperLimit = value;
				}
				else
				{
					ss.LowerLimit = value;
				}
			}
			// Always rewritten from the stored value, which reverts refused input and reformats
			// accepted input.
			box.Text = NumberFormatConverter.ToString(upper ? ss.UpperLimit : ss.LowerLimit);
		}

		private int PickColor(int rgb)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = DrawUtil.RgbToColor(rgb, DrawUtil.ColorGroup.None);
				return dialog.ShowDialog(this) == DialogResult.OK ? DrawUtil.ColorToRgb(dialog.Color) : rgb;
			}
		}

		private void PickCommon(bool back)
		{
			int before = back ? TrendStyle.BackColorNum : TrendStyle.GridColorNum;
			int after = PickColor(before);
			// An unchanged colour, including a cancelled dialog, leaves IsCommonStyleChanged as it
			// was.
			if (after == before)
			{
				return;
			}
			IsCommonStyleChanged = true;
			LoggingSetting ls = TrendStyle as LoggingSetting;
			// The colour not being edited keeps its current value.
			int backNum = back ? after : TrendStyle.BackColorNum, gridNum = back ? TrendStyle.GridColorNum : after;
			if (ls != null)
			{
				// A LoggingSetting takes five colours, so its current trigger and error-detection
				// colours are passed back unchanged.
				ls.SetParameter(backNum, gridNum, ls.TriggerOnColorNum, ls.TriggerOffColorNum, ls.ErrorDetectionColorNum);
			}
			else
			{
				TrendStyle.SetParameter(backNum, gridNum);
			}
			(back ? buttonBackColor : buttonGridColor).BackColor = DrawUtil.RgbToColor(after, DrawUtil.ColorGroup.None);
		}
	}
}
