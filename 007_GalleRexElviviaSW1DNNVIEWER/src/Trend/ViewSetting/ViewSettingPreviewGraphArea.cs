/*
 * Preview graph area that draws like GraphDisplayArea and, when it is constructed, passes the
 * given source graph area to Copy.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting
{
    /// <summary>
    /// プレビューグラフエリア描画
    /// </summary>
    public class ViewSettingPreviewGraphArea : GraphDisplayArea
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="src">コピー元</param>
        public ViewSettingPreviewGraphArea(AbstractGraphArea src) : base()
        {
            Copy(src);
        }
    }
}
