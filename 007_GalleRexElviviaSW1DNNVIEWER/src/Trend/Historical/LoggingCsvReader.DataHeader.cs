using System;
using System.Collections;
using System.Text;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical
{
    public partial class LoggingCsvReader
    {
        /// <summary>
        /// DATA HEADER行の読み込み: builds the group from the signal configs of the definition
        /// line, names signal j from header column dataCols[j] (numbers from 1), and sets the module
        /// info, format, trigger texts, file title and code page (UTF-8 when the file has a byte
        /// order mark). A file with no signal to show is refused.
        /// </summary>
        protected virtual GroupSetting ReadDataHeaderRow(
            string line,
            ref ArrayList signals,
            ArrayList dataCols,
            ModuleInfo info,
            string[] strTrigger, string sFileTitle)
        {
            if (info == null)
            {
                throw new FormatException();
            }

            int codepage = isUTF8 ? Encoding.UTF8.CodePage : Encoding.GetEncoding(externalEncoding).CodePage;
            string[] splitted = line.Split(',');
            GroupSetting gs = GroupSettingFactory.CreateInstance(signals);
            gs.IsApplyUTF16LE = false;
            gs.CurrentCodePage = codepage;

            for (int j = 0; j < dataCols.Count; j++)
            {
                LoggingDataSetting currSetting = gs.AllSignals[j] as LoggingDataSetting;
                if (currSetting != null && currSetting.Config != null)
                {
                    currSetting.Config.No = j + 1;
                    currSetting.Config.Name = splitted[(int)dataCols[j]].Trim();
                }
            }

            LoggingConfig config = gs.Config as LoggingConfig;
            if (config != null)
            {
                config.ModuleInfo = info;
                config.FormatType = FormatType.Csv;
                config.TriggerOnStr = strTrigger[triggerOn];
                config.TriggerOffStr = strTrigger[triggerOff];
                if (info.Type.Equals("RCPU") || info.Type.Equals("RDL") || info.Type.Equals("FX5CPU"))
                {
                    config.FileTitle = sFileTitle;
                }
                config.ReadCodePage = codepage;
            }

            gs.UpdateShowSignals();
            if (gs.ShowSignalCount < 1)
            {
                throw new ApplicationException(Resources.VIEWER_MSG_SHOW_SIGNALS_NOT_FOUND);
            }
            return gs;
        }
    }
}
