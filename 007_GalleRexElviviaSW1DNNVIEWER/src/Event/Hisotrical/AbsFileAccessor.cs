/*
 * Base historical-file accessor that recognizes no data by itself and turns a file location into a
 * HistoricalEventWindow. IsMatch and ToObject report no match and no object here, and subclasses
 * override them for their format. CreateWindow loads the file into a new window and turns any
 * failure into a null result. It shows a message only when the data is empty.
 */
using System;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Reader;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// historicalファイルへアクセスする抽象クラスを示す
    /// </summary>
    public class AbsFileAccessor : HistFileAccessor
    {
        public AbsFileAccessor() {
        }
        /// <summary>
        /// 渡されたデータが、自分が処理するバージョンのものか調べます。
        /// </summary>
        /// <param name="data">ファイル全体</param>
        /// <returns>調べたバージョンと合致するなら真</returns>
        public override bool IsMatch(byte[] data)
        {
            return false;
        }

        public override object ToObject(byte[] data) {
            return null;
        }

        public override Common.Forms.AbsMonitorWindow CreateWindow(HistoricalWindowArgs createArgs, object usersObject) {
            try {
                var window = new HistoricalEventWindow();

                window.AddNext( createArgs.FileLocation , usersObject ); 

                return(window);
            } catch (DataEmptyException) {
                string message = string.Format( Properties.Resources.VIEWER_MSG_EMPTY_LOGGING_DATA ,
                    createArgs.FileLocation.ExternalPath );
                MessageUtil.ShowInformationMessage(Program.ThisApplication,message);
                // Empty data is reported to the user; every other exception returns null with no
                // message.
                return (null);
            } catch (System.Exception) {
                return (null);
            }

        }

    }
}
