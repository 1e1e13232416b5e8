using System;
using System.Net;
using System.Text;
using GalleRex.HsDataLoggerUnit;
using Rdl = GalleRex.RD81DL96.UnitMngClient;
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

        /// <summary>ユーザ要求の応答バッファの大きさ</summary>
        protected const int RESPONSE_BUFFER_SIZE = 0x10000;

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
            Disconnect();
            return Call(() =>
            {
                IPAddress address = loggerUnitInfo.IPAddress;
                if (address == null && !string.IsNullOrEmpty(loggerUnitInfo.HostName))
                {
                    address = Dns.GetHostAddresses(loggerUnitInfo.HostName)[0];
                }
                switch (loggerUnitInfo.ConnectionType)
                {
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
                AccountInfo account = AccessAuthenticationManager.GetInstance().GetInfo(address) ?? new AccountInfo(string.Empty, string.Empty);
                client.Connect(account.UserName, account.Password);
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
            return Encoding.ASCII.GetString(Request(REQUEST_UNIT_NAME, null)).Trim();
        }

        public void GetFileList(string dirName, out UnitFileInfo[] fileInfos)
        {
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
        protected byte[] Request(ushort requestCode, byte[] requestBuffer)
        {
            return Call(() =>
            {
                byte[] response = new byte[RESPONSE_BUFFER_SIZE];
                int size;
                if (client.ExecRequest(requestCode, requestBuffer, requestBuffer == null ? 0 : requestBuffer.Length, response, out size) != 0)
                {
                    return null;
                }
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
                return func();
            }
            catch (Rdl.UnitManageClientException e)
            {
                throw Translate(e);
            }
        }

        protected virtual Exception Translate(Rdl.UnitManageClientException e)
        {
            return new UnitManageClientException(e.Message, (UnitManageClientError)(int)e.ErrorCode, e);
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
