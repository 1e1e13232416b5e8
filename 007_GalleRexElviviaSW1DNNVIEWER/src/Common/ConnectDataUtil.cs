using System.Net;
using System.Reflection;
using System.Xml;
using GalleRex.Elvivia;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 前回接続先の保存・復元と接続先の表示文字列
    /// </summary>
    public class ConnectDataUtil
    {
        /// <summary>書き出す接続データ</summary>
        public CDZCnctData CDZCnctData { get; set; }
        /// <summary>書き出す接続文字列</summary>
        public string ConnectDataString { get; set; }
        /// <summary>書き出す共通接続データ</summary>
        public CConnectCommonData ConnectCommonData { get; set; }

        /// <summary>
        /// 接続データを"ConnectData"要素としてnodeに追加する（フィールドごとの子要素と接続文字列）
        /// </summary>
        public void ExportXmlNode(XmlDocument xmlDoc, ref XmlNode node)
        {
            XmlNode data = node.AppendChild(xmlDoc.CreateElement("ConnectData"));
            AppendFields(xmlDoc, data, CDZCnctData);
            data.AppendChild(xmlDoc.CreateElement("ConnectString")).InnerText = ConnectDataString ?? string.Empty;
        }

        /// <summary>
        /// 共通接続データを"ConnectCommonData"要素としてnodeに追加する（無い場合は追加しない）
        /// </summary>
        public void ExportConnectCommonDataNode(XmlDocument xmlDoc, ref XmlNode node)
        {
            if (ConnectCommonData != null)
            {
                AppendFields(xmlDoc, node.AppendChild(xmlDoc.CreateElement("ConnectCommonData")), ConnectCommonData);
            }
        }

        private static void AppendFields(XmlDocument xmlDoc, XmlNode parent, object data)
        {
            if (data == null)
            {
                return;
            }
            foreach (FieldInfo field in data.GetType().GetFields())
            {
                if (!field.FieldType.IsPointer)
                {
                    parent.AppendChild(xmlDoc.CreateElement(field.Name)).InnerText = System.Convert.ToString(field.GetValue(data));
                }
            }
        }

        /// <summary>
        /// 接続先をレジストリの前回接続先に保存する
        /// </summary>
        public static void SetRegPreviousUnit(LoggerUnitInfo unit)
        {
            RegistryAccessor.SetSelectObjectPreviousUnit(unit.SelectObject);
            RegistryAccessor.SetUnitTypePreviousUnit(unit.ConnectionType);
            RegistryAccessor.SetHostAddressPreviousUnit(unit.IPAddress != null ? unit.IPAddress.ToString() : (unit.HostName ?? string.Empty));
            if (unit.DzConnectData != null)
            {
                RegistryAccessor.SetCnctDataPreviousUnit(unit.DzConnectData);
            }
            RegistryAccessor.SetConnectCommonDataPreviousUnit(unit.ConnectCommonData);
            RegistryAccessor.SetConnectionStringPreviousUnit(unit.DzConnectString ?? string.Empty);
        }

        /// <summary>
        /// レジストリの前回接続先を読み込む（無い値は既定のまま）
        /// </summary>
        public static void GetRegPreviousUnit(ref LoggerUnitInfo unit)
        {
            unit.SelectObject = RegistryAccessor.GetSelectObjectPreviousUnit();
            unit.ConnectionType = RegistryAccessor.GetUnitTypePreviousUnit();
            string host = RegistryAccessor.GetHostAddressPreviousUnit();
            IPAddress address;
            if (IPAddress.TryParse(host, out address))
            {
                unit.IPAddress = address;
            }
            else if (!string.IsNullOrEmpty(host))
            {
                unit.HostName = host;
            }
            unit.DzConnectData = RegistryAccessor.GetCnctDataPreviousUnit();
            unit.DzConnectString = RegistryAccessor.GetConnectionStringPreviousUnit();
        }

        /// <summary>
        /// 接続先の表示文字列（ホストアドレス。無い場合は空）
        /// </summary>
        public static string GetConnectionString(CDZCnctData data, Define.LOGGING_OBJECT selectObject)
        {
            return data == null || string.IsNullOrEmpty(data.szHostAddress) ? string.Empty : data.szHostAddress;
        }

        /// <summary>
        /// 接続先の表示文字列（IPアドレスかホスト名。無い場合は空）
        /// </summary>
        public static string GetConnectionString(CConnectCommonData data, Define.LOGGING_OBJECT selectObject)
        {
            if (data == null)
            {
                return string.Empty;
            }
            if (data.lIPAddr1 != 0 || data.lIPAddr2 != 0 || data.lIPAddr3 != 0 || data.lIPAddr4 != 0)
            {
                return string.Format("{0}.{1}.{2}.{3}", data.lIPAddr1, data.lIPAddr2, data.lIPAddr3, data.lIPAddr4);
            }
            return data.szHost ?? string.Empty;
        }
    }
}
