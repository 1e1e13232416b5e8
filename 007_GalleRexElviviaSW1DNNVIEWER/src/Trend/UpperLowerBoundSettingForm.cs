/*
 * Builds one grid row per shown signal when the form is created, with the row's Tag holding its
 * SignalSetting. Edits stay in the cells until Reflect runs. Reflect checks every row first, then
 * writes every row, then raises UpperLowerBoundReflect with the same map. OK closes only when
 * Reflect succeeds and Apply leaves the form open. Cancel writes nothing, though values from an
 * earlier Apply remain in the SignalSetting objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
	/// <summary>
	/// 上下限値一括設定画面: one row per shown signal of every file with its upper and lower bound
	/// and log scale. OK and Apply hand the edited copies to UpperLowerBoundReflect; rows whose
	/// bounds are not numbers or not upper &gt; lower are refused.
	/// </summary>
	public class UpperLowerBoundSettingForm : Form
	{
		public class UpperLowerBoundSettingEventArgs : EventArgs
		{
			public Dictionary<string, GroupSetting> EditedGroupSettingMap;
		}

		public delegate void UpperLowerBoundReflectEventHandler(object sender, UpperLowerBoundSettingEventArgs e);

		public event UpperLowerBoundReflectEventHandler UpperLowerBoundReflect;

		/// <summary>
		/// The caller's map is kept, not copied; Reflect writes into its SignalSetting objects.
		/// </summary>
		private readonly Dictionary<string, GroupSetting> groupSettingMap;
		private DataGridView grid = new DataGridView();

		public UpperLowerBoundSettingForm(Dictionary<string, GroupSetting> groupSettingMap)
		{
			this.groupSettingMap = groupSettingMap;
			Text = "Upper / Lower Bounds";
			ShowInTaskbar = false;
			MinimizeBox = false;
			ClientSize = new Size(560, 340);
			grid.SetBounds(10, 10, 540, 285);
			grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
			grid.RowHeadersVisible = false;
			grid.Columns.Add("File", "File");
			grid.Columns.Add("Name", "Logging data");
			grid.Columns.Add("Upper", "Upper bound");
			grid.Columns.Add("Lower", "Lower bound");
			grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Log", HeaderText = "Log scale" });
			grid.Columns[0].ReadOnly = grid.Columns[1].ReadOnly = true;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			foreach (KeyValuePair<string, GroupSetting> pair in groupSettingMap)
			{
				for (int i = 0; i < pair.Value.ShowSignalCount; i++)
				{
					SignalSetting ss = pair.Value[i];
					// The File column shows only the file-name part of the key, e.g. "dir\a.csv"
					// shows as "a.csv"; the values follow the column order.
					int row = grid.Rows.Add(System.IO.Path.GetFileName(pair.Key), ss.Config.Name,
						NumberFormatConverter.ToString(ss.UpperLimit), NumberFormatConverter.ToString(ss.LowerLimit), ss.IsLogScale);
					// Reflect reads the SignalSetting back from here without searching the map.
					grid.Rows[row].Tag = ss;
					// Signals that are not drawn as graphs, and BIT signals, are read-only here,
					// but Reflect still checks and writes them.
					if (!Define.IsShowGraph(ss.Config.DataType) || ss.Config.DataType == Define.DATA_TYPE.BIT)
					{
						grid.Rows[row].ReadOnly = true;
					}
				}
			}
			Button ok = new Button(), cancel = new Button(), apply = new Button();
			ok.Text = "OK";
			cancel.Text = "Cancel";
			apply.Text = "Apply";
			ok.SetBounds(300, 305, 80, 25);
			cancel.SetBounds(385, 305, 80, 25);
			apply.SetBounds(470, 305, 80, 25);
			ok.Anchor = cancel.Anchor = apply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ok.Click += delegate
			{
				if (Reflect())
				{
					DialogResult = DialogResult.OK;
				}
			};
			apply.Click += delegate { Reflect(); };
			cancel.DialogResult = DialogResult.Cancel;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { grid, ok, cancel, apply });
		}

		private bool Reflect()
		{
			// Commits the cell being edited so that its text is in Value before reading.
			grid.EndEdit();
			foreach (DataGridViewRow row in grid.Rows)
			{
				double upper, lower;
				// Convert.ToString turns an empty cell into "", which fails to parse. Equal bounds
				// such as 5 and 5 are refused too.
				if (!NumberFormatConverter.TryParse(Convert.ToString(row.Cells[2].Value), out upper)
					|| !NumberFormatConverter.TryParse(Convert.ToString(row.Cells[3].Value), out lower) || upper <= lower)
				{
					// Only the first failing row is reported; its upper-bound cell is made
					// current.
					grid.CurrentCell = row.Cells[2];
					MessageBoxEx.Show(this, "The upper bound must be a number above the lower bound.", Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			}
			// Runs only after every row has passed, so a bad row never leaves a partial write. The
			// parse results are not checked again because the first pass already did.
			foreach (DataGridViewRow row in grid.Rows)
			{
				SignalSetting ss = (SignalSetting)row.Tag;
				double upper, lower;
				NumberFormatConverter.TryParse(Convert.ToString(row.Cells[2].Value), out upper);
				NumberFormatConverter.TryParse(Convert.ToString(row.Cells[3].Value), out lower);
				ss.UpperLimit = upper;
				ss.LowerLimit = lower;
				// A null check cell reads as false.
				ss.IsLogScale = Convert.ToBoolean(row.Cells[4].Value);
			}
			UpperLowerBoundSettingEventArgs e = new UpperLowerBoundSettingEventArgs();
			e.EditedGroupSettingMap = groupSettingMap;
			UpperLowerBoundReflect?.Invoke(this, e);
			return true;
		}
	}
}
