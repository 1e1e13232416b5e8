/*
 * Specializes AbsFavoriteAccessorVersFuture for CSV data: its only override returns
 * Definition.FormatType.Csv, and the constructor does nothing, so any other behaviour comes from
 * the base class.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// GOT CSVデータのお気に入り用DataTable作成を行う
    /// </summary>
    class CsvFavoriteAccessorVersFuture : AbsFavoriteAccessorVersFuture
    {
        #region オーバライド用メソッド

        /// <summary>ファイル形式を取得します。</summary>
        protected override Definition.FormatType GetFormatType()
        {
            return Definition.FormatType.Csv;
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CsvFavoriteAccessorVersFuture()
        {
        }
        #endregion
    }
}
