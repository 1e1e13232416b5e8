/*
 * Defines the paste error for bit-format text rejected as a duplicate string. PasteError keeps the
 * failing row and column, and the message comes from a fixed resource string.
 */
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// 貼り付け時の出力フォーマット(bit)確認エラー(文字列重複)
    /// </summary>
    public class PasteOutputFormatBitCheckErrorDoubleString : PasteError
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        public PasteOutputFormatBitCheckErrorDoubleString(int row, int col) : base(row, col)
        {
            MessageText = Resources.PasteOutputFormatBitCheckErrorDoubleString;
        }
    }
}
