/*
 * Shows the attached group's graphable signals as a checked list and reports the result through
 * LoggingDataSelected. The signals list and the list box items are rebuilt together, so an item's
 * index is also its index in signals; Raise relies on this. OK and Cancel both raise the event,
 * and only Result tells them apart.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
	/// <summary>
	/// ロギングデータ選択コントロール: lists the graphable signals of the attached group with check
	/// boxes and reports the checked ones (or a cancel) through LoggingDataSelected.
	/// </summary>
	public class LoggingDataSelectControl : UserControl
	{
		public class LoggingDataSelectedEventArgs : EventArgs
		{
			public bool Result;
			public SignalSetting[] SignalSettings;
		}

		public delegate void LoggingDataSelectedEventHandler(object sender, LoggingDataSelectedEventArgs e);

		public event LoggingDataSelectedEventHandler LoggingDataSelected;

		private CheckedListBox list = new CheckedListBox();
		private GroupSetting groupSetting;
		/// <summary>
		/// Kept in step with list.Items; only signals whose data type passes IsShowGraph are in
		/// either.
		/// </summary>
		private List<SignalSetting> signals = new List<SignalSetting>();

		public LoggingDataSelectControl()
		{
			Button ok = new Button(), cancel = new Button();
			ok.Text = "OK";
			cancel.Text = "Cancel";
			ok.Click += delegate { Raise(true); };
			cancel.Click += delegate { Raise(false); };
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 32;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			// With RightToLeft flow, Cancel is added first and so sits rightmost, with OK to its
			// left.
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			list.Dock = DockStyle.Fill;
			list.CheckOnClick = true;
			// The Fill list is added before the bottom panel, so the panel docks first and the
			// list takes the space that remains.
			Controls.Add(list);
			Controls.Add(buttons);
		}

		public void Attach(GroupSetting gs)
		{
			groupSetting = gs;
			NotifyGroupSettingChenged();
		}

		public void Detach()
		{
			groupSetting = null;
			signals.Clear();
			list.Items.Clear();
		}

		/// <summary>Lists the attached group's signals again.</summary>
		public void NotifyGroupSettingChenged()
		{
			signals.Clear();
			list.Items.Clear();
			if (groupSetting == null)
			{
				return;
			}
			foreach (SignalSetting ss in groupSetting.AllSignals)
			{
				if (Define.IsShowGraph(ss.Config.DataType))
				{
					signals.Add(ss);
					// The initial check state is the signal's IsShow; the group itself is not
					// changed here.
					list.Items.Add(ss.Config.Name, ss.IsShow);
				}
			}
		}

		/// <summary>The window lost the focus: a pending check change is ended.</summary>
		public void OnDeactivate()
		{
			// This clears only the selection highlight; check states stay.
			list.ClearSelected();
		}

		private void Raise(bool result)
		{
			List<SignalSetting> selected = new List<SignalSetting>();
			// CheckedIndices index the items, which map one-to-one onto signals.
			foreach (int index in list.CheckedIndices)
			{
				selected.Add(signals[index]);
			}
			LoggingDataSelectedEventArgs e = new LoggingDataSelectedEventArgs();
			// On Cancel the checked signals are still sent, with Result false.
			e.Result = result;
			e.SignalSettings = selected.ToArray();
			LoggingDataSelected?.Invoke(this, e);
		}
	}
}
