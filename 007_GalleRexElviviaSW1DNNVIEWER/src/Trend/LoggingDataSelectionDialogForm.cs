using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
	/// <summary>
	/// ロギングデータ選択画面: a tree of the files and their graphable signals; the checked signals
	/// are the shown ones. OK writes the choice into the given settings (copies made by the window);
	/// a file left with no shown signal stays in the map with none.
	/// </summary>
	public class LoggingDataSelectionDialogForm : Form
	{
		public delegate string GetKeyFileNameProcess(GroupSetting groupSetting);

		public GetKeyFileNameProcess GetKeyFileName;
		public Dictionary<string, GraphInfo> GraphInfoMap { get; private set; }
		public GraphPlotFormat PlotFormat { get; private set; }
		/// <summary>True when a file was taken out of the view.</summary>
		public bool IsDelete { get; private set; }

		private TreeView tree = new TreeView();

		public LoggingDataSelectionDialogForm(Dictionary<string, GraphInfo> graphInfoMap, GraphPlotFormat plotFormat)
		{
			GraphInfoMap = graphInfoMap;
			PlotFormat = plotFormat;
			Text = "Select Logging Data";
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			ClientSize = new Size(420, 420);
			tree.CheckBoxes = true;
			tree.SetBounds(10, 10, 400, 360);
			tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			tree.AfterCheck += Tree_AfterCheck;
			foreach (KeyValuePair<string, GraphInfo> pair in graphInfoMap)
			{
				TreeNode fileNode = tree.Nodes.Add(pair.Key);
				fileNode.Tag = pair.Value.Setting;
				bool any = false;
				foreach (SignalSetting ss in pair.Value.Setting.AllSignals)
				{
					if (!Define.IsShowGraph(ss.Config.DataType))
					{
						continue;
					}
					TreeNode node = fileNode.Nodes.Add(ss.Config.Name);
					node.Tag = ss;
					node.Checked = ss.IsShow;
					any |= ss.IsShow;
				}
				fileNode.Checked = any;
				fileNode.Expand();
			}
			Button ok = new Button(), cancel = new Button();
			ok.Text = "OK";
			cancel.Text = "Cancel";
			ok.SetBounds(240, 385, 80, 25);
			cancel.SetBounds(330, 385, 80, 25);
			ok.Anchor = cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ok.Click += delegate { Reflect(); DialogResult = DialogResult.OK; };
			cancel.DialogResult = DialogResult.Cancel;
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { tree, ok, cancel });
		}

		private bool checking;

		/// <summary>Checking a file checks or clears all its signals.</summary>
		private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (checking || e.Node.Parent != null)
			{
				return;
			}
			checking = true;
			foreach (TreeNode child in e.Node.Nodes)
			{
				child.Checked = e.Node.Checked;
			}
			checking = false;
		}

		private void Reflect()
		{
			foreach (TreeNode fileNode in tree.Nodes)
			{
				GroupSetting gs = (GroupSetting)fileNode.Tag;
				int before = gs.ShowSignalCount;
				foreach (TreeNode node in fileNode.Nodes)
				{
					SignalSetting ss = (SignalSetting)node.Tag;
					if (node.Checked && !ss.IsShow)
					{
						ss.IsVisible = true;
					}
					ss.IsShow = node.Checked;
				}
				gs.UpdateShowSignals();
				IsDelete |= before > 0 && gs.ShowSignalCount == 0;
			}
		}
	}
}
