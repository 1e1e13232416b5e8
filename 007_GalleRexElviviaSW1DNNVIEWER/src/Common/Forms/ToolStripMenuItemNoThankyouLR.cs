/*
 * Menu item that takes the Left and Right arrow keys as its own input in two cases, so WinForms
 * does not treat them as menu navigation keys there. The cases are Left on an item with no owner
 * item and Right on an item whose drop-down is empty.
 */
using System;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms
{
    /// <summary>
    /// 左右キーの入力を条件付きで処理対象とするメニュー項目。
    /// </summary>
    public class ToolStripMenuItemNoThankyouLR: ToolStripMenuItem
    {
        public ToolStripMenuItemNoThankyouLR():base() {
        }
        public ToolStripMenuItemNoThankyouLR( string text ):base( text ) {
        }



        /// <summary>
        /// キー入力が処理対象のキーであるかどうかを決定します。
        /// </summary>
        /// <param name="keyData">チェックする System.Windows.Forms.Keys 値。</param>
        /// <returns>入力キーが処理する必要のあるキーの場合は true。それ以外の場合は false。</returns>
        protected override bool IsInputKey(Keys keyData) {
            // Masking with Keys.KeyCode drops the modifier bits, so Shift+Left still counts as
            // Left.
            Keys keyCode = keyData & Keys.KeyCode;
            if (keyCode.Equals(Keys.Left)){
                // 左メニュー押下でKeysがLeftだったらOwnerItemがあったら普通の動作
                if (this.OwnerItem == null) return true;
            }else if (keyCode.Equals(Keys.Right)){
                // 右メニュー押下でKeysがRightだったらDropDownの要素が0より大きかったら普通の動作
                if (this.DropDown.Items.Count <= 0) return true;
            }

            return base.IsInputKey(keyData);
        }
    
    }
}
