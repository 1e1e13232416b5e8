/*
 * Creates the display window for collected logging data: CreateWindow opens a
 * HistoricalTrendWindow and loads the file described by the window arguments into it, together
 * with the converted object. Load errors do not reach the caller; they are either shown to the
 * user as information messages or dropped, and in both cases the method returns null, so callers
 * get either a filled window or null.
 */
using System;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical
{
    using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

    /// <summary>
    /// 収集データファイルを読み取る。
    /// </summary>
    public class LoggingFileAccessor : HistFileAccessor
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoggingFileAccessor()
        {
        }

        /// <summary>
        /// 対象のファイルかどうか判定する。
        /// </summary>
        /// <param name="fileData">判定対象ファイル</param>
        /// <returns>判定結果</returns>
        public override bool IsMatch(byte[] fileData)
        {
            // IsMatch()実装を持っているのは、品質向上フェーズにLoggingFileAccessorで独自処理を実装中にfile accessorを実装したので、
            // 暫定的に持っている。それ以外の実装はない。
            return false;

        }

        /// <summary>
        /// ファイルコンテンツを入力用グラフデータに変換する。
        /// </summary>
        /// <param name="fileData">内容</param>
        /// <returns>入力用グラフデータ</returns>
        public override object ToObject(byte[] fileData)
        {
            // ToObject()実装を持っているのは、品質向上フェーズにLoggingFileAccessorで独自処理を実装中にfile accessorを実装したので、
            // 暫定的に持っている。それ以外の実装はない。
            return null;
        }

        /// <summary>
        /// 表示ウィンドウに必要な情報を取得し、ウィンドウを生成する。
        /// </summary>
        /// <param name="createArgs">保存データの場所</param>
        /// <param name="usersObject">入力用グラフデータ</param>
        /// <returns>作成ウィンドウ</returns>
        public override AbsMonitorWindow CreateWindow(HistoricalWindowArgs createArgs, object usersObject)
        {
            try
            {
                HistoricalTrendWindow window = new HistoricalTrendWindow();
                // The initializing flag is raised only while AddNext loads the file, so the window
                // can treat graph-setting changes made during the load as setup rather than user
                // edits; if AddNext throws, the flag stays set, but that window is discarded.
                window.isViewGraphSettingInitializing = true;
                window.AddNext(createArgs.FileLocation, usersObject);
                window.isViewGraphSettingInitializing = false;

                return window;
            }
            catch (InvalidDataForAddFileException exeption)
            {
                // The exception's own message is shown as it is, and null tells the caller that no
                // window was created.
                MessageUtil.ShowInformationMessage(Program.ThisApplication, exeption.Message);

                return null;
            }
            catch (SW1DNN_VIEWER.Common.Reader.DataEmptyException)
            {
                // An empty data file gets a resource message with the file's ExternalPath filled
                // in, so the user can see which file held no data.
                String message = string.Format(Resources.VIEWER_MSG_EMPTY_LOGGING_DATA, createArgs.FileLocation.ExternalPath);
                MessageUtil.ShowInformationMessage(Program.ThisApplication, message);

                return null;
            }
            catch (Exception)
            {
                // Any other failure returns null with no message, so the caller cannot tell it
                // apart from the two cases above.
                return null;
            }
        }
    }
}
