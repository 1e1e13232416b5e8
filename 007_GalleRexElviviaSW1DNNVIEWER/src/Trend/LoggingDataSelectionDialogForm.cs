using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.Definition;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
	/// <summary>
	/// ロギングデータ選択画面: a tree of the files and their graphable signals; the checked signals
	/// are the shown ones. OK writes the choice into the given settings (copies made by the window);
	/// a file left with no shown signal stays in the map with none, but OK refuses a choice that
	/// shows no signal at all. Adding a logging file with date-times puts every file on one time
	/// axis (time-interval plot); a file can be taken out.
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
				AddNode(pair.Key, pair.Value.Setting);
			}
			Button add = new Button(), remove = new Button();
			add.Text = "Add File...";
			remove.Text = "Remove File";
			add.SetBounds(10, 385, 100, 25);
			remove.SetBounds(115, 385, 100, 25);
			add.Anchor = remove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			add.Click += delegate { AddFile(); };
			remove.Click += delegate { RemoveFile(); };
			Controls.AddRange(new Control[] { add, remove });
			Button ok = new Button(), cancel = new Button();
			ok.Text = "OK";
			cancel.Text = "Cancel";
			ok.SetBounds(240, 385, 80, 25);
			cancel.SetBounds(330, 385, 80, 25);
			ok.Anchor = cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ok.Click += delegate { if (ShowsNone()) { Refuse(Resources.VIEWER_MSG_SHOW_SIGNAL_NOT_SELECTED); return; } Reflect(); DialogResult = DialogResult.OK; };
			cancel.DialogResult = DialogResult.Cancel;
			AcceptButton = ok;
			CancelButton = cancel;
			Controls.AddRange(new Control[] { tree, ok, cancel });
		}

		private bool checking;

		private void AddNode(string key, GroupSetting gs)
		{
			TreeNode fileNode = tree.Nodes.Add(key);
			fileNode.Tag = gs;
			bool any = false;
			foreach (SignalSetting ss in gs.AllSignals)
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
			// The file's box follows its signals here; checking it must not check them all.
			checking = true;
			fileNode.Checked = any;
			checking = false;
			fileNode.Expand();
		}

		private void Refuse(string message)
		{
			MessageBoxEx.Show(this, message, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>Reads a logging file as Open does and adds it for the time-interval plot.</summary>
		private void AddFile()
		{
			string path;
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				path = dialog.FileName;
			}
			byte[] data = File.ReadAllBytes(path);
			GraphInfo added = null;
			try
			{
				foreach (HistFileAccessor reader in new HistFileAccessor[] { new LoggingCsvReader(), new LoggingTsvReader(), new LoggingBinaryReader() })
				{
					if (reader.IsMatch(data))
					{
						added = reader.ToObject(data) as GraphInfo;
						break;
					}
				}
			}
			catch (System.Exception e)
			{
				Refuse(e.Message);
				return;
			}
			if (added == null || added.PlotInfo == null || added.PlotInfo.AllDataLength == 0)
			{
				Refuse(Resources.VIEWER_MSG_COULD_NOT_ADD_FILE_NOT_CONTAIN_DATA);
				return;
			}
			if (!added.PlotInfo.IsValidDateTime)
			{
				Refuse(Resources.VIEWER_MSG_COULD_NOT_ADD_FILE_NOT_CONTAIN_DATETIME);
				return;
			}
			if (GraphPlotInfoManagerConverter.ExistInvaridDateTimePlot(added.PlotInfo))
			{
				Refuse(Resources.VIEWER_MSG_COULD_NOT_ADD_FILE_CONTAIN_INVALID_DATETIME);
				return;
			}
			foreach (GraphInfo info in GraphInfoMap.Values)
			{
				if (info.PlotInfoForTI == null && info.PlotInfo != null && !info.PlotInfo.IsValidDateTime)
				{
					Refuse(Resources.VIEWER_MSG_COULD_NOT_ADD_FILE_NOT_CONTAIN_DATETIME_DEFAULT);
					return;
				}
			}
			LoggingConfig config = added.Setting.Config as LoggingConfig;
			if (config != null)
			{
				config.FilePath1 = path;
				config.StorageMedium = Define.LOGGING_STORAGE_MEDIUM.PC;
			}
			string key = GetKeyFileName != null ? GetKeyFileName(added.Setting) : path;
			if (GraphInfoMap.ContainsKey(key))
			{
				Refuse(Resources.VIEWER_MSG_COULD_NOT_ADD_SAME_FILE);
				return;
			}
			foreach (GraphInfo info in GraphInfoMap.Values)
			{
				if (info.PlotInfoForTI == null && info.PlotInfo != null)
				{
					info.PlotInfoForTI = GraphPlotInfoManagerConverter.CreateGraphPlotInfoMangerForTimeInterval(info.PlotInfo, info.Setting);
				}
			}
			added.PlotInfoForTI = GraphPlotInfoManagerConverter.CreateGraphPlotInfoMangerForTimeInterval(added.PlotInfo, added.Setting);
			// As a window's first data, the added file's signals still at full range take bounds from all their data.
			bool isAtFullRange = AbsTrendWindow.IsAtFullRange(added.Setting);
			for (int i = 0; isAtFullRange && i < added.Setting.ShowSignalCount; i++)
			{
				added.PlotInfoForTI.SetUpperLowerLimit(added.Setting[i], false);
			}
			GraphInfoMap.Add(key, added);
			AddNode(key, added.Setting);
			PlotFormat = GraphPlotFormat.TimeInterval;
		}

		/// <summary>Takes the selected file out of the view.</summary>
		private void RemoveFile()
		{
			TreeNode node = tree.SelectedNode;
			while (node != null && node.Parent != null)
			{
				node = node.Parent;
			}
			if (node == null || tree.Nodes.Count < 2)
			{
				return;
			}
			GraphInfoMap.Remove(node.Text);
			tree.Nodes.Remove(node);
			IsDelete = true;
		}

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

		/// <summary>True when no file keeps a ticked signal: the window cannot show none.</summary>
		private bool ShowsNone()
		{
			foreach (TreeNode fileNode in tree.Nodes)
			{
				foreach (TreeNode node in fileNode.Nodes)
				{
					if (node.Checked)
					{
						return false;
					}
				}
			}
			return true;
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
