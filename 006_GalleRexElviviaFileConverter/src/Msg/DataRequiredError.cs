/*
 * Creates an application error for a required item that has no value, by inserting the item name
 * into a resource format string.
 */
using System.Globalization;

namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// 必須項目が未設定の場合のエラーを提供するクラスです。
    /// </summary>
    public class DataRequiredError : App.AppError
    {
        /// <summary>
        /// 初期化コンストラクタです。
        /// </summary>
        /// <param name="itemName">未設定の項目名</param>
        public DataRequiredError(string itemName)
        {
            // InvariantCulture makes the formatting independent of the current culture, and a null
            // itemName is inserted as empty text.
            MessageText = string.Format(
				CultureInfo.InvariantCulture,
				Properties.Resources.DataRequiredErrorMessageFormat,
				itemName);
        }
    }
}
