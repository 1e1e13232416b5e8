/*
 * Client for the RD81DL96 unit. The file list comes back as the call returns it. The data list is
 * paired with the code page read from the logging settings. Library exceptions pass through
 * Translate unchanged.
 */
using System;
using System.Collections;
using GalleRex.RD81DL96.UnitMngClient;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// RD81DL96 ユニットのクライアント。part 012 の型と例外のまま応答します。
    /// </summary>
    public class UnitClientRDL : UnitClient
    {
        public UnitClientRDL(LoggerUnitInfo loggerUnitInfo)
            : base(loggerUnitInfo)
        {
        }

        public void GetFileList(string dirName, out UnitFileInfo[] fileInfos)
        {
            fileInfos = Call(() => client.GetFileList(dirName, false));
        }

        /// <summary>ロギング設定のデータ一覧と、その文字のコードページ</summary>
        public bool GetLoggingDataList(int loggingSettingNo, out ArrayList list, out int codePage)
        {
            SW1DNN_VIEWER.LoggerUnit.LoggingSettingInfo[] settings;
            list = null;
            // The settings are read only for codePage. If that read fails, list stays null and the
            // data list is never asked for.
            return GetLoggingSetting(out settings, out codePage) && GetLoggingDataList(loggingSettingNo, out list);
        }

        /// <summary>
        /// Returns the same exception object, so callers catch the library's own type.
        /// </summary>
        protected override Exception Translate(UnitManageClientException e)
        {
            return e;
        }
    }
}
