using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
    /// <summary>
    /// カーソルジャンプ画面: moves the red or blue cursor to the previous / next sample that matches
    /// a value search, an index or a date-time. The window does the search in the delegates.
    /// </summary>
    public class JumpCursorForm : Form
    {
        public enum JumpDirection { Pre, Next }
        public enum JumpCursorKind { Red, Blue }
        public enum SearchType { Up, Down, Max, Min, Maximal, Minimal, Comparison, Condition }
        public enum ComparisonSymbol { Equal, NotEqual, Large, LargeEqual, Small, SmallEqual }
        public enum ConditionSymbol { None, Equal, NotEqual, Large, LargeEqual }

        public class JumpCursorInfo
        {
            public JumpCursorKind CursorKind;
            public JumpDirection Direction;
        }
        public class JumpCursorInfoByIndex : JumpCursorInfo
        {
            public uint SelectedIndex;
        }
        public class JumpCursorInfoByDateTime : JumpCursorInfo
        {
            public DateTime SelectedDateTime;
            public bool IsDateEnabled = true, IsHourEnabled = true, IsMinuteEnabled = true, IsSecondEnabled = true;
        }
        public class JumpCursorInfoByValue : JumpCursorInfo
        {
            public SearchType Type;
            public int FocusShowIndex;
            public int CompShowIndex;
            public Define.DATA_TYPE FocusSignalDataType;
            public ComparisonSymbol CompSymbol;
            public ConditionSymbol LeftSymbol;
            public ConditionSymbol RightSymbol;
            public string LeftValue;
            public string RightValue;
        }
        public class JumpCurosrFormEventArgs : EventArgs
        {
            public uint MinIndex;
            public uint MaxIndex;
            public DateTime StartDateTime;
            public DateTime EndDateTime;
            public string KeyFileName;
            public long FocusSignalNo;
        }

        public delegate bool JumpCursorByIndexDelegate(JumpCursorInfoByIndex info);
        public delegate bool JumpCursorByDateTimeDelegate(JumpCursorInfoByDateTime info);
        public delegate bool JumpCursorByValueDelegate(JumpCursorInfoByValue info);
        public delegate void SelectedFileChangedEventHandler(object sender, JumpCurosrFormEventArgs e);
        public delegate void SelectedDataChangedEventHandler(object sender, JumpCurosrFormEventArgs e);

        public JumpCursorByIndexDelegate OnJumpCursorByIndex;
        public JumpCursorByDateTimeDelegate OnJumpCursorByDateTime;
        public JumpCursorByValueDelegate OnJumpCursorByValue;
        public event SelectedFileChangedEventHandler SelectedFileChanged;
        public event SelectedDataChangedEventHandler SelectedDataChanged;

        /// <summary>Key: file name, Value: a copy of its group setting.</summary>
        public Dictionary<string, GroupSetting> GroupSettingMap = new Dictionary<string, GroupSetting>();
        public JumpCursorInfoByValue ValueTabSetting;
        public bool IsMultiCursorEnabled;

        private TabControl tab = new TabControl();
        private ComboBox comboFile = new ComboBox(), comboCursor = new ComboBox(), comboSignal = new ComboBox(),
            comboType = new ComboBox(), comboComp = new ComboBox(), comboCompSymbol = new ComboBox(),
            comboLeft = new ComboBox(), comboRight = new ComboBox();
        private TextBox textLeft = new TextBox(), textRight = new TextBox();
        private NumericUpDown numIndex = new NumericUpDown();
        private DateTimePicker pickerDateTime = new DateTimePicker();
        private CheckBox[] checkDateTime = new CheckBox[4];
        private Label labelResult = new Label();
        private JumpCurosrFormEventArgs fileInfo;

        public JumpCursorForm(uint index) : this(index, null) { }

        public JumpCursorForm(uint index, DateTime dateTime) : this(index, (DateTime?)dateTime) { }

        private JumpCursorForm(uint index, DateTime? dateTime)
        {
            Text = "Jump Cursor";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 330);
            AddLabeled(this, "File", comboFile, 10);
            AddLabeled(this, "Cursor", comboCursor, 40);
            tab.SetBounds(10, 70, 400, 190);
            Controls.Add(tab);

            TabPage value = new TabPage("Value");
            AddLabeled(value, "Data", comboSignal, 8);
            AddLabeled(value, "Search", comboType, 36);
            AddLabeled(value, "Compare with", comboComp, 64);
            AddLabeled(value, "Comparison", comboCompSymbol, 92);
            comboType.Items.AddRange(new object[] { "Rise", "Fall", "Maximum", "Minimum", "Local maximum", "Local minimum", "Comparison", "Condition" });
            comboCompSymbol.Items.AddRange(new object[] { "=", "<>", "<", "<=", ">", ">=" });
            comboLeft.Items.AddRange(new object[] { "", "=", "<>", "<", "<=" });
            comboRight.Items.AddRange(new object[] { "", "=", "<>", "<", "<=" });
            textLeft.SetBounds(8, 122, 80, 20);
            comboLeft.SetBounds(92, 122, 50, 20);
            Label x = new Label();
            x.Text = "value";
            x.SetBounds(146, 124, 40, 20);
            comboRight.SetBounds(190, 122, 50, 20);
            textRight.SetBounds(244, 122, 80, 20);
            foreach (ComboBox c in new ComboBox[] { comboLeft, comboRight, comboCompSymbol, comboType, comboSignal, comboComp, comboFile, comboCursor })
            {
                c.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            value.Controls.AddRange(new Control[] { textLeft, comboLeft, x, comboRight, textRight });
            tab.TabPages.Add(value);

            TabPage indexPage = new TabPage("Index");
            numIndex.Maximum = uint.MaxValue;
            numIndex.Value = index;
            AddLabeled(indexPage, "Index", numIndex, 8);
            tab.TabPages.Add(indexPage);

            if (dateTime.HasValue)
            {
                TabPage datePage = new TabPage("Date/Time");
                pickerDateTime.Format = DateTimePickerFormat.Custom;
                pickerDateTime.CustomFormat = "yyyy/MM/dd HH:mm:ss";
                pickerDateTime.Value = dateTime.Value;
                AddLabeled(datePage, "Date/Time", pickerDateTime, 8);
                string[] names = { "Date", "Hour", "Minute", "Second" };
                for (int i = 0; i < 4; i++)
                {
                    checkDateTime[i] = new CheckBox();
                    checkDateTime[i].Text = names[i];
                    checkDateTime[i].Checked = true;
                    checkDateTime[i].SetBounds(8 + i * 90, 40, 85, 20);
                    datePage.Controls.Add(checkDateTime[i]);
                }
                tab.TabPages.Add(datePage);
            }

            Button pre = new Button(), next = new Button(), close = new Button();
            pre.Text = "<< Previous";
            next.Text = "Next >>";
            close.Text = "Close";
            pre.SetBounds(10, 270, 100, 25);
            next.SetBounds(115, 270, 100, 25);
            close.SetBounds(310, 270, 100, 25);
            labelResult.SetBounds(10, 302, 400, 20);
            pre.Click += delegate { Jump(JumpDirection.Pre); };
            next.Click += delegate { Jump(JumpDirection.Next); };
            close.Click += delegate { Close(); };
            CancelButton = close;
            Controls.AddRange(new Control[] { pre, next, close, labelResult });

            comboFile.SelectedIndexChanged += delegate { OnFileChanged(); };
            comboSignal.SelectedIndexChanged += delegate { OnDataChanged(); };
        }

        private static void AddLabeled(Control parent, string text, Control c, int y)
        {
            Label l = new Label();
            l.Text = text;
            l.SetBounds(8, y + 3, 100, 20);
            c.SetBounds(110, y, 220, 20);
            parent.Controls.Add(l);
            parent.Controls.Add(c);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            comboCursor.Items.Add("Red cursor");
            if (IsMultiCursorEnabled)
            {
                comboCursor.Items.Add("Blue cursor");
            }
            comboCursor.SelectedIndex = 0;
            if (ValueTabSetting != null)
            {
                comboType.SelectedIndex = (int)ValueTabSetting.Type;
                comboCompSymbol.SelectedIndex = (int)ValueTabSetting.CompSymbol;
                comboLeft.SelectedIndex = (int)ValueTabSetting.LeftSymbol;
                comboRight.SelectedIndex = (int)ValueTabSetting.RightSymbol;
                textLeft.Text = ValueTabSetting.LeftValue;
                textRight.Text = ValueTabSetting.RightValue;
            }
            foreach (string key in GroupSettingMap.Keys)
            {
                comboFile.Items.Add(key);
            }
            if (comboFile.Items.Count > 0)
            {
                comboFile.SelectedIndex = 0;
            }
        }

        private GroupSetting CurrentSetting
        {
            get { return comboFile.SelectedItem == null ? null : GroupSettingMap[(string)comboFile.SelectedItem]; }
        }

        private void OnFileChanged()
        {
            fileInfo = new JumpCurosrFormEventArgs();
            fileInfo.KeyFileName = (string)comboFile.SelectedItem;
            if (SelectedFileChanged != null)
            {
                SelectedFileChanged(this, fileInfo);
            }
            numIndex.Minimum = Math.Min(fileInfo.MinIndex, (uint)numIndex.Value);
            numIndex.Maximum = Math.Max(fileInfo.MaxIndex, (uint)numIndex.Value);
            GroupSetting gs = CurrentSetting;
            comboSignal.Items.Clear();
            comboComp.Items.Clear();
            int focus = 0;
            for (int i = 0; gs != null && i < gs.ShowSignalCount; i++)
            {
                comboSignal.Items.Add(gs[i].Config.Name);
                comboComp.Items.Add(gs[i].Config.Name);
                if (gs[i].Config.No == fileInfo.FocusSignalNo)
                {
                    focus = i;
                }
            }
            if (comboSignal.Items.Count > 0)
            {
                comboSignal.SelectedIndex = focus;
                comboComp.SelectedIndex = ValueTabSetting != null && ValueTabSetting.CompShowIndex < comboComp.Items.Count ? ValueTabSetting.CompShowIndex : 0;
            }
        }

        private void OnDataChanged()
        {
            GroupSetting gs = CurrentSetting;
            if (gs == null || comboSignal.SelectedIndex < 0 || SelectedDataChanged == null)
            {
                return;
            }
            JumpCurosrFormEventArgs e = new JumpCurosrFormEventArgs();
            e.KeyFileName = (string)comboFile.SelectedItem;
            e.FocusSignalNo = gs[comboSignal.SelectedIndex].Config.No;
            SelectedDataChanged(this, e);
        }

        private void Jump(JumpDirection direction)
        {
            JumpCursorKind kind = comboCursor.SelectedIndex == 1 ? JumpCursorKind.Blue : JumpCursorKind.Red;
            bool moved = false;
            string page = tab.SelectedTab.Text;
            if (page == "Index" && OnJumpCursorByIndex != null)
            {
                JumpCursorInfoByIndex info = new JumpCursorInfoByIndex();
                info.CursorKind = kind;
                info.Direction = direction;
                info.SelectedIndex = (uint)numIndex.Value;
                moved = OnJumpCursorByIndex(info);
            }
            else if (page == "Date/Time" && OnJumpCursorByDateTime != null)
            {
                JumpCursorInfoByDateTime info = new JumpCursorInfoByDateTime();
                info.CursorKind = kind;
                info.Direction = direction;
                info.SelectedDateTime = pickerDateTime.Value;
                info.IsDateEnabled = checkDateTime[0].Checked;
                info.IsHourEnabled = checkDateTime[1].Checked;
                info.IsMinuteEnabled = checkDateTime[2].Checked;
                info.IsSecondEnabled = checkDateTime[3].Checked;
                moved = OnJumpCursorByDateTime(info);
            }
            else if (page == "Value" && OnJumpCursorByValue != null && CurrentSetting != null && comboSignal.SelectedIndex >= 0)
            {
                JumpCursorInfoByValue info = new JumpCursorInfoByValue();
                info.CursorKind = kind;
                info.Direction = direction;
                info.Type = (SearchType)Math.Max(0, comboType.SelectedIndex);
                info.FocusShowIndex = comboSignal.SelectedIndex;
                info.CompShowIndex = Math.Max(0, comboComp.SelectedIndex);
                info.FocusSignalDataType = CurrentSetting[info.FocusShowIndex].Config.DataType;
                info.CompSymbol = (ComparisonSymbol)Math.Max(0, comboCompSymbol.SelectedIndex);
                info.LeftSymbol = (ConditionSymbol)Math.Max(0, comboLeft.SelectedIndex);
                info.RightSymbol = (ConditionSymbol)Math.Max(0, comboRight.SelectedIndex);
                info.LeftValue = textLeft.Text;
                info.RightValue = textRight.Text;
                moved = OnJumpCursorByValue(info);
            }
            labelResult.Text = moved ? string.Empty : "No matching data was found.";
        }
    }
}
