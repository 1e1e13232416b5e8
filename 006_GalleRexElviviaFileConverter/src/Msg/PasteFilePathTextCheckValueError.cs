/*
 * Creates a paste error for clipboard text that is not in file-path form when pasted into a
 * file-path field. The row and column numbers are passed to the PasteError base, and the column
 * name is inserted into the message text.
 */
using System.Globalization;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// クリップボードのテキスト形式からファイルパス入力欄にペーストする時に、クリップボードのテキスト形式がファイルパスのフォーマットでない場合のエラーを提供するクラスです。
    /// </summary>
    public class PasteFilePathTextCheckValueError : PasteError
    {
        /// <summary>
        /// 初期化コンストラクタです。
        /// </summary>
        /// <param name="row">行No.</param>
        /// <param name="col">列No.</param>
        /// <param name="colName">列名</param>
        public PasteFilePathTextCheckValueError(int row, int col, string colName)
            : base(row, col)
        {
            // Only colName appears in the message; row and col reach just the base constructor.
            MessageText = string.Format(
				CultureInfo.InvariantCulture,
				Properties.Resources.
					PasteFilePathTextCheckValueErrorMessageFormat,
				colName);
        }
    }
}
