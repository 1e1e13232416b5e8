/*
 * Talks to a high-speed data logger unit through the management client. It connects, reads file
 * lists and files, and sends numbered user requests whose text replies are parsed into setting and
 * signal lists. Connect, file reads and requests run through Call, which turns the client's
 * exception into this unit's exception via the overridable Translate. Connect must come first,
 * because the other methods use the client it creates; Disconnect and Dispose release it. After
 * BeginDistributeLoggingData, data and status changes arrive through the two events until
 * EndDistributeLoggingData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using GalleRex.HsDataLoggerUnit;
using Rdl = GalleRex.RD81DL96.UnitMngClient;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using UNIT_CONNECTION_TYPE = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// 高速データロガーユニットのクライアント。通信は part 012 の UnitManageClient が行い、
    /// その例外はこのユニットの部品（part 010）の例外に置き換えて送出するので、
    /// UnitClientMessage がメッセージに変換できます。エラーコードの値は part 012 と同じです。
    /// 他のユニットのクライアントはこのクラスを継承し、それぞれの部品の例外を送出します。
    /// </summary>
    public class UnitClient : IDisposable
    {
        /// <summary>ユニット名を問い合わせるユーザ要求コード</summary>
        protected const ushort REQUEST_UNIT_NAME = 1;
        /// <summary>
        /// Codes 2 to 4 return UTF-8 text lists that are parsed below; 10 and 11 are sent through
        /// ExecRequest with 4-byte integer parameters.
        /// </summary>
        protected const ushort REQUEST_LOGGING_SETTING = 2;
        protected const ushort REQUEST_EVENT_SETTING = 3;
        protected const ushort REQUEST_LOGGING_DATA_LIST = 4;
        protected const ushort REQUEST_LABEL_NAME_LIST = 5;
        protected const ushort REQUEST_BEGIN_DISTRIBUTE = 10;
        protected const ushort REQUEST_END_DISTRIBUTE = 11;

        /// <summary>ユニットのイベント設定の状態</summary>
        public class EventCondition
        {
            public int No { get; set; }
            public string Name { get; set; }
            public bool Enable { get; set; }
        }

        public delegate void DistributeDataReceivedEventHandler(byte[] data);
        public delegate void UnitStatusChangedEventHandler(ushort status, int optionValue);

        /// <summary>分配データを受信した</summary>
        public event DistributeDataReceivedEventHandler DistributeDataReceived;
        /// <summary>ユニットの状態が変わった</summary>
        public event UnitStatusChangedEventHandler UnitStatusChanged;

        /// <summary>ユーザ要求の応答バッファの大きさ</summary>
        protected const int RESPONSE_BUFFER_SIZE = 0x10000;

        /// <summary>
        /// Null until Connect and again after Disconnect.
        /// </summary>
        protected Rdl.UnitManageClient client;

        protected LoggerUnitInfo loggerUnitInfo;

        public LoggerUnitInfo LoggerUnitInfo
        {
            get { return loggerUnitInfo; }
        }

        public UnitClient(LoggerUnitInfo loggerUnitInfo)
        {
            this.loggerUnitInfo = loggerUnitInfo;
        }

        /// <summary>
        /// ユニットに接続します。アカウントは AccessAuthenticationManager に記録されたもの（無ければ空）を使います。
        /// </summary>
        public bool Connect()
        {
            // Any earlier client is disposed first, so a second Connect replaces the connection
            // rather than adding one.
            Disconnect();
            return Call(() =>
            {
                IPAddress address = loggerUnitInfo.IPAddress;
                if (address == null && !string.IsNullOrEmpty(loggerUnitInfo.HostName))
                {
                    // When only a host name is given, the first address DNS returns is used. A DNS
                    // failure is not a management-client exception, so Call passes it on
                    // unchanged.
                    address = Dns.GetHostAddresses(loggerUnitInfo.HostName)[0];
                }
                switch (loggerUnitInfo.ConnectionType)
                {
                    // The direct Ethernet types of every unit family connect without an address;
                    // all other types connect to the resolved address.
                    case UNIT_CONNECTION_TYPE.ETHER_DIRECT:
                    case UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT:
                    case UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT:
                    case UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT:
                    case UNIT_CONNECTION_TYPE.QD81DL96_ETHER_DIRECT:
                        client = new Rdl.UnitManageClient(Rdl.UnitConnectType.ETHER_DIRECT);
                        break;
                    default:
                        client = new Rdl.UnitManageClient(Rdl.UnitConnectType.IP_ADDRESS, address);
                        break;
                }
                // The account is looked up by address; if none is recorded, an empty user name and
                // password are sent.
                AccountInfo account = AccessAuthenticationManager.GetInstance().GetInfo(address) ?? new AccountInfo(string.Empty, string.Empty);
                // The handlers are attached before Connect, so they are in place as soon as the
                // connection is up.
                client.DistributeDataReceived += OnDistributeDataReceived;
                client.UnitStatusChanged += OnUnitStatusChanged;
                client.Connect(account.UserName, account.Password);
                // Connect returns true or throws; it never returns false.
                return true;
            });
        }

        public void Disconnect()
        {
            if (client != null)
            {
                client.Dispose();
                client = null;
            }
        }

        /// <summary>
        /// ユニットの形名を取得します。
        /// </summary>
        public string GetUnitName()
        {
            // The reply is decoded as ASCII and trimmed of surrounding white space.
            return Encoding.ASCII.GetString(Request(REQUEST_UNIT_NAME, null)).Trim();
        }

        public void GetFileList(string dirName, out UnitFileInfo[] fileInfos)
        {
            // Only the directory attribute is carried over; every other attribute becomes None.
            fileInfos = Array.ConvertAll(Call(() => client.GetFileList(dirName, false)),
                f => new UnitFileInfo(f.Name, f.Length, f.LastWriteTime,
                    (f.Attributes & Rdl.UnitFileAttributes.DIRECTORY) != 0 ? UnitFileAttributes.Directory : UnitFileAttributes.None));
        }

        /// <summary>
        /// ユニットのファイルを受信し、指定したファイルに保存します。
        /// </summary>
        public void GetFile(string dstFileName, string srcFileName)
        {
            Call(() => client.GetFile(dstFileName, srcFileName, false));
        }

        /// <summary>
        /// ユニットのファイルを受信し、その内容を返します。
        /// </summary>
        public byte[] GetFile(string srcFileName)
        {
            return Call(() => client.GetFile(srcFileName, false));
        }

        /// <summary>
        /// ユーザ要求を実行し、応答データを返します。応答コードが 0 以外のときは null を返します。
        /// </summary>
        /// <summary>
        /// ロギング設定の一覧（logging: 1行目がコードページ、以降 No, 有効, 名前, 表示バージョン,
        /// サンプリング種別, サンプリング周期, 分配種別, 分配周期(秒), レコード数 のタブ区切り）
        /// </summary>
        public bool GetLoggingSetting(out LoggingSettingInfo[] loggingSetting, out int codePage)
        {
            // Rows read here are tagged TREND_SETTING.
            return ReadSettings(REQUEST_LOGGING_SETTING, Define.LOGGING_SETTING_KIND.TREND_SETTING, out loggingSetting, out codePage);
        }

        /// <summary>イベント設定の一覧（ロギング設定と同じ形式）</summary>
        public bool GetEventSetting(out LoggingSettingInfo[] eventSetting)
        {
            int codePage;
            return ReadSettings(REQUEST_EVENT_SETTING, Define.LOGGING_SETTING_KIND.EVENT_SETTING, out eventSetting, out codePage);
        }

        /// <summary>指定番号のイベント設定の状態（読めないときは null、無いときは Enable が false）</summary>
        public EventCondition GetEventCondition(int eventSettingNo)
        {
            LoggingSettingInfo[] settings;
            if (!GetEventSetting(out settings))
            {
                return null;
            }
            LoggingSettingInfo setting = Array.Find(settings, info => info.No == eventSettingNo);
            // An event number the unit does not list gives an empty name and Enable false rather
            // than null.
            return new EventCondition { No = eventSettingNo, Name = setting == null ? string.Empty : setting.Name, Enable = setting != null && setting.Enabled };
        }

        private bool ReadSettings(ushort requestCode, Define.LOGGING_SETTING_KIND kind, out LoggingSettingInfo[] settings, out int codePage)
        {
            settings = null;
            codePage = 0;
            // RequestLines drops blank lines, so the first non-empty line is the code page. A
            // non-numeric value there throws FormatException, which Call does not translate.
            string[] lines = RequestLines(requestCode, null);
            if (lines == null || lines.Length < 1)
            {
                return false;
            }
            codePage = int.Parse(lines[0]);
            List<LoggingSettingInfo> list = new List<LoggingSettingInfo>();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] f = lines[i].Split('\t');
                LoggingSettingInfo info = new LoggingSettingInfo();
                info.Kind = kind;
                info.No = int.Parse(f[0]);
                // Only the exact text "1" counts as enabled.
                info.Enabled = f[1] == "1";
                info.Name = f[2];
                // Fields after the name are optional, and missing ones get defaults. Example: the
                // line "2\t1\tMain" gives No 2, enabled, name Main, millisecond sampling, sampling
                // cycle 0 and distribution cycle 1.
                info.DisplayVersion = f.Length > 3 ? int.Parse(f[3]) : 0;
                info.SamplingType = f.Length > 4 ? int.Parse(f[4]) : Define.HSDC_SAMPLING_TYPE_ENUM.Millisecond;
                // Parsed with the invariant culture, so a decimal point in the reply is read the
                // same way on any system locale.
                info.SamplingCycle = f.Length > 5 ? decimal.Parse(f[5], System.Globalization.CultureInfo.InvariantCulture) : 0;
                info.DistributionType = f.Length > 6 ? uint.Parse(f[6]) : 0;
                info.DistributionCycle = f.Length > 7 ? uint.Parse(f[7]) : 1;
                info.RecordNumber = f.Length > 8 ? uint.Parse(f[8]) : 0;
                list.Add(info);
            }
            // A reply holding only the code-page line gives an empty array and true.
            settings = list.ToArray();
            return true;
        }

        /// <summary>
        /// ロギング設定のデータ（信号）一覧: No, 名前, データ型(DATA_TYPE), データサイズ のタブ区切り
        /// </summary>
        public bool GetLoggingDataList(int loggingSettingNo, out ArrayList list)
        {
            // The setting number is sent as the 4-byte BitConverter form of the int.
            list = ReadSignals(REQUEST_LOGGING_DATA_LIST, BitConverter.GetBytes(loggingSettingNo));
            return list != null;
        }

        protected ArrayList ReadSignals(ushort requestCode, byte[] requestBuffer)
        {
            // Unlike the setting lists, this reply has no code-page header, so every line is a
            // signal.
            string[] lines = RequestLines(requestCode, requestBuffer);
            if (lines == null)
            {
                return null;
            }
            ArrayList list = new ArrayList();
            foreach (string line in lines)
            {
                string[] f = line.Split('\t');
                SignalConfig config = new SignalConfig();
                config.No = int.Parse(f[0]);
                config.Name = f[1];
                // Enum.Parse accepts either the member name or its numeric value as text.
                config.DataType = (Define.DATA_TYPE)Enum.Parse(typeof(Define.DATA_TYPE), f[2]);
                config.DataSize = int.Parse(f[3]);
                list.Add(config);
            }
            return list;
        }

        /// <summary>
        /// ロギングデータの分配を開始します。signals に分配される信号（signalNos の順）が入ります。
        /// </summary>
        public bool BeginDistributeLoggingData(int loggingSettingNo, int[] signalNos, ArrayList signals, out ushort errCode)
        {
            errCode = 0;
            // Starts empty, so the matching loop below does nothing when no signals were asked
            // for.
            ArrayList all = new ArrayList();
            LoggingSettingInfo[] settings;
            int codePage;
            // An event setting asks for no signals and has no data list; its cycle is among the event settings.
            if ((signalNos.Length > 0 && !GetLoggingDataList(loggingSettingNo, out all)) || !(signalNos.Length > 0 ? GetLoggingSetting(out settings, out codePage) : GetEventSetting(out settings)))
            {
                return false;
            }
            // Signals are added in signalNos order. A number missing from the data list is
            // skipped, and a number repeated in either list adds one entry per match.
            foreach (int no in signalNos)
            {
                foreach (SignalConfig config in all)
                {
                    if (config.No == no) signals.Add(config);
                }
            }
            // Example: a DistributionCycle of 5 gives 5000 ms; a missing setting or a cycle of 0
            // gives 1000 ms.
            LoggingSettingInfo setting = Array.Find(settings, info => info.No == loggingSettingNo);
            int interval = setting == null || setting.DistributionCycle == 0 ? 1000 : (int)setting.DistributionCycle * 1000;
            // Sends the setting number and the interval in milliseconds as two 4-byte integers.
            errCode = ExecRequest(REQUEST_BEGIN_DISTRIBUTE, loggingSettingNo, interval);
            return errCode == 0;
        }

        /// <summary>ロギングデータの分配を終了します。</summary>
        public bool EndDistributeLoggingData()
        {
            // Returns false without sending a request when not connected.
            return client != null && ExecRequest(REQUEST_END_DISTRIBUTE) == 0;
        }

        protected ushort ExecRequest(ushort requestCode, params int[] parameters)
        {
            // Each parameter takes 4 bytes in BitConverter byte order. For example, (3, 5000)
            // becomes an 8-byte buffer with 3 at offset 0 and 5000 at offset 4.
            byte[] request = new byte[parameters.Length * 4];
            for (int i = 0; i < parameters.Length; i++)
            {
                BitConverter.GetBytes(parameters[i]).CopyTo(request, i * 4);
            }
            int size;
            // The reply data is discarded; only the client's return code is passed back.
            return Call(() => client.ExecRequest(requestCode, request, request.Length, new byte[RESPONSE_BUFFER_SIZE], out size));
        }

        private string[] RequestLines(ushort requestCode, byte[] requestBuffer)
        {
            byte[] response = Request(requestCode, requestBuffer);
            // Split on CR and LF with empty entries removed, so both CRLF and LF line ends work
            // and blank lines disappear.
            return response == null ? null : Encoding.UTF8.GetString(response).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        protected virtual void OnDistributeDataReceived(byte[] data)
        {
            // Re-raised so that callers subscribe to this object, which stays the same when
            // Connect replaces the client.
            if (DistributeDataReceived != null) DistributeDataReceived(data);
        }

        protected virtual void OnUnitStatusChanged(ushort status, int optionValue)
        {
            if (UnitStatusChanged != null) UnitStatusChanged(status, optionValue);
        }

        protected byte[] Request(ushort requestCode, byte[] requestBuffer)
        {
            return Call(() =>
            {
                byte[] response = new byte[RESPONSE_BUFFER_SIZE];
                int size;
                // A non-zero return code gives null instead of an exception.
                if (client.ExecRequest(requestCode, requestBuffer, requestBuffer == null ? 0 : requestBuffer.Length, response, out size) != 0)
                {
                    return null;
                }
                // Shrinks the 64 KiB buffer to the byte count the client reported.
                Array.Resize(ref response, size);
                return response;
            });
        }

        /// <summary>
        /// 処理を実行し、UnitManageClient の例外をこのユニットの例外に置き換えます。
        /// </summary>
        protected T Call<T>(Func<T> func)
        {
            try
            {
                // Only the management client's exception is replaced; any other exception
                // propagates unchanged.
                return func();
            }
            catch (Rdl.UnitManageClientException e)
            {
                throw Translate(e);
            }
        }

        protected virtual Exception Translate(Rdl.UnitManageClientException e)
        {
            // The cast keeps the numeric error code, so the mapping relies on both error enums
            // using the same numbers.
            return new UnitManageClientException(e.Message, (UnitManageClientError)(int)e.ErrorCode, e);
        }

        public void Dispose()
        {
            // Disposing only disconnects, so Connect can be called on the object again afterwards.
            Disconnect();
        }
    }
}
