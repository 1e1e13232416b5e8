/*
 * Moves connection settings between objects and XML, and between objects and the registry. Export
 * and Import use reflection over public fields, writing each field as an attribute named after it
 * in invariant culture, so the XML reads back the same under any locale. The instance properties
 * hold the data being exported or imported; CDZCnctData must be set before ImportXmlNode, because
 * Import reads the type of that object. The static methods save and restore the previous unit
 * through RegistryAccessor and build display strings for a connection.
 */
using System;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Xml;
using GalleRex.Elvivia;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 接続データのXML入出力、前回接続先の保存・復元と接続先の表示文字列
    /// </summary>
    public class ConnectDataUtil
    {
        /// <summary>DZ接続データ</summary>
        public CDZCnctData CDZCnctData { get; set; }
        /// <summary>接続先文字列</summary>
        public string ConnectDataString { get; set; }
        /// <summary>共通接続データ</summary>
        public CConnectCommonData ConnectCommonData { get; set; }

        /// <summary>
        /// DZ接続データと接続先文字列を子要素 ConnectData の属性として出力する
        /// </summary>
        public void ExportXmlNode(XmlDocument doc, ref XmlNode parent)
        {
            // If CDZCnctData is null, the element carries only the ConnectString attribute.
            XmlElement node = Export(doc, "ConnectData", CDZCnctData);
            node.SetAttribute("ConnectString", ConnectDataString ?? string.Empty);
            parent.AppendChild(node);
        }

        /// <summary>
        /// 共通接続データを子要素 ConnectCommonData として出力する（無い場合は出力しない）
        /// </summary>
        public void ExportConnectCommonDataNode(XmlDocument doc, ref XmlNode parent)
        {
            if (ConnectCommonData != null)
            {
                // When ConnectCommonData is null nothing is appended, so a reader must allow the
                // element to be missing.
                parent.AppendChild(Export(doc, "ConnectCommonData", ConnectCommonData));
            }
        }

        /// <summary>ConnectData 要素から読み込む</summary>
        public void ImportXmlNode(XmlNode node)
        {
            ImportXmlAttr_compat(node);
        }

        /// <summary>属性から読み込む（旧形式は Location 要素の属性に持つ）</summary>
        public void ImportXmlAttr_compat(XmlNode node)
        {
            // Fields with no matching attribute keep their current values, and ConnectDataString
            // changes only when the attribute is present.
            Import(node, CDZCnctData);
            if (node.Attributes["ConnectString"] != null)
            {
                ConnectDataString = node.Attributes["ConnectString"].Value;
            }
        }

        /// <summary>ConnectCommonData 要素から読み込む（読めない値があれば false）</summary>
        public bool ImportConnectCommonDataNode(XmlNode node)
        {
            // A fresh object replaces the old one before parsing, so after a false return it holds
            // the fields read before the failing one and defaults for the rest.
            ConnectCommonData = new CConnectCommonData();
            try
            {
                Import(node, ConnectCommonData);
                return true;
            }
            catch (FormatException)
            {
                // Only FormatException becomes false; an OverflowException, such as "300" for a
                // byte field, is not caught.
                return false;
            }
        }

        /// <summary>
        /// GetFields returns public fields only, so properties are never written. Pointer fields
        /// are skipped. A null field value becomes an empty attribute.
        /// </summary>
        private static XmlElement Export(XmlDocument doc, string name, object data)
        {
            XmlElement node = doc.CreateElement(name);
            if (data != null)
            {
                foreach (FieldInfo field in data.GetType().GetFields())
                {
                    if (!field.FieldType.IsPointer)
                    {
                        // Invariant culture writes a double 1.5 as "1.5" whatever the user's
                        // decimal separator.
                        node.SetAttribute(field.Name, Convert.ToString(field.GetValue(data), CultureInfo.InvariantCulture) ?? string.Empty);
                    }
                }
            }
            return node;
        }

        private static void Import(XmlNode node, object data)
        {
            foreach (FieldInfo field in data.GetType().GetFields())
            {
                XmlAttribute attr = node.Attributes[field.Name];
                if (attr != null && !field.FieldType.IsPointer)
                {
                    // The attribute text is converted to the field's type, so the field needs a
                    // type that Convert.ChangeType can produce from a string, such as a number or
                    // a string.
                    field.SetValue(data, Convert.ChangeType(attr.Value, field.FieldType, CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// 接続先をレジストリの前回接続先に保存する
        /// </summary>
        public static void SetRegPreviousUnit(LoggerUnitInfo unit)
        {
            // The host is stored as the IP address text when one is set, otherwise as the host
            // name, otherwise as empty. DzConnectData is written only when it is not null, so a
            // null leaves the earlier stored data in place.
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
            // On reading, text that parses as an IP address sets IPAddress, and any other
            // non-empty text sets HostName. Empty text leaves both unchanged.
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
            // Null data or an empty address gives an empty string.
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
