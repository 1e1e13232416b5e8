using System;
using System.Collections.Generic;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// イベント履歴ファイルのイベント一覧ウィンドウ
    /// </summary>
    public class HistoricalEventWindow : AbsEventWindow
    {
        /// <summary>最後に追加したファイル（前・次のイベントファイルの起点）</summary>
        private LocationOfFile location;
        private Definition.FormatType formatType;
        /// <summary>追加したファイル（復元用）</summary>
        private readonly List<LocationOfFile> locations = new List<LocationOfFile>();

        public HistoricalEventWindow()
        {
            OnAddFile += HistoricalEventWindow_OnAddFile;
            EventShowPreviousEventMenuItemStatus = new BaseExtensions.MenuItemStatus();
            EventShowPreviousEventMenuItemStatus.OnCallMenuItem += delegate { ShowNextFile(true); };
            EventShowNextEventMenuItemStatus = new BaseExtensions.MenuItemStatus();
            EventShowNextEventMenuItemStatus.OnCallMenuItem += delegate { ShowNextFile(false); };
        }

        private void HistoricalEventWindow_OnAddFile(object sender, AbsMonitorWindow.AddFileEventArgs e)
        {
            HistoricalEventArgs args = e.Data as HistoricalEventArgs;
            if (args == null)
            {
                return;
            }
            location = e.Location;
            locations.Add(e.Location);
            formatType = args.Type;
            Module = args.Module;
            Comment = args.Comment;
            IsUnicodeData = args.Type == Definition.FormatType.Tsv || args.DetectCodePage == 1200;
            Text = e.Location.ExternalPath;
            if (eventData.Count == 0)
            {
                CurrentCodePage = args.DetectCodePage;
            }
            AddData(args.Data);
        }

        protected override void WriteRecoveryFormat(XmlElement eventNode)
        {
            eventNode.SetAttribute("version", Definition.Version);
            eventNode.SetAttribute("type", Definition.EventType);
            eventNode.SetAttribute("format", formatType.ToString());
            XmlElement locationsNode = AppendElement(eventNode, "locations");
            foreach (LocationOfFile file in locations)
            {
                XmlElement node = AppendElement(locationsNode, "location");
                node.SetAttribute("storagemedium", file.StorageMedium.ToString());
                node.SetAttribute("connectiontype", file.ConnectionType.ToString());
                node.SetAttribute("server", file.ServerAddress == null ? "null" : file.ServerAddress.ToString());
                node.SetAttribute("path", file.Path);
            }
        }

        private AbsFileAccessor GetFileAccessor()
        {
            switch (formatType)
            {
                case Definition.FormatType.Tsv:
                    return new TsvFileAccessor();
                case Definition.FormatType.Binary:
                    return new BinaryFileAccessor();
                default:
                    return new CsvFileAccessor();
            }
        }

        /// <summary>
        /// 前（次）のイベントファイルを読み込み、一覧を置き換える
        /// </summary>
        private void ShowNextFile(bool isReverse)
        {
            if (location == null)
            {
                return;
            }
            Common.Loggic.ChainFile chainFile = new Common.Loggic.ChainFile(this);
            LocationOfFile next = Module != null && Module.Type.Equals(ModuleInfoManagement.TYPE_RDL)
                ? chainFile.GetNextFilePathRDL(location, isReverse) : chainFile.GetNextFilePath(location, isReverse);
            if (string.IsNullOrEmpty(next.Path))
            {
                MessageUtil.ShowInformationMessage(this, isReverse ? Properties.Resources.VIEWER_MSG_NOT_FOUND_PREV_FILE : Properties.Resources.VIEWER_MSG_NOT_FOUND_NEXT_FILE);
                return;
            }
            try
            {
                object data = new Common.Reader.ObjectReader().FromFile(next, this, GetFileAccessor());
                if (data == null)
                {
                    throw new FormatException();
                }
                ClearData();
                locations.Clear();
                AddNext(next, data);
            }
            catch (Exception)
            {
                MessageUtil.ShowInformationMessage(this, string.Format(Properties.Resources.VIEWER_MSG_FILE_IS_BROKEN, next.ExternalPath));
            }
        }
    }
}
