/*
 * Reads event-monitor favorites stored as XML and turns them into location objects, equality
 * results and tooltip text. Each public query starts from the favorite node's first child, finds
 * its "locations" element, and passes each location child to GetLocationFromNode.
 * GetLocationFromNode builds a LocationOfFile from the location's attributes and its ConnectData
 * and ConnectCommonData children, with fallbacks for files that lack the connectiontype and
 * storagemedium attributes. IsSame compares two favorites location by location, GetToolTipText
 * renders a header from the first location followed by every location's external path, and
 * CheckRecoverWindowECBS decides from the first location plus a registry check. The class keeps no
 * instance state; only the static ToolTipTag indent is shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event
{
    /// <summary>
    /// Declares no fields beyond the static ToolTipTag. GetLocationFromNode is protected and
    /// branches on whether the runtime instance is a RealTime.FavoriteAccessor, so the same XML can
    /// be parsed differently depending on which accessor reads it.
    /// </summary>
    class AbsFavoriteAccessor : SW1DNN_VIEWER.Common.AbsFavoriteAccessor
    {
        /// <summary>
        /// Indent placed before each path line in GetToolTipText. It matches the two spaces written
        /// after the header's line breaks, so header values and paths line up. Because it is public
        /// and static, changing it affects every tooltip built afterwards.
        /// </summary>
        public static string ToolTipTag = "  ";  

        /// <summary>(抽象メソッドをオーバーライド)
        /// アイテムノードがAbsトリガ、AbsグループGR間があるかどうかを返す。
        /// </summary>
        /// <param name="monitorNode">モニタ条件設定お気に入り(XML)ノード</param>
        /// <returns>結果</returns>
        public override bool IsMath(XmlNode monitorNode)
        {
            return false;
        }

        /// <summary>(抽象メソッドをオーバーライド)
        /// アイテムノードが同じかどうかを返す。
        /// </summary>
        /// <param name="monitorNodeA">モニタ条件設定お気に入り(XML)ノードA</param>
        /// <param name="monitorNodeB">モニタ条件設定お気に入り(XML)ノードB</param>
        /// <returns>結果</returns>
        public override bool IsSame(XmlNode monitorNodeA, XmlNode monitorNodeB)
        {
            // Two favorites count as the same only when both roots start with an "event" element
            // and both hold the same number of location children. Each pair of locations at the
            // same index must also agree on server, eventsettingno, eventsettingname,
            // connectiontype and path. The comparison is positional, so the same locations in a
            // different order give false. Any exception while reading the nodes is caught below
            // and also gives false.
            try
            {
                // お気に入りを取得
                XmlNode monitorA = monitorNodeA.FirstChild;
                // The name check is an exact, case-sensitive string comparison, so a first child
                // with any other name makes the favorites differ.
                if (monitorA == null || !monitorA.Name.Equals("event"))
                {
                    return false;
                }
                XmlNode monitorB = monitorNodeB.FirstChild;
                if (monitorB == null || !monitorB.Name.Equals("event"))
                {
                    return false;
                }

                // お気に入りのlocation属性内のlocationリストを取得
                XmlNode locationA = GetXmlChildNode(monitorNodeA.FirstChild, "locations");
                XmlNode locationB = GetXmlChildNode(monitorNodeB.FirstChild, "locations");

                // location数が同じかチェック
                if (locationA.ChildNodes.Count != locationB.ChildNodes.Count)
                {
                    return false;
                }

                // location属性を比較
                List<string> checkAttributes = new List<string>();
                checkAttributes.Add("server");
                checkAttributes.Add("eventsettingno");
                checkAttributes.Add("eventsettingname");
                checkAttributes.Add("connectiontype");
                checkAttributes.Add("path");
                for (int i = 0; i < locationA.ChildNodes.Count; i++)
                {
                    XmlAttributeCollection locationAAttr = locationA.ChildNodes[i].Attributes;
                    XmlAttributeCollection locationBAttr = locationB.ChildNodes[i].Attributes;
                    foreach (string checkAttribute in checkAttributes)
                    {
                        // The first attribute that CompareAttribute reports as different returns
                        // false at once. An attribute missing from a node reaches CompareAttribute
                        // as null, since that is what the XmlAttributeCollection indexer yields
                        // for a missing name.
                        if (CompareAttribute(locationAAttr[checkAttribute], locationBAttr[checkAttribute]).Equals(false))
                        {
                            return false;
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// アイテムノードのTooltipに表示する情報を返す。
        /// </summary>
        /// <param name="monitorNode">モニタ条件設定お気に入り(XML)ノード</param>
        /// <returns>結果</returns>
        public override string GetToolTipText(XmlNode monitorNode)
        {
            StringBuilder tooltipText = new StringBuilder();

            // Any exception from parsing a location or formatting a value is caught below. It
            // turns the whole tooltip into an empty string rather than a partial one.
            try
            {
                // お気に入りを取得
                XmlNode locations = GetXmlChildNode(monitorNode.FirstChild, "locations");

                // location属性からServer,Path属性のリストを作成
                List<Common.LocationOfFile> locationOfFile = new List<Common.LocationOfFile>();
                // existPath becomes true if at least one location has a non-empty Path. Only then
                // is the path section added, and it then lists every location, including those
                // whose Path is empty.
                bool existPath = false;
                for (int i = 0; i < locations.ChildNodes.Count; i++)
                {
                    locationOfFile.Add(GetLocationFromNode(locations.ChildNodes[i]));
                    // Indexing by i is valid because exactly one item is added per iteration just
                    // above.
                    if (string.IsNullOrEmpty(locationOfFile[i].Path).Equals(false))
                    {
                        existPath = true;
                    }
                }

                // With no location children, the method returns an empty string instead of
                // building a header.
                if (0 < locationOfFile.Count)
                {
                    // The header comes only from the first location. It is written when that
                    // location's storage medium is anything other than PC, or always when this
                    // instance is a RealTime.FavoriteAccessor. A PC-stored location on the other
                    // accessors gets no header, and connection types not listed in the switch add
                    // nothing.
                    if (locationOfFile[0].StorageMedium != Common.Define.LOGGING_STORAGE_MEDIUM.PC || this is SW1DNN_VIEWER.Event.RealTime.FavoriteAccessor)
                    {
                        SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE connectionType = locationOfFile[0].ConnectionType;
                        switch (connectionType)
                        {
                            // IP-based logger unit connections show the TITLE1 caption and the
                            // server address on an indented line.
                            case Common.Define.UNIT_CONNECTION_TYPE.IP_ADDRESS:
                                tooltipText.Append(SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE1);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(locationOfFile[0].ServerAddress.ToString());
                                break;
                            // Direct connections show a fixed direct-connection text in place of
                            // an address.
                            case Common.Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT:
                                tooltipText.Append(SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE1);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(SW1DNN_VIEWER.Properties.Resources.VIEWER_DIRECT_CONNECTION);
                                break;
                            case Common.Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS:
                                // For CPU types, TITLE3 is a format string filled with the CPU
                                // type name, here the LCPU one.
                                tooltipText.AppendFormat(
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE3,
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_LCPU_TYPE);
                                tooltipText.Append("\n  ");
                                // HostName is printed only when ServerAddress is null and HostName
                                // is not the empty string. GetLocationFromNode fills HostName in
                                // just that situation, from the connection data's host address.
                                // Otherwise the server address is printed.
                                tooltipText.Append(locationOfFile[0].ServerAddress == null && "" != locationOfFile[0].HostName ?
                                    locationOfFile[0].HostName : locationOfFile[0].ServerAddress.ToString());
                                break;
                            case Common.Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT:
                            case Common.Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION:
                                tooltipText.AppendFormat(
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE3,
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_LCPU_TYPE);
                                tooltipText.Append("\n  ");
                                // Direct and other-station LCPU connections show the stored
                                // connect string after GetConnectStringWithoutLCPU, not an
                                // address.
                                tooltipText.Append(SW1DNN_VIEWER.LoggerUnit.UnitClientMessage.GetConnectStringWithoutLCPU(
                                    locationOfFile[0].ConnectString));
                                break;
                            // QCPU follows the LCPU pattern: an address or host name for IP
                            // connections, and the reduced connect string for direct and
                            // other-station ones.
                            case Common.Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS:
                                tooltipText.AppendFormat(
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE3,
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_QCPU_TYPE);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(locationOfFile[0].ServerAddress == null && "" != locationOfFile[0].HostName ?
                                    locationOfFile[0].HostName : locationOfFile[0].ServerAddress.ToString());
                                break;
                            case Common.Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT:
                            case Common.Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION:
                                tooltipText.AppendFormat(
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE3,
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_QCPU_TYPE);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(SW1DNN_VIEWER.LoggerUnit.UnitClientMessage.GetConnectStringWithoutLCPU(locationOfFile[0].ConnectString));
                                break;
                            // NZ2DL and RDL units use their own TITLE1 variants but otherwise
                            // mirror the logger unit cases. They show either the fixed
                            // direct-connection text or the server address, with no host-name
                            // fallback.
                            case Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT:
                                tooltipText.Append(SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE1_NZ2DL);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(SW1DNN_VIEWER.Properties.Resources.VIEWER_DIRECT_CONNECTION);
                                break;
                            case Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS:
                                tooltipText.Append(SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE1_NZ2DL);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(locationOfFile[0].ServerAddress.ToString());
                                break;
                            // RCPU and FX5CPU mirror the LCPU pattern, without an other-station
                            // case.
                            case Common.Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS:
                                tooltipText.AppendFormat(
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE3,
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_RCPU_TYPE);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(locationOfFile[0].ServerAddress == null && "" != locationOfFile[0].HostName ?
                                    locationOfFile[0].HostName : locationOfFile[0].ServerAddress.ToString());
                                break;
                            case Common.Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT:
                                tooltipText.AppendFormat(
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE3,
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_RCPU_TYPE);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(SW1DNN_VIEWER.LoggerUnit.UnitClientMessage.GetConnectStringWithoutLCPU(locationOfFile[0].ConnectString));
                                break;
                            case Common.Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS:
                                tooltipText.Append(SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE1_RDL);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(locationOfFile[0].ServerAddress.ToString());
                                break;
                            case Common.Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT:
                                tooltipText.Append(SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE1_RDL);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(SW1DNN_VIEWER.Properties.Resources.VIEWER_DIRECT_CONNECTION);
                                break;
                            case Common.Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS:
                                tooltipText.AppendFormat(
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE3,
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_FX5CPU_TYPE);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(locationOfFile[0].ServerAddress == null && "" != locationOfFile[0].HostName ?
                                    locationOfFile[0].HostName : locationOfFile[0].ServerAddress.ToString());
                                break;
                            case Common.Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT:
                                tooltipText.AppendFormat(
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE3,
                                    SW1DNN_VIEWER.Properties.Resources.VIEWER_FX5CPU_TYPE);
                                tooltipText.Append("\n  ");
                                tooltipText.Append(SW1DNN_VIEWER.LoggerUnit.UnitClientMessage.GetConnectStringWithoutLCPU(locationOfFile[0].ConnectString));
                                break;
                        }
                    }
                    if (existPath)
                    {
                        // The path section is separated from the header by one newline only when a
                        // header was written, so a tooltip without a header starts directly with
                        // TITLE2.
                        if (string.IsNullOrEmpty(tooltipText.ToString()).Equals(false))
                        {
                            tooltipText.Append("\n");
                        }
                        tooltipText.Append(SW1DNN_VIEWER.Properties.Resources.VIEWER_TOOLTIP_TITLE2);
                        for (int i = 0; i < locationOfFile.Count; i++)
                        {
                            // Every branch, default included, appends the same line: a newline,
                            // ToolTipTag and the location's ExternalPath. The connection type
                            // therefore does not change the output here.
                            switch (locationOfFile[i].ConnectionType)
                            {
                                case Common.Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT:
                                case Common.Define.UNIT_CONNECTION_TYPE.IP_ADDRESS:
                                    tooltipText.Append("\n" + ToolTipTag + locationOfFile[i].ExternalPath);
                                    break;
                                case Common.Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT:
                                case Common.Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS:
                                case Common.Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION:
                                    tooltipText.Append("\n" + ToolTipTag + locationOfFile[i].ExternalPath);
                                    break;
                                case Common.Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT:
                                case Common.Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS:
                                case Common.Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION:
                                    tooltipText.Append("\n" + ToolTipTag + locationOfFile[i].ExternalPath);
                                    break;
                                case Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT:
                                case Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS:
                                    tooltipText.Append("\n" + ToolTipTag + locationOfFile[i].ExternalPath);
                                    break;
                                case Common.Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT:
                                case Common.Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS:
                                    tooltipText.Append("\n" + ToolTipTag + locationOfFile[i].ExternalPath);
                                    break;
                                case Common.Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT:
                                case Common.Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS:
                                    tooltipText.Append("\n" + ToolTipTag + locationOfFile[i].ExternalPath);
                                    break;
                                case Common.Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT:
                                case Common.Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS:
                                    tooltipText.Append("\n" + ToolTipTag + locationOfFile[i].ExternalPath);
                                    break;
                                default:
                                    tooltipText.Append("\n" + ToolTipTag + locationOfFile[i].ExternalPath);
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
            // A location list that produced neither a header nor paths also ends up as an empty
            // string.
            return tooltipText.ToString();
        }

        /// <summary>(抽象メソッドをオーバーライド)
        /// モニタ条件設定ウィンドウをリカバーして、返す。
        /// </summary>
        /// <param name="ownerForm">呼出し元フォーム</param>
        /// <param name="monitorNode">モニタ条件設定お気に入り(XML)ノード</param>
        /// <param name="isCancel">キャンセルフラグ</param>
        /// <returns>モニタ条件設定ウィンドウ</returns>
        public override Common.Forms.AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out bool isCancel)
        {
            // C# requires an out parameter to be assigned before the method returns.
            isCancel = false;

            return null;
        }

        /// <summary>(抽象メソッドをオーバーライド)
        /// モニタの情報を返す。
        /// </summary>
        /// <param name="monitorNode">モニタ条件設定お気に入り(XML)ノード</param>
        /// <returns>モニタの情報</returns>
        public override Common.LocationOfFile[] GetLocation(XmlNode monitorNode)
        {
            // Returns one LocationOfFile per child of the "locations" element, in document order,
            // each built by GetLocationFromNode. There is no exception handling here, so an
            // unparsable attribute value reaches the caller. A locations element with no children
            // yields an empty array.
            List<Common.LocationOfFile> locationOfFile = new List<Common.LocationOfFile>();
            XmlNode locations = GetXmlChildNode(monitorNode.FirstChild, "locations");
            for (int i = 0; i < locations.ChildNodes.Count; i++)
            {
                Common.LocationOfFile location = GetLocationFromNode(locations.ChildNodes[i]);
                locationOfFile.Add(location);
            }
            return locationOfFile.ToArray();
        }

        /// <summary>
        /// Builds a LocationOfFile from one location element in stages. It reads connection
        /// information from attributes, then the event setting attributes, then connection data
        /// from child elements or older attributes, and finally derives ConnectString, HostName
        /// and, for older LCPU files, the connection type. Which connection branch runs depends on
        /// whether both storagemedium and connectiontype are present and, if not, on whether this
        /// is a RealTime.FavoriteAccessor.
        /// </summary>
        protected Common.LocationOfFile GetLocationFromNode(XmlNode locationNode)
        {
            Common.LocationOfFile locationOfFile = new Common.LocationOfFile();

            #region 接続先情報
            // Current format: both attributes are present, so the connection type and storage
            // medium are read directly. Enum.Parse throws ArgumentException for a name that is not
            // a member of the enum. GetToolTipText catches that exception, while GetLocation
            // passes it on.
            if (locationNode.Attributes["storagemedium"] != null &&
                locationNode.Attributes["connectiontype"] != null)
            {
                // "LocationOfFile.ConnectionType"の値はお気に入りファイルの"LocationOfFile"属性にしか存在していない為、ここで取得
                locationOfFile.ConnectionType = (SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE)System.Enum.Parse(
                    typeof(SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE), locationNode.Attributes["connectiontype"].Value);

                // The parsed storage medium may still be replaced below when the server is the
                // loopback address.
                locationOfFile.StorageMedium = (SW1DNN_VIEWER.Common.Define.LOGGING_STORAGE_MEDIUM)System.Enum.Parse(
                    typeof(SW1DNN_VIEWER.Common.Define.LOGGING_STORAGE_MEDIUM), locationNode.Attributes["storagemedium"].Value);

                // ConnectionTypeから"SelectObject"の値を決める
                switch (locationOfFile.ConnectionType)
                {
                    case Common.Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.IP_ADDRESS:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.LOGGER_UNIT;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS:
                    case Common.Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.LCPU;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS:
                    case Common.Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.QCPU;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.NZ2DL_UNIT;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.RCPU;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.RDL;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.FX5CPU;
                        break;
                }

                if (locationNode.Attributes["server"] != null)
                {
                    string ipStr = locationNode.Attributes["server"].Value;
                    // The literal text "null" means no address and is stored as a null
                    // ServerAddress. A null address is what later allows the host-name fallback.
                    if (ipStr.Equals("null"))
                    {
                        locationOfFile.ServerAddress = null;
                    }
                    else if (ipStr.Equals("127.0.0.1"))
                    {
                        // A loopback server is stored as LocationOfFile.LocalIP and forces the
                        // storage medium to PC, overriding the attribute parsed above.
                        locationOfFile.ServerAddress = Common.LocationOfFile.LocalIP;
                        locationOfFile.StorageMedium = SW1DNN_VIEWER.Common.Define.LOGGING_STORAGE_MEDIUM.PC;
                    }
                    else
                    {
                        // Any other server text is converted by NetworkUtil.GetIPAddress.
                        locationOfFile.ServerAddress = Common.NetworkUtil.GetIPAddress(ipStr);
                    }
                }
            }
            else if (this is SW1DNN_VIEWER.Event.RealTime.FavoriteAccessor)
            {                
                // "LocationOfFile.ConnectionType"の値はお気に入りファイルの"LocationOfFile"属性にしか存在していない為、ここで取得
                locationOfFile.ConnectionType = (SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE)System.Enum.Parse(
                    typeof(SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE), locationNode.Attributes["connectiontype"].Value);

                // ConnectionTypeから"SelectObject"の値を決める
                switch (locationOfFile.ConnectionType)
                {
                    // Same family-to-object mapping as in the first branch.
                    case Common.Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.IP_ADDRESS:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.LOGGER_UNIT;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS:
                    case Common.Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.LCPU;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS:
                    case Common.Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.QCPU;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.NZ2DL_UNIT;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.RCPU;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.RDL;
                        break;
                    case Common.Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT:
                    case Common.Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS:
                        locationOfFile.SelectObject = SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.FX5CPU;
                        break;
                }
                
                if (locationNode.Attributes["server"] != null)
                {
                    string ipStr = locationNode.Attributes["server"].Value;
                    if (ipStr.Equals("null"))
                    {
                        locationOfFile.ServerAddress = null;
                    }
                    else
                    {
                        locationOfFile.ServerAddress = Common.NetworkUtil.GetIPAddress(
                            ipStr);
                    }
                }
            }
            else if (locationNode.Attributes["server"] != null)
            {
                string ipStr = locationNode.Attributes["server"].Value;
                if (ipStr.Equals("null"))
                {
                    locationOfFile.ServerAddress = null;
                    locationOfFile.ConnectionType = Common.Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT;
                    locationOfFile.StorageMedium = SW1DNN_VIEWER.Common.Define.LOGGING_STORAGE_MEDIUM.LOGGER_UNIT;
                }
                else if (ipStr.Equals("127.0.0.1"))
                {
                    locationOfFile.ServerAddress = Common.LocationOfFile.LocalIP;
                    locationOfFile.StorageMedium = SW1DNN_VIEWER.Common.Define.LOGGING_STORAGE_MEDIUM.PC;
                }
                else
                {
                    locationOfFile.ServerAddress = Common.NetworkUtil.GetIPAddress(
                        ipStr);
                    locationOfFile.ConnectionType = Common.Define.UNIT_CONNECTION_TYPE.IP_ADDRESS;
                    locationOfFile.StorageMedium = SW1DNN_VIEWER.Common.Define.LOGGING_STORAGE_MEDIUM.LOGGER_UNIT;
                }
            }
            #endregion

            #region イベント設定
            // Each event setting attribute is optional, and its property keeps its value when the
            // attribute is absent. Convert.ToInt32 throws FormatException for non-numeric text and
            // OverflowException for values outside the Int32 range.
            if (locationNode.Attributes["eventsettingno"] != null)
            {
                locationOfFile.LoggingSettingNo = Convert.ToInt32(locationNode.Attributes["eventsettingno"].Value);
            }
            if (locationNode.Attributes["eventsettingname"] != null)
            {
                locationOfFile.LoggingSettingName = locationNode.Attributes["eventsettingname"].Value;
            }
            if (locationNode.Attributes["path"] != null)
            {
                locationOfFile.Path = locationNode.Attributes["path"].Value;
            }
            #endregion

            #region 接続データ
            // Connection data comes from a ConnectData child when there is one. Otherwise it comes
            // from attributes on the location element itself, through the compatibility importer.
            XmlNode connectData = GetXmlChildNode(locationNode, "ConnectData");
            Common.ConnectDataUtil connectDataUtil = new Common.ConnectDataUtil();
            // A new CDZCnctData is attached before importing, so the later reads of szHostAddress
            // and lUnitType start from an existing object.
            connectDataUtil.CDZCnctData = new CDZCnctData();
            if (connectData != null)
            {
                connectDataUtil.ImportXmlNode(connectData);
            }
            else
            {
                connectDataUtil.ImportXmlAttr_compat(locationNode);
            }
            #endregion
            #region Connect common data
            // The optional ConnectCommonData child is imported separately. When it is absent,
            // ConnectCommonData stays as the importer holds it.
            XmlNode connectCommonDataNode = GetXmlChildNode(locationNode, "ConnectCommonData");
            if (connectCommonDataNode != null)
            {
                if (!connectDataUtil.ImportConnectCommonDataNode(connectCommonDataNode))
                {
                    // 0 byte data may fail to read, clear it.
                    connectDataUtil.ConnectCommonData = null;
                }
            }
            #endregion

            // ConnectString first takes the imported connect data string. It is replaced below
            // only by a non-empty string from GetConnectionString.
            locationOfFile.ConnectString = connectDataUtil.ConnectDataString;
            locationOfFile.DzConnectData = connectDataUtil.CDZCnctData;
            locationOfFile.ConnectCommonData = connectDataUtil.ConnectCommonData;
            string connectionStr = string.Empty;
            // Common data takes precedence over CDZCnctData when it is present. The result depends
            // on SelectObject, so the connection branches above must run first.
            if (locationOfFile.ConnectCommonData != null)
            {
                connectionStr =
                    Common.ConnectDataUtil.GetConnectionString(locationOfFile.ConnectCommonData, locationOfFile.SelectObject);
            }
            else
            {
                connectionStr =
                    Common.ConnectDataUtil.GetConnectionString(locationOfFile.DzConnectData, locationOfFile.SelectObject);
            }
            if (!string.IsNullOrEmpty(connectionStr))
            {
                locationOfFile.ConnectString = connectionStr;
            }
            // Tests the same condition as the first connection branch, so this host-name fallback
            // applies only to the current format.
            if (locationNode.Attributes["storagemedium"] != null &&
                locationNode.Attributes["connectiontype"] != null)
            {
                // 一部の操作(ホスト名から再接続)から逆引きできなかったIPが格納された場合にUNIT_CONNECTION_TYPEと矛盾した組み合わせになることが有る
                if (locationOfFile.ServerAddress == null && !string.IsNullOrEmpty(connectDataUtil.CDZCnctData.szHostAddress))
                {
                    locationOfFile.HostName = connectDataUtil.CDZCnctData.szHostAddress;
                }
            }
            else if (!string.IsNullOrEmpty(locationOfFile.ConnectString) && locationOfFile.ConnectString.StartsWith("LCPU") && connectDataUtil.CDZCnctData != null)
            {
                locationOfFile.SelectObject = Common.Define.LOGGING_OBJECT.LCPU;
                // lUnitType 81 or 83 gives LCPU_DIRECT, and 82 gives LCPU_IP_ADDRESS with the same
                // host-name fallback as above. Any other value gives LCPU_OTHER_STATION unless
                // LocationOfFile.IsLocal accepts the server address, in which case the type set
                // earlier is kept.
                switch (connectDataUtil.CDZCnctData.lUnitType)
                {
                    case 81:
                    case 83:
                        locationOfFile.ConnectionType = SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT;
                        break;
                    case 82:
                        if (locationOfFile.ServerAddress == null && !string.IsNullOrEmpty(connectDataUtil.CDZCnctData.szHostAddress))
                        {
                            locationOfFile.HostName = connectDataUtil.CDZCnctData.szHostAddress;
                        }
                        locationOfFile.ConnectionType = SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS;
                        break;
                    default:
                        if (!Common.LocationOfFile.IsLocal(locationOfFile.ServerAddress))
                        {
                            locationOfFile.ConnectionType = SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION;
                        }
                        break;
                }
            }

            return locationOfFile;
        }

        /// <summary>
        /// DotNetFramework Version4などの存在チェック
        /// </summary>
        /// <param name="monitorNode">モニタ条件設定お気に入り(XML)ノード</param>
        /// <returns>結果</returns>
        public override bool CheckDotNetFrameworkVersion4(XmlNode monitorNode)
        {
            // Returns true for every favorite read by this accessor, whatever the node holds.
            return true;
        }

        /// <summary>
        /// モニタ条件設定ウィンドウの起動がECBSかを返す
        /// </summary>
        /// <param name="monitorNode">モニタ条件設定お気に入り(XML)ノード</param>
        /// <returns></returns>
        public override bool CheckRecoverWindowECBS(XmlNode monitorNode)
        {
            // Uses only the first location. For an empty locations element, XmlNodeList returns
            // null at index 0 and GetLocationFromNode fails on it; no exception is caught in this
            // method.
            XmlNode locations = GetXmlChildNode(monitorNode.FirstChild, "locations");
            Common.LocationOfFile locationOfFile = GetLocationFromNode(locations.ChildNodes[0]);

            // Returns false only when the registry finds the ECBS current version, the first
            // location is not stored on PC, and its connection type is not ECBS_IP_ADDRESS. Every
            // other combination returns true, including any case where ECBS is not found. For
            // example, an IP_ADDRESS location on LOGGER_UNIT gives false with ECBS present and
            // true without it.
            if (GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.IsExistsECBSCurrentVersion())
            {
                bool isUnitConnecting = locationOfFile.StorageMedium != Common.Define.LOGGING_STORAGE_MEDIUM.PC;
                bool isNotConncetIP = locationOfFile.ConnectionType != Common.Define.UNIT_CONNECTION_TYPE.ECBS_IP_ADDRESS;
                if (isUnitConnecting == true && isNotConncetIP == true)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
