/*
 * Declares the shared result codes of input checks and the choices for what to do after a failed
 * check, as two nested enums.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker
{
    /// <summary>
    /// 入力チェックの結果と、エラー時の処理
    /// </summary>
    public class CommonChecker
    {
        /// <summary>
        /// 入力チェック結果
        /// </summary>
        public enum ErrCheckNum
        {
            NoErr,          // エラーなし
            NullorEmptyErr, // 未入力
            FormatErr,      // 書式エラー
            RangeErr,       // 範囲外
        }

        /// <summary>
        /// エラー時の処理
        /// </summary>
        public enum AfterErrorResult
        {
            /// <summary>
            /// GetErrMessageExecuteDelegate returns one of these values, chosen from the check box
            /// that enables an input field.
            /// </summary>
            NoMessage,
            ShowMessage,
            ShowMessageRollBackData,
            ShowMessageClearData,
            ShowMessageZeroClearData,
            HideMessageClearData,
        }
    }
}
