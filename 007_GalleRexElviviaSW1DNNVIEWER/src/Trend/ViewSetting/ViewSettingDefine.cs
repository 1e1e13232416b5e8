namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting
{
    using System;
    using SW1DNN_VIEWER.Common;

    /// <summary>
    /// ビュー設定に関連した定義個所
    /// </summary>
    public static class ViewSettingDefine
    {
        /// <summary>
        /// ルートフォルダのパスを取得
        /// </summary>
        /// <returns>ビュー設定のルートフォルダパス</returns>
        public static string GetRootFolderPath()
        {
            // LocalApplicationData has no trailing separator, so Define.APP_DATA_FOLDER is
            // appended directly and must begin with a separator for the path to join correctly.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            path += Define.APP_DATA_FOLDER + System.IO.Path.DirectorySeparatorChar + "ViewSetting";
            return path;
        }

        /// <summary>
        /// ルートフォルダ名を取得
        /// </summary>
        /// <returns>ビュー設定のルートフォルダ名</returns>
        public static string GetRootNodeName()
        {
            // The display name comes from resources, so it can differ from the "ViewSetting"
            // folder name on disk.
            return Properties.Resources.VIEWER_VIEW_SETTING_ROOT_FOLDER;
        }
    }
}
