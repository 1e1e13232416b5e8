/*
 * A drop-down list that maps integer keys to display strings and keeps the chosen key while the
 * control is disabled. SetDataMap fills Items with CtrlComboBoxItem entries from a sorted map.
 * Value then reads or writes the selection by key, matching items by their display text. When the
 * control is disabled, EnabledChanged saves the current key in _backupData and clears the
 * selection, and Value reads and writes that field instead. Re-enabling selects the text for the
 * saved key and restores the focusable look, and the selected text is mirrored into a tooltip.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using GalleRex.Elvivia.FileConverter.Properties;
using System.Drawing;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
    /// <summary>
    /// コンボボックス
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        #region コンポーネント
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private IContainer components;

        /// <summary>
        /// ツールチップ
        /// </summary>
        private ToolTip toolTip;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            // The container owns the tooltip, so disposing it releases the tooltip as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomComboBox));
            toolTip = new ToolTip(components);
            SuspendLayout();
            DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this, "$this");
            EnabledChanged += new EventHandler(CustomComboBox_EnabledChanged);
            SelectedIndexChanged += new EventHandler(CustomComboBox_SelectedIndexChanged);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Enable=falseにしたときに値を格納
        /// </summary>
        private int _backupData;

        /// <summary>
        /// データマップ 表示名 と データ で使用する
        /// </summary>
        private SortedList<int, string> _dataMap;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomComboBox()
        {
            InitializeComponent();
        }

        #region パブリックプロパティ
        /// <summary>
        /// Returns the map exactly as last passed to SetDataMap; it is null until then.
        /// </summary>
        protected SortedList<int, string> DataMap
        {
            get { return _dataMap; }
        }

        /// <summary>
        /// Enable=falseにしたときに値を格納
        /// </summary>
        protected int BackupData
        {
            get { return _backupData; }
            set { _backupData = value; }
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// 値を格納して値に対応した表示データを表示する
        /// </summary>
        public int Value
        {
            get
            {
                // Stays 0 when no item text matches, so an empty selection and a real key of 0
                // read the same.
                int data = 0;

                if (Enabled)
                {
                    foreach (CtrlComboBoxItem item in Items)
                    {
                        // Matching is by display text, and the loop does not stop, so with
                        // duplicate texts the last matching item's key wins.
                        if (Text == item.ToString())
                        {
                            data = item.Value;
                        }
                    }
                }
                else
                {
                    data = _backupData;
                }

                return data;
            }
            set
            {
                int data = value;
                // Before SetDataMap has been called, writes are ignored, even while the control is
                // disabled.
                if (_dataMap == null)
                {
                    return;
                }

                if (Enabled)
                {
                    // SortedList keys are unique, so at most one entry matches; a key not in the
                    // map leaves the current selection unchanged.
                    foreach (int key in _dataMap.Keys)
                    {
                        if (key == data)
                        {
                            Text = _dataMap[key];
                        }
                    }
                }
                else
                {
                    // While disabled, only the backup is updated; EnabledChanged shows it once the
                    // control is enabled again.
                    _backupData = data;
                }
            }
        }

        /// <summary>
        /// 選択値が変わった時にアイテムをツールチップに
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CustomComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the tooltip equal to the visible text, so long entries cut off by the
            // control's width can still be read.
            toolTip.SetToolTip(this, Text);
        }

         /// <summary>
        /// EnableをTrueにした時の値 Falseの時の値
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CustomComboBox_EnabledChanged(object sender, EventArgs e)
        {
            // On enabling, the item for the saved key is selected; if the key is not in the map,
            // the selection stays empty because it was cleared on disable.
            if (Enabled)
            {
                //押せるとき
                if (_dataMap != null)
                {
                    foreach (int key in _dataMap.Keys)
                    {
                        if (key == _backupData)
                        {
                            Text = _dataMap[key];
                        }
                    }
                }
            }
            else
            {
                //押せないとき
                foreach (CtrlComboBoxItem item in Items)
                {
                    // Saves the key of the item whose text is showing; if no item matches, the
                    // earlier backup is kept.
                    if (Text == item.ToString())
                    {
                        _backupData = item.Value;
                    }
                }

                // Clearing the selection blanks the disabled box, while the key survives in
                // _backupData.
                SelectedIndex = -1;
            }

            // Runs on both transitions, so colour and focusability always follow Enabled.
            SetStyle();
        }

        /// <summary>
        /// データマップを格納
        /// </summary>
        /// <param name="map">データマップ</param>
        public void SetDataMap(SortedList<int, string> map)
        {
            // The visible text is captured before Items.Clear so that the same entry can be
            // reselected from the new map.
            string text = Text;
            // BeginUpdate and EndUpdate suppress redrawing while the items are rebuilt.
            BeginUpdate();
            // The caller's list itself is kept, not a copy, so later changes to it affect Value
            // but not Items until SetDataMap is called again; map must not be null.
            _dataMap = map;
            Items.Clear();
            foreach (int key in _dataMap.Keys)
            {
                Items.Add(new CtrlComboBoxItem(key, _dataMap[key]));
            }

            // Example: with "A" selected and a new map {1:"A", 2:"B"}, "A" is reselected under key
            // 1; if the new map has no "A", the text is set to empty.
            bool isContains = _dataMap.Values.Contains(text);
            if (!isContains)
            {
                text = string.Empty;
            }
            Text = text;

            EndUpdate();
        }

        /// <summary>
        /// スタイルをセット
        /// </summary>
        private void SetStyle()
        {
            // Enabled gives the window background and normal focus; disabled gives the
            // control-coloured background, is not selectable, and sets UserMouse so the control
            // does its own mouse handling.
            if (Enabled)
            {
                //フォーカスを持つ
                BackColor = SystemColors.Window;
                SetStyle(ControlStyles.Selectable, true);
                SetStyle(ControlStyles.UserMouse, false);
            }
            else
            {
                //フォーカスを持たない
                BackColor = SystemColors.Control;
                SetStyle(ControlStyles.Selectable, false);
                SetStyle(ControlStyles.UserMouse, true);
            }
        }
        #endregion
    }
}
