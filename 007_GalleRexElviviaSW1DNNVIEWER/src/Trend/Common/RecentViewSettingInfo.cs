/*
 * Recent-entry record for a view setting file that uses the same path string as its directory
 * name, registry value and displayed text.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// 直近に開いたビューセッティングファイルの情報
    /// </summary>
    public class RecentViewSettingInfo : RecentFolderInfo
    {
        public RecentViewSettingInfo(string dirName)
            : base(dirName)
        {
            this.dirName = dirName;
            this.RegistryString = dirName;
            this.Text = dirName;
        }
    }
}
