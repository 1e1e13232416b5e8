using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical
{
    /// <summary>
    /// 履歴トレンド画面: shows a logging file read from disk or a device (the GraphInfo its reader
    /// made). The file's place is kept in the group's config, which names the window.
    /// </summary>
    public class HistoricalTrendWindow : AbsTrendWindow
    {
        private readonly List<LocationOfFile> locations = new List<LocationOfFile>();

        public HistoricalTrendWindow()
        {
            OnAddFile += HistoricalTrendWindow_OnAddFile;
        }

        /// <summary>Where the shown files came from.</summary>
        public List<LocationOfFile> Locations
        {
            get { return locations; }
        }

        private void HistoricalTrendWindow_OnAddFile(object sender, AddFileEventArgs e)
        {
            GraphInfo info = e.Data as GraphInfo;
            string path = e.Location == null ? string.Empty : e.Location.Path;
            if (info == null || info.Setting == null || info.PlotInfo == null)
            {
                throw new InvalidDataForAddFileException(Resources.VIEWER_MSG_COULD_NOT_ADD_FILE_NOT_CONTAIN_DATA, path);
            }
            if (groupSetting != null || graphInfoMap.Count > 0)
            {
                throw new InvalidDataForAddFileException(Resources.VIEWER_MSG_COULD_NOT_ADD_FILE_MAX_FILE_COUNT, path);
            }
            LoggingConfig config = info.Setting.Config as LoggingConfig;
            if (config != null && e.Location != null)
            {
                config.FilePath1 = e.Location.Path;
                config.ConnectionType = e.Location.ConnectionType;
                config.StorageMedium = e.Location.StorageMedium;
            }
            locations.Add(e.Location);

            groupSetting = info.Setting;
            graphPlotInfoManager = info.PlotInfo;
            SetGroupSetting(groupSetting);
            ReflectGroupUserSetting(groupSetting.UserSetting);
            isNeedAlignGraph = CheckNeedAlignGraph();
            ChangeGroupShowSignals(groupSetting);
            InitTrendWindow();
            if (isNeedAlignGraph)
            {
                AlignGraph();
            }
        }

        /// <summary>"Historical Trend - file name"</summary>
        protected override string StringBuildTrendWindowTitle(GroupSetting gs)
        {
            string name = GetFileNameFromGroupSetting(gs);
            return string.IsNullOrEmpty(name) ? Resources.VIEWER_HISTORICAL_TREND_WINDOW_TITLE
                : Resources.VIEWER_HISTORICAL_TREND_WINDOW_TITLE + " - " + name;
        }

        /// <summary>The module the file was logged by, and the file's full path.</summary>
        protected override string StringBuildTrendWindowStatus(GroupConfig gc)
        {
            LoggingConfig config = gc as LoggingConfig;
            if (config == null)
            {
                return string.Empty;
            }
            string module = config.ModuleInfo == null ? string.Empty : config.ModuleInfo.Title;
            string file = string.IsNullOrEmpty(config.FilePath2) ? config.FilePath1 : config.FilePath1 + " + " + config.FilePath2;
            return string.IsNullOrEmpty(module) ? file : module + " : " + file;
        }

        /// <summary>
        /// The window as the favorite and recent-window readers take it back: a Trend node with
        /// position, file locations and group setting. A time-interval plot is not kept.
        /// </summary>
        public override XmlDocument GetRecoveryFormat()
        {
            if (groupSetting == null || locations.Count == 0)
            {
                throw new NotAllowRecovertException();
            }
            XmlDocument document = new XmlDocument();
            new WindowSettingWriter(new TrendWindowSetting()).AppendChildTrend(document,
                WindowState == FormWindowState.Normal ? Bounds : RestoreBounds, locations, groupSetting);
            return document;
        }

        public override string RecentTitile
        {
            get { return Path.GetFileName(locations.Count > 0 && locations[0] != null ? locations[0].Path : Text); }
        }
    }
}
