/*
 * Holds GXW3-side constants: a three-valued string-label type and two limits, by which a full set
 * of 256 label settings at 128 labels per request needs two requests.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data.GXW3Info
{
    /// <summary>GXW3側の定義
    /// </summary>
    public class GXW3Define
    {
        #region 文字列ラベル定義
        public enum LabelType
        { 
            None,
            Dynamic,
            Static
        }
        #endregion

        #region リアルタイムモニタのデータの制限
        /// <summary>文字列ラベルの設定の最大数
        /// </summary>
        public const int LABEL_SETTING_MAX_COUNT = 256;
        /// <summary>1回のデータ取得要求命令（GXW3接続時）で指定する文字列ラベルの最大数
        /// </summary>
        public const int GXW3_PROGRAM_MAX_COUNT = 128;
        #endregion
    }
}
