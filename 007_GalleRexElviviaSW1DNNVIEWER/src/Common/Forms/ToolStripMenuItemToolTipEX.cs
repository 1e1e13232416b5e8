/*
 * Shows a menu item's tooltip through its own ToolTip component, attached to the parent strip
 * instead of the item's built-in tooltip. The constructor switches the built-in one off. Mouse
 * enter registers ToolTipText on the parent, and mouse leave clears every registration, so only
 * one text is registered at a time.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// ツールチップ付きToolStripMenuItemクラス
    /// </summary>
    public class ToolStripMenuItemToolTipEx : ToolStripMenuItem
    {
        private ToolTip toolTip = new ToolTip();
        private string toolTipText = string.Empty;
        private bool autoToolTip;

        /// <summary>
        /// 影響するコンポーネントに関連付けられているツールヒントのテキストを取得または設定します。
        /// </summary>
        public string ToolTipText
        {
            get
            {
                // Returns null unless AutoToolTip is true, so by default nothing is registered on
                // mouse enter. The stored text is kept and comes back once AutoToolTip is set.
                if (!autoToolTip)
                {
                    return null;
                }
                return toolTipText;
            }
            set
            {
                toolTipText = value;
            }
        }
        public bool AutoToolTip
        {
            get
            {
                return autoToolTip;
            }
            set
            {
                autoToolTip = value;
            }
        }

        /// <summary>
        /// ツールチップが表示される時間を取得または設定します。
        /// </summary>
        [Description("ツールチップが表示される時間を取得または設定します。")]
        public int AutoPopDelay
        {
            get
            {
                return toolTip.AutoPopDelay;
            }
            set
            {
                toolTip.AutoPopDelay = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ToolStripMenuItemToolTipEx()
            : base()
        {
            // Turning the base tooltip off keeps the standard ToolStrip tooltip from showing next
            // to this one. The delay is in milliseconds, so the text stays 10 seconds.
            base.AutoToolTip = false;
            base.ToolTipText = null;
            this.AutoPopDelay = 10000;
        }
        protected override void OnMouseEnter(System.EventArgs e)
        {
            if (this.Parent != null)
            {
                // SetToolTip needs a Control, and a ToolStripItem is not one, so the text goes on
                // the owning strip.
                toolTip.SetToolTip(this.Parent, this.ToolTipText);
            }
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(System.EventArgs e)
        {
            toolTip.RemoveAll();
            base.OnMouseLeave(e);
        }
    }
}
