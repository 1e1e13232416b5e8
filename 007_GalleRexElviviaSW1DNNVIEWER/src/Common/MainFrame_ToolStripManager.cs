/*
 * Saves and restores where a form's tool strips sit. SaveSettings walks the ToolStripPanels placed
 * directly on the form and records each strip's panel dock, location, name and visibility. It
 * writes two SOAP records to one file: first the strips MainFrame calls traditional, then the
 * rest. LoadSettings empties those panels, reads the records back through ToolStripSettingsBinder,
 * re-adds known strips dock by dock in sorted order, and appends leftovers hidden on the top
 * panel. ExportSetting and ImportSetting move the file's text out and in around SaveSettings and
 * LoadSettings, and every path casts the form to MainFrame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// ツールバー配置の保存/復旧を行います
    /// </summary>
    public class ToolStripManagerEx
    {
        /// <summary>
        /// Shared by all four methods. Define.APP_DATA_FOLDER is appended straight after the local
        /// application data path with no separator added, and the file name is then joined with the
        /// platform separator.
        /// </summary>
        private static string FILE_NAME = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Define.APP_DATA_FOLDER + Path.DirectorySeparatorChar + "ToolStrip.xml";

        /// <summary>
        /// ツールバーの配置情報を保存する
        /// </summary>
        /// <param name="sourceForm">保存するウィンドウ</param>
        public static void SaveSettings(Form sourceForm)
        {
            // Two separate records are built: traditionalDockingInfo for strips that MainFrame reports as
            // traditional, otherDockingInfo for all others. They are written in that order, and LoadSettings
            // reads them back in the same order.
            ToolStripDockingInfo traditionalDockingInfo = new ToolStripDockingInfo();
            ToolStripDockingInfo otherDockingInfo = new ToolStripDockingInfo();
            // Only ToolStripPanels that are direct children of the form are scanned, so strips in
            // panels nested inside other containers are not recorded.
            foreach (Control ctrl in sourceForm.Controls)
            {
                if (ctrl is ToolStripPanel)
                {
                    ToolStripPanel panel = ctrl as ToolStripPanel;
                    foreach (Control innerCtrol in panel.Controls)
                    {
                        if (innerCtrol is ToolStrip)
                        {
                            ToolStrip toolstrip = innerCtrol as ToolStrip;
                            if((sourceForm as MainFrame).IsTraditionalToolStrip(toolstrip))
                            {
                                traditionalDockingInfo.AddToolStripInfo(panel, toolstrip);
                            }
                            else
                            {
                                otherDockingInfo.AddToolStripInfo(panel, toolstrip);
                            }
                        }
                    }
                }
            }
            // The folder is created on the first save, because File.Create below throws when the
            // directory does not exist.
            string directoryPath = Path.GetDirectoryName(FILE_NAME);
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            // File.Create truncates an existing file, so each save replaces the whole layout. The
            // two records are written back to back, and only each envelope's closing tag separates
            // them.
            using (FileStream stream = File.Create(FILE_NAME))
            {
                SoapFormatter formatter = new SoapFormatter();
                formatter.Serialize(stream, traditionalDockingInfo);

                formatter = new SoapFormatter();
                formatter.Serialize(stream, otherDockingInfo);

            }
        }

        /// <summary>
        /// ツールバーの配置を復旧する
        /// </summary>
        /// <param name="sourceForm">復旧するウィンドウ</param>
        public static void LoadSettings(Form sourceForm)
        {
            // exceptList remembers every strip taken out of the panels, so strips that the saved
            // layout does not put back can be re-added at the end.
            List<ToolStrip> exceptList = new List<ToolStrip>();
            // left and top hold the far edge of the last strip placed on the current row or
            // column. -1 means nothing has been placed yet, so no strip is pushed.
            int left = -1;
            int top = -1;

            foreach (Control ctrl in sourceForm.Controls)
            {
                if (ctrl is ToolStripPanel)
                {
                    ToolStripPanel panel = ctrl as ToolStripPanel;
                    foreach (ToolStrip toolstrip in panel.Controls)
                    {
                        exceptList.Add(toolstrip);
                    }
                    panel.Controls.Clear();
                }
            }
            if (!File.Exists(FILE_NAME))
            {
                return;
            }

            // データのデシリアライズ
            ToolStripDockingInfo traditionalDockingInfo = null;
            ToolStripDockingInfo otherDockingInfo = null;
            // Mono's SoapFormatter reads a stream as one XML document, so each of the two records
            // is given to it in a stream of its own.
            string[] records = File.ReadAllText(FILE_NAME).Split(new string[] { "</SOAP-ENV:Envelope>" }, StringSplitOptions.None);
            // The split removed the closing tag, so it is added back to rebuild a complete first
            // envelope. For a file holding two envelopes, records[0] is the first and records[1]
            // is the second.
            using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(records[0] + "</SOAP-ENV:Envelope>")))
            {
                SoapFormatter formatter = new SoapFormatter();
                // The binder throws on any type name outside its list. The catch below then leaves
                // the record null.
                formatter.Binder = new ToolStripSettingsBinder();

                try
                {
                    traditionalDockingInfo = formatter.Deserialize(stream) as ToolStripDockingInfo;
                }
                catch
                {
                    traditionalDockingInfo = null;
                }
                // The second record is optional. A file ending after the first record, or one
                // whose second record fails to read, leaves otherDockingInfo null, and only the traditional
                // layout is applied.
                try
                {
                    // Split also returns the text after the last closing tag as a final element.
                    // One envelope gives 2 parts and two envelopes give 3, so a length above 2
                    // means a second record exists.
                    if (records.Length > 2)
                    {
                        otherDockingInfo = formatter.Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(records[1] + "</SOAP-ENV:Envelope>"))) as ToolStripDockingInfo;
                    }
                }
                catch
                {
                    otherDockingInfo = null;
                }
            }

            // A first record that cannot be read is removed and, as with no file, every strip is
            // left out of its panel.
            if (traditionalDockingInfo == null)
            {
                // After the unreadable file is deleted, later loads take the no-file path instead
                // of failing on the same file again.
                File.Delete(FILE_NAME);
                return;
            }

            // Top is handled last, so after this loop left and top still describe the end of the
            // last Top-panel row, which is where the leftover strips start.
            DockStyle[] styles = new DockStyle[]
            {
                DockStyle.Left,
                DockStyle.Right,
                DockStyle.Bottom,
                DockStyle.Top
            };
            for (int i = 0; i < styles.Length; i++)
            {
                left = -1;
                top = -1;
                // Each dock's entries come back sorted by ToolStripInfo.CompareTo. The otherDockingInfo entries
                // are appended after them in their own sorted order, so non-traditional strips are
                // placed after traditional ones.
                ArrayList list = traditionalDockingInfo.GetToolStripInfoOrderby(styles[i]);

                if (otherDockingInfo != null)
                {
                    ArrayList otherInfos = otherDockingInfo.GetToolStripInfoOrderby(styles[i]);
                    foreach (ToolStripInfo otherInfo in otherInfos)
                    {
                        list.Add(otherInfo);
                    }
                }

                foreach (ToolStripInfo info in list)
                {
                    if ((sourceForm as MainFrame).GetToolStripByName(info.Name) != null)
                    {
                        ToolStrip toolstrip = (sourceForm as MainFrame).GetToolStripByName(info.Name);
                        // The panel is chosen by the saved dock, so a strip can land on a
                        // different panel than the one it was removed from. Names that match no
                        // strip on the form are skipped.
                        ToolStripPanel panel = (sourceForm as MainFrame).GetToolStripPanelByDock(info.Dockstyle);
                        toolstrip.Location = info.Location;
                        toolstrip.Visible = info.Visible;
                        // On horizontal panels, strips with the same Top share a row, and each one
                        // is pushed right so it starts no earlier than the previous strip's right
                        // edge. Example: a strip at Left 0 with width 120 sets left to 120. The
                        // next strip on that row, saved at Left 100, moves to 120, while one saved
                        // at Left 200 stays there. A different Top starts a new row.
                        if (panel.Dock == DockStyle.Top || panel.Dock == DockStyle.Bottom)
                        {
                            if (top != toolstrip.Top)
                            {
                                left = -1;
                            }
                            if (left > toolstrip.Left)
                            {
                                toolstrip.Left = left;
                            }
                            left = toolstrip.Left + toolstrip.Width;
                            top = toolstrip.Top;
                        }
                        else if (panel.Dock == DockStyle.Left || panel.Dock == DockStyle.Right)
                        {
                            // On vertical panels, strips with the same Left share a column, and a
                            // strip that starts above the previous end is pushed down to it. That
                            // end is taken as Top plus the strip's Width.
                            if (left != toolstrip.Left)
                            {
                                top = -1;
                            }
                            if (top > toolstrip.Top)
                            {
                                toolstrip.Top = top;
                                top = -1;
                            }
                            left = toolstrip.Left;
                            top = toolstrip.Top + toolstrip.Width;
                        }
                        // Adding the strip to the panel's controls is what docks it. Strips not
                        // reached here keep no parent after the earlier Clear.
                        panel.Controls.Add(toolstrip);
                    }
                }
            }
            // These are strips removed at the start that no saved entry put back on a panel. Each
            // one other than toolStrip_standard is hidden and appended to the top panel after the
            // previous one, starting from the end of the last Top row. toolStrip_standard stays
            // out of every panel.
            foreach (ToolStrip strip in exceptList)
            {
                if ((sourceForm as MainFrame).GetToolStripByName("toolStrip_standard") != strip)
                {
                    if (strip.Parent == null || !(strip.Parent is ToolStripPanel))
                    {
                        strip.Visible = false;
                        // If no Top strip was placed, left and top are still -1 here, and the
                        // first leftover goes to (-1, -1).
                        strip.Location = new Point(left, top);

                        (sourceForm as MainFrame).GetToolStripPanelByDock(DockStyle.Top).Controls.Add(strip);

                        left = strip.Left + strip.Width;
                        top = strip.Top;
                    }
                }
            }
        }


        /// <summary>
        /// エクスポートを行います
        /// </summary>
        /// <param name="sourceForm">対象のウィンドウ</param>
        /// <returns>出力内容</returns>
        public static string ExportSetting(Form sourceForm)
        {
            //現在の設定を取得するため、一旦セーブ
            SaveSettings(sourceForm);
            string result = string.Empty;

            // FileShare.ReadWrite lets this read open the file even while another handle has it
            // open for writing.
            using (System.IO.FileStream fs = new System.IO.FileStream(FILE_NAME, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                // Xmlドキュメントの読み込み
                using (System.IO.StreamReader sr = new System.IO.StreamReader(fs, Encoding.GetEncoding(Define.internalEncoding)))
                {
                    // The text is decoded with Define.internalEncoding, the same encoding
                    // ImportSetting uses to write it back.
                    result = sr.ReadToEnd();
                }
            }
            return result;
        }

        /// <summary>
        /// インポート（復元）を行います
        /// </summary>
        /// <param name="sourceForm">対象のウィンドウ</param>
        /// <param name="contents">設定情報</param>
        public static void ImportSetting(Form sourceForm, string contents)
        {
            // contents is not checked here. If its first record fails to deserialize, LoadSettings
            // deletes the file that was just written.
            using (StreamWriter sw = new StreamWriter(FILE_NAME, false, Encoding.GetEncoding(Define.internalEncoding)))
            {
                sw.Write(contents);
            }
            LoadSettings(sourceForm);
        }
    }

    /// <summary>
    /// ツールバー配置情報の読み込みで許可する型を制限します
    /// </summary>
    internal sealed class ToolStripSettingsBinder : SerializationBinder
    {
        /// <summary>
        /// These are the types a saved ToolStripDockingInfo record is built from: the two record
        /// classes, ArrayList, object arrays, Point, DockStyle and string.
        /// </summary>
        private static readonly string[] allowedTypes = new string[]
        {
            typeof(ToolStripDockingInfo).FullName,
            typeof(ToolStripInfo).FullName,
            typeof(ArrayList).FullName,
            typeof(Point).FullName,
            typeof(DockStyle).FullName,
            typeof(object[]).FullName,
            typeof(string).FullName
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Only typeName is compared, and assemblyName is ignored. An unlisted name throws
            // SerializationException, which stops Deserialize.
            if (Array.IndexOf(allowedTypes, typeName) < 0)
            {
                throw new SerializationException(typeName);
            }
            // Returning null lets the formatter resolve the permitted type itself from the names
            // in the record.
            return null;
        }
    }

    /// <summary>
    /// ツールストリップコンポーネント情報
    /// </summary>
    [Serializable]
    public class ToolStripInfo : IComparable
    {
        /// <summary>
        /// The defaults describe a visible, unnamed strip at (0, 0) on the top dock.
        /// AddToolStripInfo sets all four before a save.
        /// </summary>
        private string _name = String.Empty;
        private Point _location = new Point(0, 0);
        private DockStyle _dockstyle = DockStyle.Top;
        private bool _visible = true;

        /// <summary>
        /// ツールストリップの名称
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// ツールストリップの場所
        /// </summary>
        public Point Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }

        /// <summary>
        /// ツールストリップのドッキング場所
        /// </summary>
        public DockStyle Dockstyle
        {
            get
            {
                return _dockstyle;
            }
            set
            {
                _dockstyle = value;
            }
        }

        /// <summary>
        /// ツールストリップの可視性
        /// </summary>
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }

        /// <summary>
        /// ツールストリップの大小比較
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>比較結果（-1：自身が小、0：等価、1：比較対象が小）</returns>
        public int CompareTo(object obj)
        {
            int ret = 0;
            // The order depends only on this entry's Dockstyle. That is enough because
            // GetToolStripInfoOrderby sorts lists whose entries all share one dock.
            switch (this.Dockstyle)
            {
                case DockStyle.Top:
                    // Top and Bottom both order by Y ascending, then by X ascending, and an equal
                    // X gives 1 rather than 0. Example: (10, 0) against (0, 0) has the same Y, and
                    // 10 < 0 is false, so the result is 1 and (0, 0) sorts first.
                    if (this.Location.Y < (obj as ToolStripInfo).Location.Y)
                    {
                        ret = -1;
                    }
                    else if (this.Location.Y == (obj as ToolStripInfo).Location.Y)
                    {
                        ret = (this.Location.X < (obj as ToolStripInfo).Location.X) ? -1 : 1;
                    }
                    else
                    {
                        ret = 1;
                    }
                    break;
                case DockStyle.Bottom:
                    if (this.Location.Y > (obj as ToolStripInfo).Location.Y)
                    {
                        ret = 1;
                    }
                    else if (this.Location.Y == (obj as ToolStripInfo).Location.Y)
                    {
                        ret = (this.Location.X < (obj as ToolStripInfo).Location.X) ? -1 : 1;
                    }
                    else
                    {
                        ret = -1;
                    }
                    break;
                case DockStyle.Left:
                case DockStyle.Right:
                    // Left and Right order by X first, then by Y. An equal Y also gives 1.
                    if (this.Location.X < (obj as ToolStripInfo).Location.X)
                    {
                        ret = -1;
                    }
                    else if (this.Location.X == (obj as ToolStripInfo).Location.X)
                    {
                        ret = (this.Location.Y < (obj as ToolStripInfo).Location.Y) ? -1 : 1;
                    }
                    else
                    {
                        ret = 1;
                    }
                    break;
                default:
                    break;
            }
            return ret;
        }
    }

    /// <summary>
    /// ツールストリップレイアウト情報リストラッパー
    /// </summary>
    [Serializable]
    public class ToolStripDockingInfo
    {
        /// <summary>
        /// The ToolStripInfo entries in the order the strips were added. This list is the whole
        /// serialized content of a record.
        /// </summary>
        private ArrayList list = new ArrayList();

        /// <summary>
        /// ツールストリップレイアウト情報を追加する
        /// </summary>
        /// <param name="panel">ドッキング情報を持つToolStripPanel</param>
        /// <param name="toolstrip">ツールストリップのインスタンス</param>
        public void AddToolStripInfo(ToolStripPanel panel, ToolStrip toolstrip)
        {
            ToolStripInfo info = new ToolStripInfo();
            // The panel's Dock is stored, not the strip's own, because LoadSettings looks up the
            // target panel by this value. Location is the strip's position inside that panel.
            info.Dockstyle = panel.Dock;
            info.Location = toolstrip.Location;
            info.Name = toolstrip.Name;
            info.Visible = toolstrip.Visible;
            list.Add(info);
        }

        /// <summary>
        /// ドッキング状態で仕分けして取得する
        /// </summary>
        /// <param name="dockstyle">ドッキング状態</param>
        /// <returns>仕分け結果</returns>
        public ArrayList GetToolStripInfoOrderby(DockStyle dockstyle)
        {
            // A new list is built on each call, so LoadSettings can append to it without changing
            // the stored entries. Sort uses ToolStripInfo.CompareTo.
            ArrayList retList = new ArrayList();
            foreach (ToolStripInfo info in list)
            {
                if (info.Dockstyle == dockstyle)
                {
                    retList.Add(info);
                }
            }
            retList.Sort();
            return retList;
        }
    }
}
