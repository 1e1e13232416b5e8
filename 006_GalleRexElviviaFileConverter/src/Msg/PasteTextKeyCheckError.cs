/*
 * Defines the paste error for a cell whose text fails the key check. The row and column go to
 * PasteError, and the column name goes into the message.
 */
using GalleRex.Elvivia.FileConverter.Properties;
using System.Globalization;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// 貼り付けテキスト文言チェックエラー
    /// </summary>
    public class PasteTextKeyCheckError : PasteError
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        /// <param name="colName">列名称</param>
        public PasteTextKeyCheckError(int row, int col, string colName) : base(row, col)
        {
            // The column name fills the resource format's placeholder. InvariantCulture keeps the
            // formatting the same whatever the user's locale is.
            MessageText = string.Format(CultureInfo.InvariantCulture, Resources.PasteTextKeyCheckErrorMessageFormat, colName);
        }
    }
}
