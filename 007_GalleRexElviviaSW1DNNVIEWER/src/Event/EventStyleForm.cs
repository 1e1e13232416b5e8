using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event
{
    /// <summary>
    /// イベントのプロパティ（イベント色・表示列）設定ダイアログ
    /// </summary>
    public partial class EventStyleForm : Form
    {
        /// <summary>
        /// 適用された設定
        /// </summary>
        public class ApplyEventArgs : EventArgs
        {
            public ApplyEventArgs(Color[] colors, bool[] showColumns)
            {
                Colors = colors;
                ShowColumns = showColumns;
            }
            public Color[] Colors { get; private set; }
            public bool[] ShowColumns { get; private set; }
        }

        /// <summary>OK・適用ボタンで設定を通知する</summary>
        public event ApplyColorStyleHandler OnApply;

        private readonly Button[] colorButtons;

        public EventStyleForm(Color[] colors, string[] columnCaptions, bool[] showColumns)
        {
            InitializeComponent();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventStyleForm));
            colorButtons = new Button[colors.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                Label label = new Label();
                label.Text = string.Format(resources.GetString("StatusFormat"), i);
                label.SetBounds(12, 24 + i * 30, 90, 23);
                Button button = new Button();
                button.BackColor = colors[i];
                button.SetBounds(110, 20 + i * 30, 60, 23);
                button.Click += colorButton_Click;
                colorButtons[i] = button;
                groupBox_color.Controls.Add(label);
                groupBox_color.Controls.Add(button);
            }
            for (int i = 0; i < columnCaptions.Length; i++)
            {
                // 見出しの無い予備列は番号で表す
                checkedListBox_column.Items.Add(columnCaptions[i].Length == 0 ? "(" + (i + 1) + ")" : columnCaptions[i], showColumns[i]);
            }
        }

        private void colorButton_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = button.BackColor;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    button.BackColor = dialog.Color;
                }
            }
        }

        private void Apply()
        {
            Color[] colors = new Color[colorButtons.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = colorButtons[i].BackColor;
            }
            bool[] show = new bool[checkedListBox_column.Items.Count];
            for (int i = 0; i < show.Length; i++)
            {
                show[i] = checkedListBox_column.GetItemChecked(i);
            }
            if (OnApply != null)
            {
                OnApply(this, new ApplyEventArgs(colors, show));
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            Apply();
            DialogResult = DialogResult.OK;
        }

        private void button_apply_Click(object sender, EventArgs e)
        {
            Apply();
        }
    }
}
