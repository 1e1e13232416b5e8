/*
 * Holds one unit-folder history entry: the unit info, the folder, a pipe-joined registry key and
 * display text built from both. Parse reverses the key, taking the third field as an IP address
 * when it parses as one and as a host name otherwise.
 */
using System;
using System.Net;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 最近開いたユニット（CPU）のフォルダの情報。レジストリには「機器|接続形態|接続先|フォルダ」の文字列で保持し、
    /// 接続データはスロットごとの別の値に保持します。
    /// </summary>
    public class RecentUnitFolderInfo : RecentFolderInfo
    {
        public LoggerUnitInfo LoggerUnitInfo { get; private set; }

        public RecentUnitFolderInfo(LoggerUnitInfo loggerUnitInfo, string dirName)
            : base(dirName)
        {
            this.LoggerUnitInfo = loggerUnitInfo;
            // The IP address wins over the host name when both are set, so only one of them
            // reaches the key.
            string host = loggerUnitInfo.IPAddress != null ? loggerUnitInfo.IPAddress.ToString() : loggerUnitInfo.HostName;
            RegistryString = string.Join("|", loggerUnitInfo.SelectObject, loggerUnitInfo.ConnectionType, host, dirName);
            Text = UnitClientMessage.GetDestinationPathString(loggerUnitInfo, dirName);
        }

        public static new RecentUnitFolderInfo Parse(string registryString)
        {
            // Splitting into at most four parts keeps any '|' inside the folder name in items[3];
            // fewer than four parts makes the indexing throw, and unknown enum names make
            // Enum.Parse throw.
            string[] items = registryString.Split(new char[] { '|' }, 4);
            LoggerUnitInfo loggerUnitInfo = new LoggerUnitInfo();
            loggerUnitInfo.SelectObject = (Define.LOGGING_OBJECT)Enum.Parse(typeof(Define.LOGGING_OBJECT), items[0]);
            loggerUnitInfo.ConnectionType = (Define.UNIT_CONNECTION_TYPE)Enum.Parse(typeof(Define.UNIT_CONNECTION_TYPE), items[1]);
            IPAddress address;
            if (IPAddress.TryParse(items[2], out address))
            {
                loggerUnitInfo.IPAddress = address;
            }
            else
            {
                loggerUnitInfo.HostName = items[2];
            }
            return new RecentUnitFolderInfo(loggerUnitInfo, items[3]);
        }
    }
}
