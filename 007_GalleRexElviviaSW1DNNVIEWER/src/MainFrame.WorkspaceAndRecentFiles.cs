/*
 * Saves and restores the main window's workspace as XML and keeps per-type recent-window files.
 * The favorite handler builds one document from GetMainFrameNode (window bounds, maximize flags,
 * toolbar layout), GetMdiCommonNode (color and column settings from the registry accessors) and
 * each monitor child's recovery XML. RecoverMainFrame and RecoverMdiCommon read the same tag names
 * back, so writer and reader must stay in step. When a monitor child closes, mdiWindow_FormClosing
 * wraps its recovery XML in a recent document, and SaveRecentWindow stores it in the folder of the
 * first matching accessor, replacing an equal entry and trimming the folder to its limit. The menu
 * handler reads those files back to set tooltips and numbered captions.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER
{
    public partial class MainFrame : BaseExtensions.BaseForm
    {
        /// <summary>
        /// Applies the mainframe values written by GetMainFrameNode. Each setting sits in its own
        /// try block, so a missing tag or text that Convert cannot parse skips only that setting
        /// and keeps the current value. The toolbar menu check marks are resynced at the end in
        /// every case.
        /// </summary>
        private void RecoverMainFrame(System.Xml.XmlNode topNode)
        {
            // The window is put back to Normal first so the saved bounds land on the normal-state
            // window; the IsMaximum step below maximizes it again if the file asks for it.
            if( this.WindowState == System.Windows.Forms.FormWindowState.Maximized )
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }

            // Recovering window location.
            try
            {
                System.Xml.XmlNode posXNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "X");
                System.Xml.XmlNode posYNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "Y");
                System.Xml.XmlNode posWNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "Width");
                System.Xml.XmlNode posHNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "Height");
                // Bounds are applied only when all four tags exist; a file holding only some of
                // them keeps the current position and size.
                if (null != posXNode && null != posYNode && null != posWNode && null != posHNode)
                {
                    this.SetDesktopBounds(System.Convert.ToInt32(posXNode.InnerText),
                                                            System.Convert.ToInt32(posYNode.InnerText),
                                                            System.Convert.ToInt32(posWNode.InnerText),
                                                            System.Convert.ToInt32(posHNode.InnerText));
                }
            }
            catch(System.Exception)
            {
            }

            // Recovering maximum flag.
            try
            {
                System.Xml.XmlNode isMaxNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "IsMaximum");
                if (null != isMaxNode)
                {
                    // Convert.ToBoolean accepts the "True"/"False" text that bool.ToString wrote;
                    // other text throws, and the window state stays as it was set above.
                    if (System.Convert.ToBoolean(isMaxNode.InnerText) == true)
                    {
                        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                    }
                    else
                    {
                        this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            try
            {
                // The MDI child maximize flag is not applied to any window here; it is only stored
                // through RegistryAccessor. The tag is written only when an AbsMonitorWindow was
                // active at save time, so without it the stored flag is left unchanged.
                System.Xml.XmlNode mdiNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "IsMdiMaximum");
                if (null != mdiNode)
                {
                    System.Boolean mdiMax = System.Convert.ToBoolean(mdiNode.InnerText);
                    GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.SetMdiMaximumFlag(mdiMax);
                }
            }
            catch (System.Exception)
            {
            }
            // Recovering Toolbar
            try
            {
                System.Xml.XmlNode toolbarPos = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "ToolbarPosition");
                if (null != toolbarPos)
                {
                    // The node text is passed through ContainsInnerText and written back to the
                    // node, and ImportSetting then reads it from the node.
                    toolbarPos.InnerText = ContainsInnerText(toolbarPos.InnerText);
                    GalleRex.Elvivia.SW1DNN_VIEWER.Common.ToolStripManagerEx.ImportSetting(this, toolbarPos.InnerText);
                }
            }
            catch (System.Exception)
            {
            }
            // A toolbar text that could not be read leaves the strips out of their panels, as at a
            // start without a layout file, so the defaults are laid out.
            if (toolStrip_standard.Parent == null || !(toolStrip_standard.Parent is System.Windows.Forms.ToolStripPanel))
            {
                DefaultToolbarLocation();
            }
            // The View menu check marks follow the strips' actual visibility, whichever path laid
            // them out above.
            this.toolStripMenuItem_standard.Checked = this.toolStrip_standard.Visible;
            this.toolStripMenuItem_online.Checked = this.toolStrip_online.Visible;
            this.toolStripMenuItem_graphOperation.Checked = this.toolStrip_graphOperation.Visible;
            this.toolStripMenuItem_graphView.Checked = this.toolStrip_graphView.Visible;
            this.toolStripMenuItem_event.Checked = this.toolStrip_event.Visible;
            this.toolStripMenuItem_window.Checked = this.toolStrip_window.Visible;
        }

        /// <summary>
        /// Reads the tags written by GetMdiCommonNode into the registry accessors, one try block
        /// per value, so a bad or missing tag does not stop the rest. Colors are stored as
        /// integers, and the loop bounds here must match the writer's loops.
        /// </summary>
        private void RecoverMdiCommon(System.Xml.XmlNode topNode)
        {
            // Recovering graph background color setting
            try
            {
                System.Xml.XmlNode backColorNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "BackColorNum");
                if (null != backColorNode)
                {
					GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.SetGraphBackgroundColor(System.Convert.ToInt32(backColorNode.InnerText));
                }
            }
            catch (System.Exception)
            {
            }

            // Recovering grid color setting
            try
            {
                System.Xml.XmlNode gridColorNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "GridColorNum");
                if (null != gridColorNode)
                {
					GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.SetGraphGridColor(System.Convert.ToInt32(gridColorNode.InnerText));
                }
            }
            catch (System.Exception)
            {
            }

            // Recovering Trigger ON color setting
            try
            {
                System.Xml.XmlNode triggerOnColorNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "TriggerOnColorNum");
                if (null != triggerOnColorNode)
                {
					GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.SetTriggerOnColor(System.Convert.ToInt32(triggerOnColorNode.InnerText));
                }
            }
            catch (System.Exception)
			{
            }

            // Recovering Trigger OFF color setting
            try
            {
                System.Xml.XmlNode triggerOffColorNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "TriggerOffColorNum");
                if (null != triggerOffColorNode)
                {
					GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.SetTriggerOffColor(System.Convert.ToInt32(triggerOffColorNode.InnerText));
                }
            }
            catch (System.Exception)
            {
            }

            // Recovering Error detection color setting
            try
            {
                System.Xml.XmlNode errorDetectionColorNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, "ErrorDetectionColorNum");
                if (null != errorDetectionColorNode)
                {
					GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.SetErroDetectionColor(System.Convert.ToInt32(errorDetectionColorNode.InnerText));
                }
            }
            catch (System.Exception)
            {
            }

            // Event Setting
            for (int i = 0; i <= 4; ++i)
            {
                // Five event colors, DefaultColor0 to DefaultColor4. Each was written as a
                // Color.ToArgb integer and goes through DrawUtil.RgbToColor with
                // ColorGroup.ForeColor before SetEventColor.
                string colorTagName = "DefaultColor" + i.ToString();
                // Recovering Default Event Color
                try
                {
                    System.Xml.XmlNode courceEventNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, colorTagName);
                    if (null != courceEventNode)
                    {
                        GalleRex.Elvivia.SW1DNN_VIEWER.Event.RegistoryAccessor.SetEventColor(i, GalleRex.Elvivia.SW1DNN_VIEWER.Common.DrawUtil.RgbToColor(System.Convert.ToInt32(courceEventNode.InnerText), GalleRex.Elvivia.SW1DNN_VIEWER.Common.DrawUtil.ColorGroup.ForeColor));
                    }
                }
                catch (System.Exception)
                {
                }
            }
            for (int i = 0; i <= 6; ++i)
            {
                // Seven column visibility flags, ShowColumn0 to ShowColumn6, matching the writer's
                // loop.
                string strColumn = "ShowColumn" + i.ToString();
                // Recovering Column Show Setting
                try
                {
                    System.Xml.XmlNode courceEventNode = Common.AbsFavoriteAccessor.GetXmlChildNode(topNode, strColumn);
                    if (null != courceEventNode)
                    {
                        GalleRex.Elvivia.SW1DNN_VIEWER.Event.RegistoryAccessor.SetColumnShowParam(i, System.Convert.ToBoolean(courceEventNode.InnerText));
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writes the current workspace to e.Path as a favorite file. It holds a favorite root
        /// stamped with the FavoriteMenu file version, a mainframe and an mdicommon section, and a
        /// monitors section with each monitor child's recovery XML. Errors while building are
        /// swallowed, so the document is saved with whatever had been appended before the failure;
        /// only a failed save is reported.
        /// </summary>
        private void toolStripMenuItem_workspace_CreateNewFavoriteItem(object sender, GalleRex.Elvivia.FavoriteMenu.CreateNewFavoriteItemEventArgs e)
        {
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            try
            {
                xmlDocument.LoadXml(string.Format("<favorite version=\"{0}\"></favorite>", GalleRex.Elvivia.FavoriteMenu.Definition.FileVersion));
                System.Xml.XmlDeclaration xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", null, null);
                // The declaration names internalEncoding, and XmlDocument.Save writes the file in
                // the encoding its declaration names.
                xmlDeclaration.Encoding = SW1DNN_VIEWER.Common.Define.internalEncoding;
                xmlDocument.InsertBefore(xmlDeclaration, xmlDocument.DocumentElement);
                System.Xml.XmlNode favoritNode = xmlDocument.SelectSingleNode("/favorite");

                favoritNode.AppendChild(this.GetMainFrameNode(xmlDocument));
                favoritNode.AppendChild(this.GetMdiCommonNode(xmlDocument));

                // The monitors element is created even when no child is saved, so an empty
                // workspace still has it.
                System.Xml.XmlNode monitorsNode = favoritNode.AppendChild(xmlDocument.CreateElement("monitors"));
                System.Xml.XmlNode extendMonitorsNode = null;

                // The order array is indexed like MdiChildren, so order[i] is the z-order value of
                // child i and goes into that monitor's zorder attribute.
                int[] order = this.GetZOrder(this.MdiChildren);

                for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                    // Children that are not AbsMonitorWindow are left out. So are monitors whose
                    // GetRecoveryFormat throws, NotAllowRecovertException included, or returns
                    // null. The loop goes on with the next child.
                    SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow window = this.MdiChildren[i] as SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow;
                    if (window != null)
                    {
                        System.Xml.XmlDocument recoverDoc = null;
                        try
                        {
                            recoverDoc = window.GetRecoveryFormat();
                        }
                        catch (SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow.NotAllowRecovertException)
                        {
                        }
                        catch (System.Exception)
                        {
                        }
                        if (recoverDoc != null)
                        {
                            // ImportNode with deep set to true copies the recovery root and its
                            // whole subtree into this document; a node owned by another
                            // XmlDocument cannot be appended directly.
                            System.Xml.XmlNode monitorNode = xmlDocument.ImportNode(recoverDoc.FirstChild, true);
                            // Each recovery root is wrapped in a monitor element that carries the
                            // zorder attribute.
                            System.Xml.XmlNode zOrderTopNode = monitorsNode.AppendChild(xmlDocument.CreateElement("monitor"));
                            zOrderTopNode.AppendChild(monitorNode);
                            System.Xml.XmlAttribute zOrderAttribute = xmlDocument.CreateAttribute("zorder");
                            zOrderAttribute.Value = order[i].ToString();
                            zOrderTopNode.Attributes.Append(zOrderAttribute);
                            // zOrderTopNode is already under monitors, and AppendChild on a node
                            // already in the tree moves it. For children with index below
                            // MDI_WIN_MAX it stays last under monitors; later ones move into one
                            // ExtendMonitors element, created on first need. Index i counts all
                            // MdiChildren, skipped ones included. Example, if MDI_WIN_MAX were 4
                            // with six children: indexes 0 to 3 stay under monitors, and 4 and 5
                            // go to ExtendMonitors.
                            if (i < SW1DNN_VIEWER.Common.Define.MDI_WIN_MAX)
                            {
                                monitorsNode.AppendChild(zOrderTopNode);
                            }
                            else
                            {
                                if (extendMonitorsNode == null)
                                {
                                    extendMonitorsNode = monitorsNode.AppendChild(xmlDocument.CreateElement("ExtendMonitors"));
                                }
                                extendMonitorsNode.AppendChild(zOrderTopNode);
                            }
                        }
                    }
                }
            }
            catch (SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow.NotAllowRecovertException)
            {
            }
            catch (System.Exception)
            {
            }
        
            try
            {
                // FavoriteFilePath changes only after the file was written.
                xmlDocument.Save(e.Path);
                this.FavoriteFilePath = e.Path;

            }
            catch (System.Exception)
            {
                // On a failed save the path in the event arguments is cleared, FavoriteFilePath
                // keeps its previous value and the user sees an information box.
                e.Path = string.Empty;
                MessageBoxEx.Show(
    				this,
    				SW1DNN_VIEWER.Properties.Resources.VIEWER_FAVORITE_SAVE_ERROR,
    				SW1DNN_VIEWER.Common.Define.VIEWER_TITLE,
    				System.Windows.Forms.MessageBoxButtons.OK,
    				System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
        
        /// <summary>
        /// Collects the main window's restore data as strings in a Hashtable and turns each entry
        /// into a child element of mainframe named after its key. Hashtable order is unspecified,
        /// so the child order can vary; RecoverMainFrame fetches each value by its tag name.
        /// </summary>
        private System.Xml.XmlElement GetMainFrameNode(System.Xml.XmlDocument xmlDocument)
        {
            System.Collections.Hashtable mainframe = new System.Collections.Hashtable();
            // NormalBounds is saved rather than the current bounds, so a maximized window still
            // records its normal position and size; IsMaximum carries the state separately.
            mainframe["X"] = this.NormalBounds.X.ToString();
            mainframe["Y"] = this.NormalBounds.Y.ToString();
            mainframe["Width"] = this.NormalBounds.Width.ToString();
            mainframe["Height"] = this.NormalBounds.Height.ToString();

            bool isMax = (this.WindowState == System.Windows.Forms.FormWindowState.Maximized);
            mainframe["IsMaximum"] = isMax.ToString();
            SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow window = this.ActiveMdiChild as SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow;
            // IsMdiMaximum is written only when the active child is an AbsMonitorWindow; with no
            // such child the tag is absent from the file.
            if (window != null)
            {
                isMax = (window.WindowState == System.Windows.Forms.FormWindowState.Maximized);
                mainframe["IsMdiMaximum"] = isMax.ToString();
            }
            // This exported text is the value RecoverMainFrame later hands to ImportSetting.
            mainframe["ToolbarPosition"] = GalleRex.Elvivia.SW1DNN_VIEWER.Common.ToolStripManagerEx.ExportSetting(this);

            System.Xml.XmlElement mainNode = xmlDocument.CreateElement("mainframe");
            foreach (System.Collections.DictionaryEntry v in mainframe)
            {
                System.Xml.XmlElement element = xmlDocument.CreateElement((string)v.Key);
                System.Xml.XmlText xmlText = xmlDocument.CreateTextNode((string)v.Value);
                element.AppendChild(xmlText);
                mainNode.AppendChild(element);
            }
            return mainNode;
        }

        /// <summary>
        /// Builds mdicommon from the registry-backed graph and event settings, one element per
        /// value. A getter that throws drops only its own tag, and RecoverMdiCommon then leaves
        /// that setting unchanged when the file is loaded.
        /// </summary>
        private System.Xml.XmlElement GetMdiCommonNode(System.Xml.XmlDocument xmlDocument)
        {
            System.Collections.Hashtable mdicommon = new System.Collections.Hashtable();
            try
            {
                mdicommon["BackColorNum"] = GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.GetGraphBackgroundColor().ToString();
            }
            catch
            {
            }

            try
            {
                mdicommon["GridColorNum"] = GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.GetGraphGridColor().ToString();
            }
            catch
            {
            }

            try
            {
                mdicommon["TriggerOnColorNum"] = GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.GetTriggerOnColor().ToString();
            }
            catch
            {
            }

            try
            {
                mdicommon["TriggerOffColorNum"] = GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.GetTriggerOffColor().ToString();
            }
            catch
            {
            }

            try
            {
                mdicommon["ErrorDetectionColorNum"] = GalleRex.Elvivia.SW1DNN_VIEWER.Common.RegistryAccessor.GetErroDetectionColor().ToString();
            }
            catch
            {
            }
            
            for (int i = 0; i <= 4; ++i)
            {
                string colorTagName = "DefaultColor" + i.ToString();
                try
                {
                    // Event colors are written as the color's ARGB integer, which RecoverMdiCommon
                    // reads back with Convert.ToInt32.
                    mdicommon[colorTagName] = GalleRex.Elvivia.SW1DNN_VIEWER.Event.RegistoryAccessor.GetEventColor(i).ToArgb().ToString();
                }
                catch
                {
                }
            }
			for(int i = 0; i <= 6; ++i)
            {
                string strColumn = "ShowColumn" + i.ToString();
                try
                {
                    mdicommon[strColumn] = GalleRex.Elvivia.SW1DNN_VIEWER.Event.RegistoryAccessor.GetColumnShowParam(i).ToString();
                }
                catch
                {
                }
            }
            
            System.Xml.XmlElement mdiNode = xmlDocument.CreateElement("mdicommon");
            foreach (System.Collections.DictionaryEntry v in mdicommon)
            {
                System.Xml.XmlElement element = xmlDocument.CreateElement((string)v.Key);
                System.Xml.XmlText xmlText = xmlDocument.CreateTextNode((string)v.Value);
                element.AppendChild(xmlText);
                mdiNode.AppendChild(element);
            }
            return mdiNode;
        }

        /// <summary>
        /// Fills a recent-window menu item from its file. The tooltip comes from the first accessor
        /// whose IsMath accepts the single monitor node, and the caption comes from the encoded
        /// title. Any failure outside the title block, such as an unreadable file, is reported as a
        /// message using the item's current name.
        /// </summary>
        private void toolStripMenuItem_recentWindow_OnAddingMenuItem(object sender, GalleRex.Elvivia.FavoriteMenu.AddingFavoriteMenuItemEventArgs e)
        {
            // The list is checked in order and the first match wins, so when two accessors accept
            // the same node the earlier one supplies the tooltip. This list also holds the
            // VersFuture accessors, which the closing handler does not use for saving.
            SW1DNN_VIEWER.Common.AbsFavoriteAccessor[] accessors = new SW1DNN_VIEWER.Common.AbsFavoriteAccessor[]
            {
                new SW1DNN_VIEWER.Event.Hisotrical.CsvFavoriteAccessor(),
                new SW1DNN_VIEWER.Event.Hisotrical.CsvFavoriteAccessorVersFuture(),
                new SW1DNN_VIEWER.Event.Hisotrical.BinaryFavoriteAccessor(),
                new SW1DNN_VIEWER.Event.Hisotrical.BinaryFavoriteAccessorVersFuture(),
                new SW1DNN_VIEWER.Event.RealTime.FavoriteAccessor(),
                new SW1DNN_VIEWER.Event.RealTime.FavoriteAccessorVersFuture(),
                new SW1DNN_VIEWER.Trend.Historical.CsvFavoriteAccessor(),
                new SW1DNN_VIEWER.Trend.Historical.BinaryFavoriteAccessor(),
                new SW1DNN_VIEWER.Trend.RealTimeEC.FavoriteAccessor(),
                new SW1DNN_VIEWER.Trend.RealTime.FavoriteAccessor(),
                new SW1DNN_VIEWER.Trend.Historical.TsvFavoriteAccessor(),
                new SW1DNN_VIEWER.Trend.RealTimeMonitor.FavoriteAccessor(),
                new SW1DNN_VIEWER.Event.Hisotrical.TsvFavoriteAccessor()
            };
            
            try
            {
                SW1DNN_VIEWER.Common.Xml.Base64Util utility = null;
                
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                document.Load(e.Path);
                // SelectSingleNode returns null when the root is not recent; the Attributes access
                // then throws and the outer catch reports it.
                System.Xml.XmlNode topNode = document.SelectSingleNode("/recent");
                // A version attribute, as mdiWindow_FormClosing writes it, means the title was
                // encoded with internalEncoding; a file without it is decoded as shift-jis.
                if (topNode.Attributes["version"] != null)
                {
                    utility = new SW1DNN_VIEWER.Common.Xml.Base64Util(SW1DNN_VIEWER.Common.Define.internalEncoding);
                }
                else
                {
					utility = new SW1DNN_VIEWER.Common.Xml.Base64Util("shift-jis");
                }
                
                // set tool tip
                System.Xml.XmlNodeList monitorList = document.SelectNodes("/recent/monitor");
                // The tooltip is set only when exactly one monitor node is found; zero or several
                // leave it as it was.
                if (monitorList.Count == 1)
                {
                    System.Xml.XmlNode monitorNode = monitorList[0];
                    foreach (SW1DNN_VIEWER.Common.AbsFavoriteAccessor accessor in accessors)
                    {
                        if (accessor.IsMath(monitorNode) != false)
                        {
                            e.ToolTipText = accessor.GetToolTipText(monitorNode);
                            break;
                        }
                    }
                }

                // set window title
                System.Xml.XmlNodeList titleList = document.SelectNodes("/recent/title");
                if (titleList.Count == 1)
                {
                    System.Xml.XmlNode titleNode = titleList[0];

                    try
                    {
                        // The menu number is the index plus one modulo 10, giving a single
                        // access-key digit: index 0 shows "&1", index 8 shows "&9", index 9 shows
                        // "&0" and index 10 wraps to "&1".
                        int num = (e.Index + 1) % 10;
                        // Ampersands in the decoded title are doubled so the menu shows them
                        // literally instead of taking them as access-key markers. A missing value
                        // attribute throws here, and the inner catch leaves e.Name as it was.
                        string wkTitle = utility.Decode(titleNode.Attributes["value"].Value).Replace("&", "&&");
                        // Only the text after the last delimiter is cut off. Example with the
                        // delimiter written as D: "xDyDz" splits into x, y and z, the suffix "Dz"
                        // is removed, and the caption keeps "xDy".
                        if (wkTitle.Contains(SW1DNN_VIEWER.Common.Define.WINDOW_TITLE_DELIMITER))
                        {
                            string[] ary = wkTitle.Split(new string[] { SW1DNN_VIEWER.Common.Define.WINDOW_TITLE_DELIMITER }, System.StringSplitOptions.None);
                            string removingSuffix = SW1DNN_VIEWER.Common.Define.WINDOW_TITLE_DELIMITER + ary[ary.Length - 1];
                            wkTitle = wkTitle.Substring(0, wkTitle.Length - removingSuffix.Length);
                        }
                        e.Name = "&" + num.ToString() + " " + wkTitle;
                    }
                    catch
                    {
                    }
                }

            }
            catch (System.Exception)
            {
                string message = string.Format(SW1DNN_VIEWER.Properties.Resources.VIEWER_ADD_RECENT_WINDOW_MENU_ERR, e.Name);
                SW1DNN_VIEWER.Common.MessageUtil.ShowInformationMessage(this, message);
            }
        }

        /// <summary>
        /// Saves a closing monitor window as a recent-window file. Nothing is saved for a null or
        /// non-monitor sender, for windows with IsAllowRecovery false, or when the time-interval
        /// plot item is checked. The same holds when GetRecoveryFormat returns null or throws
        /// NotAllowRecovertException. Any other failure is shown to the user with the window text.
        /// </summary>
        public void mdiWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Pairs each accessor with a recent menu item; SaveRecentWindow takes the target Path,
            // Extension and Limit from the pair. Several accessors share one menu, and the first
            // accessor whose IsMath accepts the node decides where the file goes.
            FavoriteAccesserToFolder[] accessors = new FavoriteAccesserToFolder[]
            {
				new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical.CsvFavoriteAccessor(), toolStripMenuItem_recentHistoricalEventWindow),
				new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical.BinaryFavoriteAccessor(), toolStripMenuItem_recentHistoricalEventWindow),
				new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime.FavoriteAccessor(), toolStripMenuItem_recentRealtimeEventWindow),
				new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical.CsvFavoriteAccessor(), toolStripMenuItem_recentHistoricalTrendWindow),
				new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical.BinaryFavoriteAccessor(), toolStripMenuItem_recentHistoricalTrendWindow),
				new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeEC.FavoriteAccessor(), toolStripMenuItem_recentRealtimeTrendWindow),
				new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTime.FavoriteAccessor(), toolStripMenuItem_recentRealtimeTrendWindow),
				new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical.TsvFavoriteAccessor(), toolStripMenuItem_recentHistoricalTrendWindow),
				new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.FavoriteAccessor(), toolStripMenuItem_recentRealtimeMonitorWindow),
				new FavoriteAccesserToFolder(new GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical.TsvFavoriteAccessor(), toolStripMenuItem_recentHistoricalEventWindow)
            };
            
            try
            {
                if( sender == null )
                    {
                        return;
                    }
                GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow wnd = sender as GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow;
                if( wnd == null )
                {
                        // nothing process
                        return;
                }
                
                // Windows not to register in Recent Window Menu
                bool status = wnd.IsAllowRecovery;
                if( status.Equals(false) )
                {
                    return;
                }

                if (wnd.ViewTimeIntervalPlotMenuItemStatus.Checked == true)
                {
                    // Disable recover when trend time interval is ON.
                    return;
                }

                // The title is encoded with internalEncoding and the root gets the version
                // attribute, which tells the menu handler to decode it with internalEncoding
                // rather than shift-jis.
                GalleRex.Elvivia.SW1DNN_VIEWER.Common.Xml.Base64Util utility = new SW1DNN_VIEWER.Common.Xml.Base64Util(SW1DNN_VIEWER.Common.Define.internalEncoding);
                System.Xml.XmlDocument recentDocument = new System.Xml.XmlDocument();
                recentDocument.LoadXml(string.Format("<recent version=\"{0}\"><title value=\"{1}\"/></recent>",
                    GalleRex.Elvivia.FavoriteMenu.Definition.FileVersion,
                    utility.Encode(wnd.RecentTitile)));
                System.Xml.XmlDeclaration xmlDeclaration = recentDocument.CreateXmlDeclaration("1.0", null, null);
                xmlDeclaration.Encoding = SW1DNN_VIEWER.Common.Define.internalEncoding;
                recentDocument.InsertBefore(xmlDeclaration, recentDocument.DocumentElement);
                System.Xml.XmlNode recentNode = recentDocument.SelectSingleNode("/recent");
                
                // A null recovery document ends the handler without writing anything.
                System.Xml.XmlDocument recoverDoc = wnd.GetRecoveryFormat();
                if (recoverDoc == null)
                {
                    return;
                }
                // The recovery root is deep-copied into recentDocument and wrapped in a monitor
                // element, the shape that the menu handler and SaveRecentWindow look for with
                // /recent/monitor.
                System.Xml.XmlNode monitorNode = recentDocument.ImportNode(recoverDoc.FirstChild, true);
                System.Xml.XmlNode recoverTopNode = recentNode.AppendChild(recentDocument.CreateElement("monitor"));
                recoverTopNode.AppendChild(monitorNode);
                recentNode.AppendChild(recoverTopNode);

                // Save recent temporary file in recent directory
                foreach (FavoriteAccesserToFolder accessor in accessors)
                {
                    // The monitor wrapper is passed to IsMath, as in the menu handler. Only the
                    // first matching accessor saves, and with no match no file is written.
                    if (accessor.Accessor.IsMath(recoverTopNode) != false)
                    {
                        SaveRecentWindow(accessor, recentDocument);
                        break;
                    }
                }
            }
            catch (SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow.NotAllowRecovertException)
            {
                return;
            }
            catch (System.Exception)
            {
                // The early returns excluded senders that are not AbsMonitorWindow before anything
                // in the try could throw, so this cast yields a window.
                string message = string.Format(SW1DNN_VIEWER.Properties.Resources.VIEWER_REG_RECENT_WINDOW_ERR, (sender as GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow).Text);
                SW1DNN_VIEWER.Common.MessageUtil.ShowInformationMessage(this, message);
            }
        }

        /// <summary>
        /// Registrate Recent Window
        /// </summary>
        private void SaveRecentWindow(FavoriteAccesserToFolder accesserToFolder, System.Xml.XmlDocument recentDocument)
        {
            // Stores recentDocument in the accessor's folder, replacing an existing file whose
            // monitor IsSame as this one, then trims the folder to the accessor's Limit. A
            // document without exactly one /recent/monitor node is not saved.
            System.Xml.XmlNodeList monitorList = recentDocument.SelectNodes("/recent/monitor");
            if (monitorList.Count != 1)
            {
                return;
            }
            System.Xml.XmlNode monitorNode = monitorList[0];

            // The folder listing for the accessor's path and extension is taken before the new
            // file is written.
            GalleRex.Elvivia.FavoriteMenu.FolderSortManager folderAccesser = new GalleRex.Elvivia.FavoriteMenu.FolderSortManager(accesserToFolder.Path, accesserToFolder.Extension);
            GalleRex.Elvivia.FavoriteMenu.FolderSortInfo[] infos = folderAccesser.Folders;

            // A random file name is used unless an equal entry is found below; in that case that
            // file's name is reused.
            string fileName = System.IO.Path.GetRandomFileName() + "." + accesserToFolder.Extension;
            foreach (GalleRex.Elvivia.FavoriteMenu.FolderSortInfo info in infos)
            {
                if (info.IsFolder.Equals(false))
                {
                    System.Xml.XmlDocument file = new System.Xml.XmlDocument();
                    // Every existing entry that is not a folder is loaded; one that cannot be
                    // parsed throws out of this method before the new file is saved, and the
                    // caller reports the error.
                    file.Load(info.PathName);
                    monitorList = file.SelectNodes("/recent/monitor");
                    if (monitorList.Count == 1)
                    {
                        bool state = accesserToFolder.Accessor.IsSame(monitorNode, monitorList[0]);
                        // On a match the old entry is removed through FolderSortManager.ReMove and
                        // its name kept, so the Save below writes over the same file and Insert
                        // registers it again. Only the first match is handled.
                        if (state.Equals(false) == false)
                        {
                            fileName = info.FileName;
                            GalleRex.Elvivia.FavoriteMenu.FolderSortManager.ReMove(info.PathName);
                            break;
                        }
                    }
                }
            }
            recentDocument.Save(accesserToFolder.Path + System.IO.Path.DirectorySeparatorChar + fileName);
            // After saving, the name is inserted into FolderSortManager and the folder is re-read,
            // so the trimming below works on the updated list.
            GalleRex.Elvivia.FavoriteMenu.FolderSortManager.Insert(accesserToFolder.Path, string.Empty, fileName);
            folderAccesser.ReadFolder(accesserToFolder.Path, accesserToFolder.Extension);
            infos = folderAccesser.Folders;
            System.Collections.Generic.List<GalleRex.Elvivia.FavoriteMenu.FolderSortInfo> files = new System.Collections.Generic.List<GalleRex.Elvivia.FavoriteMenu.FolderSortInfo>();
            foreach (GalleRex.Elvivia.FavoriteMenu.FolderSortInfo info in infos)
            {
                if (info.IsFolder.Equals(false))
                {
                    files.Add(info);
                }
            }
            
            // Files at positions from Limit onward in the re-read list are deleted. Example: with
            // Limit 10 and 12 files, the entries at positions 10 and 11 go. A failed delete is
            // ignored, but its entry is still removed from FolderSortManager, and the folder is
            // read once more at the end.
            for (int i = accesserToFolder.Limit; i < files.Count; ++i)
            {
                try
                {
                    System.IO.File.Delete(files[i].PathName);
                }
                catch
                {
                }
                GalleRex.Elvivia.FavoriteMenu.FolderSortManager.ReMove(files[i].PathName);
            }
            folderAccesser.ReadFolder(accesserToFolder.Path, accesserToFolder.Extension);
        }

        /// <summary>
        /// Is recent window loading
        /// </summary>
        public bool IsRecentWindowLoading()
        {
            // The isRecentWindowLoading field is returned as it stands; nothing here changes it.
            return this.isRecentWindowLoading;
        }
    }
}
