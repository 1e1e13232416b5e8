using System.Data;
using C1.Win.C1FlexGrid;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event
{
    /// <summary>
    /// イベント一覧の列定義（表示位置・オートフィルタの有無を持つDataColumn）
    /// </summary>
    class DataColumnEx : DataColumn
    {
        /// <summary>セルの文字配置</summary>
        public TextAlignEnum TextAlign { get; set; }

        /// <summary>フィルタ行のセルスタイル名</summary>
        public string AutoFilterStyleName { get; set; }

        /// <summary>フィルタ行で絞り込めるか</summary>
        public bool AutoFilter { get; set; }
    }
}
