/*
 * Answers questions about a saved trend monitor entry, held as an XML node whose first child must
 * be an element named "Trend". Each method builds its own WindowSettingReader to pull group
 * settings or storage locations from that child, and no state is kept between calls. IsSame checks
 * two entries against each other, reading the first and passing its setting as the reference for
 * the second. GetToolTipText turns the logging configuration into a multi-line hint of the
 * connection target and file paths. GetLocation lists storage locations, which the two Check
 * methods read to decide whether a window may be restored.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Xml;


using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

using Define = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    /// <summary>
    /// Overrides the shared accessor for trend monitors only; every method except
    /// CheckRecoverWindowECBS looks only at the first child of the node it is given and first
    /// checks that it is named "Trend".
    /// </summary>
    public class AbsFavoriteAccessor : GalleRex.Elvivia.SW1DNN_VIEWER.Common.AbsFavoriteAccessor
    {
        /// <summary>Math???ǂ???????????????????????????s???B</summary>
        /// <param name="monitorNode">?t?@?C?????????????̃m?[?h</param>
        /// <returns>Math???̏ꍇ<b>true</b></returns>
        public override bool IsMath(XmlNode monitorNode)
        {
            // Always answers false, so no trend entry is ever treated as Math, whatever the node
            // holds.
            return false;
        }

        /// <summary>?????????????E?B???h?E?𕜌?????B</summary>  
        /// <param name="ownerForm">??????</param>  
        /// <param name="monitorNode">?t?@?C?????????????̃m?[?h</param>    
        /// <param name="isCancel">?L?????Z??????????</param>
        /// <returns>?E?B???h?E</returns>
        public override AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out bool isCancel)
        {
            // Reports no cancel and gives back a null window, so a caller gets no restored window
            // from this class and must cope with null.
            isCancel = false;
            return null;
        }

        /// <summary>??????m?[?h???m??????????????????true??Ԃ??B</summary>  
        /// <param name="monitorNodeA">?m?[?hA</param>  
        /// <param name="monitorNodeB">?m?[?hB</param>  
        public override bool IsSame(XmlNode monitorNodeA, XmlNode monitorNodeB)
        {
            // Only the first child is checked; an entry whose "Trend" element is not the first
            // child counts as different from every other entry.
            XmlNode trendNodeA = monitorNodeA.FirstChild;
            if (trendNodeA == null || !trendNodeA.Name.Equals("Trend"))
            {
                return false;
            }

            // The same check runs on the second node, so a mismatch on either side returns false
            // before any setting is read.
            XmlNode trendNodeB = monitorNodeB.FirstChild;
            if (trendNodeB == null || !trendNodeB.Name.Equals("Trend"))
            {
                return false;
            }

            // A fresh reader per call keeps the two reads below on the same instance, with nothing
            // carried over from earlier calls.
            WindowSettingReader wsr = new WindowSettingReader();

            GroupSetting groupSettingA = null;
            // Reads entry A on its own, producing the group setting that serves as the reference
            // for the second read.
            wsr.ReadGroupSetting(trendNodeA, out groupSettingA);

            WindowSettingReader.Conflict conflict;
            // This overload reads entry B with A's setting passed in and returns a Conflict flag
            // set instead of a new setting.
            wsr.ReadGroupSetting(trendNodeB, groupSettingA, out conflict);

            // Any bit inside Conflict.All makes the entries different; bits outside that mask are
            // ignored, and with no such bit the entries count as the same.
            if ((conflict & WindowSettingReader.Conflict.All) != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>?ι??ڎ?????????????????????\?????????t???q???g???R???p?C???????s???B</summary>
        /// <param name="monitorNode">?m?[?h</param> 
        /// <returns>??????</returns>
        public override string GetToolTipText(XmlNode monitorNode)
        {
            // The builder starts empty, so a node without a leading "Trend" element yields an
            // empty tooltip rather than null.
            StringBuilder strbuf = new StringBuilder();

            XmlNode trendNode = monitorNode.FirstChild;
            if (trendNode == null || !trendNode.Name.Equals("Trend"))
            {
                return strbuf.ToString();
            }

            WindowSettingReader wsr = new WindowSettingReader();

            GroupSetting groupSetting = null;
            // The group setting read here is local to this call, so the ConnectString written into
            // its config further down changes nothing outside this method.
            wsr.ReadGroupSetting(trendNode, out groupSetting);

            // ???õ???? -----------
            LoggingConfig lConfig = groupSetting.Config as LoggingConfig;
            // Configs that are not a LoggingConfig skip both sections below, so the tooltip stays
            // empty.
            if (lConfig != null)
            {
                List<LocationOfFile> list = new List<LocationOfFile>();
                // Only the first location is used; with no locations the ConnectString read from
                // the group setting is kept as it was.
                wsr.ReadLocation(trendNode, list);
                if (list.Count > 0)
                {
                    lConfig.ConnectString = list[0].ConnectString;
                }

                // The connection line is written only for storage media other than FILE; a FILE
                // entry shows just the file section below, if any.
                if (lConfig.StorageMedium != Define.LOGGING_STORAGE_MEDIUM.FILE)
                {
                    // Each listed type writes a title, a newline with two spaces of indent, then
                    // the target; a type with no case here writes nothing in this section.
                    switch (lConfig.ConnectionType)
                    {
                        case Define.UNIT_CONNECTION_TYPE.IP_ADDRESS:
                            {
                                // Plain IP types show the title and the address itself, using
                                // IPAddress without checking HostName.
                                strbuf.Append(Properties.Resources.VIEWER_TOOLTIP_TITLE1);
                                strbuf.Append("\n  ");
                                strbuf.Append(lConfig.IPAddress.ToString());
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT:
                            {
                                strbuf.Append(Properties.Resources.VIEWER_TOOLTIP_TITLE1);
                                strbuf.Append("\n  ");
                                // Direct Ethernet types show a fixed direct-connection text
                                // instead of an address.
                                strbuf.Append(Properties.Resources.VIEWER_DIRECT_CONNECTION);
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS:
                            {
                                // TITLE3 is a format string, and the CPU family name is placed
                                // into it as the first argument.
                                strbuf.AppendFormat(Properties.Resources.VIEWER_TOOLTIP_TITLE3, Properties.Resources.VIEWER_LCPU_TYPE);
                                strbuf.Append("\n  ");
                                // The host name is shown only when IPAddress is null and HostName
                                // is not the empty string; otherwise the address text is shown.
                                strbuf.Append(
                                  lConfig.IPAddress == null && "" != lConfig.HostName
                                  ? lConfig.HostName
                                  : lConfig.IPAddress.ToString()
                                  );
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT:
                        case Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION:
                            {
                                strbuf.AppendFormat(Properties.Resources.VIEWER_TOOLTIP_TITLE3, Properties.Resources.VIEWER_LCPU_TYPE);
                                strbuf.Append("\n  ");
                                // Prefixing "" means a null result from the helper is written as
                                // nothing, because concatenating null in C# gives an empty string.
                                strbuf.Append("" + UnitClientMessage.GetConnectStringWithoutLCPU(lConfig.ConnectString));
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS:
                            {
                                // Same layout as the LCPU IP case, with the QCPU family name
                                // placed into the title.
                                strbuf.AppendFormat(Properties.Resources.VIEWER_TOOLTIP_TITLE3, Properties.Resources.VIEWER_QCPU_TYPE);
                                strbuf.Append("\n  ");
                                strbuf.Append(
                                  lConfig.IPAddress == null && "" != lConfig.HostName
                                  ? lConfig.HostName
                                  : lConfig.IPAddress.ToString()
                                  );
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT:
                        case Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION:
                            {
                                // Direct and other-station QCPU types share one case and show the
                                // trimmed connect string.
                                strbuf.AppendFormat(Properties.Resources.VIEWER_TOOLTIP_TITLE3, Properties.Resources.VIEWER_QCPU_TYPE);
                                strbuf.Append("\n  ");
                                strbuf.Append("" + UnitClientMessage.GetConnectStringWithoutLCPU(lConfig.ConnectString));
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS:
                            {
                                // This family has its own title resource but otherwise follows the
                                // plain IP layout.
                                strbuf.Append(Properties.Resources.VIEWER_TOOLTIP_TITLE1_NZ2DL);
                                strbuf.Append("\n  ");
                                strbuf.Append(lConfig.IPAddress.ToString());
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT:
                            {
                                strbuf.Append(Properties.Resources.VIEWER_TOOLTIP_TITLE1_NZ2DL);
                                strbuf.Append("\n  ");
                                strbuf.Append(Properties.Resources.VIEWER_DIRECT_CONNECTION);
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS:
                            {
                                // RCPU uses the same host-name-or-address choice as the LCPU and
                                // QCPU IP cases.
                                strbuf.AppendFormat(Properties.Resources.VIEWER_TOOLTIP_TITLE3, Properties.Resources.VIEWER_RCPU_TYPE);
                                strbuf.Append("\n  ");
                                strbuf.Append(
                                  lConfig.IPAddress == null && "" != lConfig.HostName
                                  ? lConfig.HostName
                                  : lConfig.IPAddress.ToString()
                                  );
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT:
                            {
                                strbuf.AppendFormat(Properties.Resources.VIEWER_TOOLTIP_TITLE3, Properties.Resources.VIEWER_RCPU_TYPE);
                                strbuf.Append("\n  ");
                                // RCPU direct shows the connect string through the same helper
                                // that the LCPU and QCPU direct cases use.
                                strbuf.Append("" + UnitClientMessage.GetConnectStringWithoutLCPU(lConfig.ConnectString));
                                break;
                            }
                        #region HSDC???ǉ?
                        case Define.UNIT_CONNECTION_TYPE.HSDC_IP_ADDRESS:
                            {
                                // HSDC uses its own title and shows the address as given.
                                strbuf.Append(Properties.Resources.VIEWER_TOOLTIP_TITLE1_HSDC);
                                strbuf.Append("\n  ");
                                strbuf.Append(lConfig.IPAddress.ToString());
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT:
                            {
                                strbuf.Append(Properties.Resources.VIEWER_TOOLTIP_TITLE1_HSDC);
                                strbuf.Append("\n  ");
                                strbuf.Append(Properties.Resources.VIEWER_DIRECT_CONNECTION);
                                break;
                            }
                        #endregion

                        #region RDL???ǉ?
                        case Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS:
                            {
                                // RDL follows the same pattern with its own title resource.
                                strbuf.Append(Properties.Resources.VIEWER_TOOLTIP_TITLE1_RDL);
                                strbuf.Append("\n  ");
                                strbuf.Append(lConfig.IPAddress.ToString());
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT:
                            {
                                strbuf.Append(Properties.Resources.VIEWER_TOOLTIP_TITLE1_RDL);
                                strbuf.Append("\n  ");
                                strbuf.Append(Properties.Resources.VIEWER_DIRECT_CONNECTION);
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS:
                            {
                                // FX5CPU uses the TITLE3 format with its family name and the same
                                // host-name fallback.
                                strbuf.AppendFormat(Properties.Resources.VIEWER_TOOLTIP_TITLE3, Properties.Resources.VIEWER_FX5CPU_TYPE);
                                strbuf.Append("\n  ");
                                strbuf.Append(
                                  lConfig.IPAddress == null && "" != lConfig.HostName
                                  ? lConfig.HostName
                                  : lConfig.IPAddress.ToString()
                                  );
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT:
                            {
                                strbuf.AppendFormat(Properties.Resources.VIEWER_TOOLTIP_TITLE3, Properties.Resources.VIEWER_FX5CPU_TYPE);
                                strbuf.Append("\n  ");
                                strbuf.Append("" + UnitClientMessage.GetConnectStringWithoutLCPU(lConfig.ConnectString));
                                break;
                            }
                        #endregion
                    }
                }

                // The file section appears only when FilePath1 holds text; FilePath2 alone is
                // never shown, as it is checked only inside this block.
                if (lConfig.FilePath1 != null && lConfig.FilePath1 != String.Empty)
                {
                    // A newline separates the two sections only when the connection section wrote
                    // something; for example a FILE entry starts straight with the file title.
                    if (strbuf.ToString() != String.Empty)
                    {
                        strbuf.Append("\n");
                    }
                    strbuf.Append(Properties.Resources.VIEWER_TOOLTIP_TITLE2);
                    strbuf.Append("\n  ");
                    // Each connection family formats the path through its own helper; the grouping
                    // here differs from the connection section, since each IP type shares a case
                    // with its direct types.
                    switch (lConfig.ConnectionType)
                    {
                        case Define.UNIT_CONNECTION_TYPE.IP_ADDRESS:        // E-Direct
                        case Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT:
                            {
                                strbuf.Append(UnitClientMessage.GetPathWithoutCF(lConfig.FilePath1));
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS:   // L-Direct,L->MNET->Q/QS
                        case Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT:
                        case Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION:
                            {
                                strbuf.Append(UnitClientMessage.GetPathWithoutSD(lConfig.FilePath1));
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS:   // Q-Direct
                        case Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT:
                        case Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION:
                            {
                                strbuf.Append(UnitClientMessage.GetPathWithoutATAOrSD(lConfig.FilePath1));
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS:        // NZ2DL-IP
                        case Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT:      // NZ2DL-Eth
                            {
                                // NZ2DL types use a separate helper class rather than
                                // UnitClientMessage.
                                strbuf.Append(UnitClientMessage_nz.GetPathWithoutCF(lConfig.FilePath1));
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS:   // R-Direct
                        case Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT:
                            {
                                strbuf.Append(UnitClientMessage.GetPathWithoutSD(lConfig.FilePath1));
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS:   // RDL-IP
                        case Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT:
                            {
                                strbuf.Append(UnitClientMessage.GetPathWithoutSD(lConfig.FilePath1));
                                break;
                            }
                        case Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS:   // FX5-Direct
                        case Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT:
                            {
                                strbuf.Append(UnitClientMessage.GetPathWithoutSD(lConfig.FilePath1));
                                break;
                            }
                        #region HSDC???ǉ?
                        // For HSDC nothing follows the title and indent, so the tooltip ends with
                        // the file title and a trailing indent.
                        case Define.UNIT_CONNECTION_TYPE.HSDC_IP_ADDRESS:        // HSDC-IP
                        case Define.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT:      // HSDC-ETH
                            {
                                // HSDC??file?p?X?̓???????????Ȃ?
                                break;
                            }
                        #endregion
                        
                        // Any type not listed, including every case outside the named families,
                        // shows the stored path unchanged.
                        default:                                            // ?????I
                            {
                                strbuf.Append(lConfig.FilePath1);
                                break;
                            }
                    }

                    // The second path goes on its own indented line under the same title and is
                    // appended after the first.
                    if (lConfig.FilePath2 != null && lConfig.FilePath2 != String.Empty)
                    {
                        // The indent is written before the switch, so for HSDC types the tooltip
                        // gains an extra newline and indent with no path after it.
                        strbuf.Append("\n  ");   // ???????s??
                        switch (lConfig.ConnectionType)
                        {
                            case Define.UNIT_CONNECTION_TYPE.HSDC_ETHER_DIRECT:        // HSDC-ETH
                            case Define.UNIT_CONNECTION_TYPE.HSDC_IP_ADDRESS:      // HSDC-IP
                                {
                                    // HSDC??file?p?X?̓???????????Ȃ?
                                    break;
                                }
                            case Define.UNIT_CONNECTION_TYPE.IP_ADDRESS:        // E-Direct
                            case Define.UNIT_CONNECTION_TYPE.ETHER_DIRECT:
                                {
                                    strbuf.Append(UnitClientMessage.GetPathWithoutCF(lConfig.FilePath2));
                                    break;
                                }
                            case Define.UNIT_CONNECTION_TYPE.LCPU_IP_ADDRESS:   // L-Direct,L->MNET->Q/QS
                            case Define.UNIT_CONNECTION_TYPE.LCPU_DIRECT:
                            case Define.UNIT_CONNECTION_TYPE.LCPU_OTHER_STATION:
                                {
                                    strbuf.Append(UnitClientMessage.GetPathWithoutSD(lConfig.FilePath2));
                                    break;
                                }
                            case Define.UNIT_CONNECTION_TYPE.QCPU_IP_ADDRESS:   // Q-Direct
                            case Define.UNIT_CONNECTION_TYPE.QCPU_DIRECT:
                            case Define.UNIT_CONNECTION_TYPE.QCPU_OTHER_STATION:
                                {
                                    strbuf.Append(UnitClientMessage.GetPathWithoutATAOrSD(lConfig.FilePath2));
                                    break;
                                }
                            case Define.UNIT_CONNECTION_TYPE.NZ2DL_IP_ADDRESS:        // NZ2DL-IP
                            case Define.UNIT_CONNECTION_TYPE.NZ2DL_ETHER_DIRECT:      // NZ2DL-Eth
                                {
                                    strbuf.Append(UnitClientMessage_nz.GetPathWithoutCF(lConfig.FilePath2));
                                    break;
                                }
                            case Define.UNIT_CONNECTION_TYPE.RCPU_IP_ADDRESS:   // R-Direct
                            case Define.UNIT_CONNECTION_TYPE.RCPU_DIRECT:
                                {
                                    strbuf.Append(UnitClientMessage.GetPathWithoutSD(lConfig.FilePath2));
                                    break;
                                }
                            case Define.UNIT_CONNECTION_TYPE.RDL_IP_ADDRESS:   // RDL-IP
                            case Define.UNIT_CONNECTION_TYPE.RDL_ETHER_DIRECT:
                                {
                                    strbuf.Append(UnitClientMessage.GetPathWithoutSD(lConfig.FilePath2));
                                    break;
                                }
                            case Define.UNIT_CONNECTION_TYPE.FX5CPU_IP_ADDRESS:   // FX5-Direct
                            case Define.UNIT_CONNECTION_TYPE.FX5CPU_DIRECT:
                                {
                                    strbuf.Append(UnitClientMessage.GetPathWithoutSD(lConfig.FilePath2));
                                    break;
                                }

                            // As in the first path, types with no case show FilePath2 as stored.
                            default:                                            // ?????I
                                {
                                    strbuf.Append(lConfig.FilePath2);
                                    break;
                                }
                        }
                    }
                }
            }
            // ---------- ???õ?????

            return strbuf.ToString();
        }

        /// <summary>Location??????B</summary>
        ///<param name="monitorNode">?m?[?h</param>   
        /// <returns>Location</returns>
        public override LocationOfFile[] GetLocation(XmlNode monitorNode)
        {
            // An entry without a leading "Trend" element gives back an empty array, never null.
            List<LocationOfFile> list = new List<LocationOfFile>();

            XmlNode trendNode = monitorNode.FirstChild;
            if (trendNode != null && trendNode.Name.Equals("Trend"))
            {
                WindowSettingReader wsr = new WindowSettingReader();
                wsr.ReadLocation(trendNode, list);
            }
            return list.ToArray();
        }

        /// <summary>???g???j?[?E?B???h?E???W?J?ł??邩??????B</summary>
        /// <param name="monitorNode">?m?[?h</param>
        /// <returns>OK</returns>
        public override bool CheckDotNetFrameworkVersion4(XmlNode monitorNode)
        {
            // ?E?B???h?E???W?J?ł????????m?F
            try
            {
                // Only the first location decides the outcome; an empty array makes the index
                // throw, which the catch below turns into true.
                GalleRex.Elvivia.SW1DNN_VIEWER.Common.LocationOfFile[] locations = this.GetLocation(monitorNode);

                // File-based entries are always allowed.
                if (locations[0].StorageMedium == GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_STORAGE_MEDIUM.FILE)
                {
                    return true;
                }
                // Only entries whose object is RCPU or FX5CPU go on to the client check; every
                // other object is allowed at once.
                if (locations[0].SelectObject != GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.RCPU &&
                    locations[0].SelectObject != GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_OBJECT.FX5CPU)
                {
                    return true;
                }
                // RCPU and FX5CPU entries pass only when the client manager returns an instance.
                if (DZClientManager2.getInstance() != null)
                {
                    return true;
                }
            }
            catch
            {
                // ?E?B???h?E???W?J?ł????????m?F???A?G???[???o??????t???????O??????????
                return true;
            }

            // Reached only for an RCPU or FX5CPU entry on a non-file medium when no client manager
            // instance exists.
            return false;
        }

        /// <summary>ECBS?p???[?h?́Afile?????????ł??邩??????B</summary>
        /// <param name="monitorNode">?m?[?h</param>
        /// <returns>OK</returns>
        public override bool CheckRecoverWindowECBS(System.Xml.XmlNode monitorNode)
        {
            // Unlike the other methods, this one does not check that the first child is named
            // "Trend" before reading locations from it.
            System.Xml.XmlNode trendNode = monitorNode.FirstChild;
            WindowSettingReader wsr = new WindowSettingReader();
            List<LocationOfFile> locations = new List<LocationOfFile>();
            wsr.ReadLocation(trendNode, locations);

            // The location check applies only when the registry reports the ECBS version; without
            // it every entry passes.
            if (GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.IsExistsECBSCurrentVersion())
            {
                foreach (GalleRex.Elvivia.SW1DNN_VIEWER.Common.LocationOfFile location in locations)
                {
                    // Locations on the FILE medium are skipped; any other location must use the
                    // ECBS IP connection type, and the first that does not makes the method return
                    // false.
                    if (GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.LOGGING_STORAGE_MEDIUM.FILE != location.StorageMedium)
                    {
                        // ?t?@?C??ions???????p??32?ڈȍ~?㑱???????E?B???h?E?w?h??̓???????
                        if (GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define.UNIT_CONNECTION_TYPE.ECBS_IP_ADDRESS != location.ConnectionType)
                        {
                            // 32?ڈȑO???????bP?L?k???????E?B???h?E?w?h??????
                            return false;
                        }
                    }
                }
            }

            // Reached when no ECBS version is registered, when every non-file location is ECBS IP,
            // or when there are no locations at all.
            return true;
        }
    }
}
