/*
 * Wires and manages WinForms controls by walking the control tree. GetAllControlList flattens a
 * container's descendants, and InitializeControls uses that list to attach one shared change
 * handler to each custom input control by type. RedrawControls pushes enabled state down a
 * caller-supplied dependency map, and CheckActiveControl validates the focused control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalleRex.Elvivia.FileConverter.Ctrl.Custom;
using System.Resources;
using C1.Win.C1FlexGrid;

namespace GalleRex.Elvivia.FileConverter.Ctrl
{
    /// <summary>
    /// コントロール ユーティリティクラス
    /// </summary>
    public static class CtrlUtil
    {
        #region 初期化

        /// <summary>
        /// イベント履歴コントロールを初期化します。
        /// </summary>
        public static void InitializeControls(Control form, EventHandler eventHandler)
        {
            // The list is built once up front and leaves out anything inside a
            // CustomTabPageControl; calling this twice on one form subscribes the handler twice,
            // so it then runs twice per change.
            foreach (Control control in GetAllControlList(form))
            {
                // Type tests run in order and continue after the first hit, so
                // CustomIntegerTextBox, which derives from CustomTextBox, is wired through the
                // TextChanged case.
                CustomCheckBox checkBox = control as CustomCheckBox;
                if (checkBox != null)
                {
                    checkBox.CheckedChanged += eventHandler;
                    continue;
                }

                CustomRadioButton radioButton = control as CustomRadioButton;
                if (radioButton != null)
                {
                    radioButton.CheckedChanged += eventHandler;
                    continue;
                }

                CustomComboBox comboBox = control as CustomComboBox;
                if (comboBox != null)
                {
                    comboBox.SelectedIndexChanged += eventHandler;
                    continue;
                }

                CustomTextBox textBox = control as CustomTextBox;
                if (textBox != null)
                {
                    textBox.TextChanged += eventHandler;
                    continue;
                }

                CustomFlexGrid flexGrid = control as CustomFlexGrid;
                if (flexGrid != null)
                {
                    flexGrid.ChangeEdit += eventHandler;
                    flexGrid.InitializeControl();

                    continue;
                }
            }
        }

        #endregion

        #region 制御

        /// <summary>
        /// 配下のすべてのコントロールのリストを取得します。
        /// </summary>
        public static List<Control> GetAllControlList(Control control)
        {
            List<Control> controlList = new List<Control>();

            // Depth-first pre-order: each child comes before its own descendants, e.g. form →
            // panel → textbox yields [panel, textbox].
            foreach (Control childControl in control.Controls)
            {
                controlList.Add(childControl);

                // A CustomTabPageControl is listed itself but not descended into, so its contents
                // are left out.
                if (childControl is CustomTabPageControl)
                {
                    continue;
                }

                controlList.AddRange(GetAllControlList(childControl));
            }

            return controlList;
        }

        /// <summary>
        /// コントロールを再描画します。
        /// </summary>
        public static void RedrawControls(Control control, Dictionary<Control, List<Control>> controlMap)
        {
            // Nothing happens unless the control is both a key in the map and implements
            // IControllable.
            IControllable currentControl = control as IControllable;
            bool isExists = controlMap.ContainsKey(control);

            if (isExists && (currentControl != null))
            {
                foreach (Control nextControl in controlMap[control])
                {
                    // Each dependent takes this control's IsControlEnabled and is then handled as
                    // a parent in turn, so A → B → C passes A's state to B, then B's to C; the map
                    // must have no cycles, as there is no visited set.
                    nextControl.Enabled = currentControl.IsControlEnabled;

                    RedrawControls(nextControl, controlMap);
                }

                // Runs only after every dependent below this control has been updated.
                currentControl.DoRedrawedControls();
            }
        }

        /// <summary>
        /// アクティブ状態のコントロールをチェックします。
        /// </summary>
        /// <param name="control">フォーカスを持っているコントロール</param>
        /// <param name="isCanceled">値の妥当性により、結果を無効とする</param>
        public static void CheckActiveControl(Control control, ref bool isCanceled)
        {
            //入力チェック
            if (control != null)
            {
                CustomTextBox useControl = control as CustomTextBox;
                if (useControl != null)
                {
                    // DoValidate may set isCanceled; when it does, the method stops before the
                    // grid check.
                    useControl.DoValidate(ref isCanceled);
                    if (isCanceled)
                    {
                        return;
                    }
                }

                //フォーカスを持っているコントロールが編集状態か判定する
                CustomFlexGrid flexGrid = control.Parent as CustomFlexGrid;
                if (flexGrid != null)
                {
                    if (flexGrid.Editor != null)
                    {
                        flexGrid.Focus();
                    }
                }
            }
        }

        #endregion
    }
}
