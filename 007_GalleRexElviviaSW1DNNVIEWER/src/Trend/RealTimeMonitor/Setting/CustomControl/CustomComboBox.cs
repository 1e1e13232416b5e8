/*
 * Combo box driven by an ordered key-to-text map. DataMap fills Items from the map's values in
 * insertion order, so item index i matches the i-th map entry, and IntValue converts between that
 * position and the int key. Set DataMap before IntValue, because replacing the map clears Items
 * and the selection.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl
{
    /// <summary>
    /// キー（int）と表示文字列の一覧から選ぶコンボボックス。
    /// </summary>
    public class CustomComboBox : ComboBox
    {
        private ListDictionary dataMap = new ListDictionary();

        public CustomComboBox(IContainer container)
        {
            container.Add(this);
        }

        public string ItemName { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>選択肢（キー → 表示文字列）</summary>
        public ListDictionary DataMap
        {
            get { return this.dataMap; }
            set
            {
                this.dataMap = value;
                this.Items.Clear();
                foreach (DictionaryEntry entry in value)
                {
                    this.Items.Add(entry.Value);
                }
            }
        }

        private int intValue;

        /// <summary>選択中のキー（未選択の間は最後に設定したキー: デザイナーは一覧が無いうちに 0 を設定します）</summary>
        public int IntValue
        {
            get
            {
                // Walks the entries while counting positions: with {10:"A", 20:"B"} and
                // SelectedIndex 1 the result is 20.
                int index = 0;
                foreach (DictionaryEntry entry in this.dataMap)
                {
                    if (index++ == this.SelectedIndex)
                    {
                        return (int)entry.Key;
                    }
                }
                // When nothing is selected (-1), or the index lies past the map, it falls back to
                // the last key written.
                return this.intValue;
            }
            set
            {
                // Stored first, so a key with no matching entry still reads back while nothing is
                // selected; in that case the selection stays as it was.
                this.intValue = value;
                int index = 0;
                foreach (DictionaryEntry entry in this.dataMap)
                {
                    if ((int)entry.Key == value)
                    {
                        this.SelectedIndex = index;
                        return;
                    }
                    index++;
                }
            }
        }
    }
}
