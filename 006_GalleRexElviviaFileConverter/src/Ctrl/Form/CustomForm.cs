/*
 * Serves as a base dialog that loads settings into its controls, tracks edits, and validates or
 * discards them on closing. On Load, EnterForm redraws each key control in controlMap through
 * CtrlUtil and calls the overridable SetDataToScreen; IsLoaded stays false until that finishes,
 * and the change flag is cleared afterwards. Once Initialize has hooked ControlChanged into the
 * controls, each change redraws the dependent controls and sets _isChanged. On closing, a cancel
 * result with pending changes asks for confirmation; otherwise LeaveForm reads values with
 * GetDataFromScreen, and CheckConsistency can keep the form open. Escape and the system close
 * command are held back while a grid editor is open or CtrlUtil flags the active control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Ctrl.Custom;
using GalleRex.Elvivia.FileConverter.Msg;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Form
{
    /// <summary>
    /// GX FileConverter Ver.1 の CustomForm クラス
    /// </summary>
    public class CustomForm : BaseExtensions.BaseForm
    {
        #region Constructor
        /// <summary>
        /// GX FileConverter Ver.1 の CustomForm クラスのコンストラクタ
        /// </summary>
        public CustomForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Protected method
        /// <summary>
        /// コントロールの初期化処理
        /// </summary>
        protected void Initialize()
        {
            // ControlChanged is passed to CtrlUtil.InitializeControls as the change handler; until
            // this runs, edits neither redraw dependent controls nor set the change flag.
            CtrlUtil.InitializeControls(this, new EventHandler(ControlChanged));
        }

        /// <summary>
        /// 画面読み込み時の処理
        /// </summary>
        protected virtual void EnterForm()
        {
            _isLoaded = false;

            // コントロールの入れ替え
            foreach (Control control in controlMap.Keys)
            {
                // Each key control in controlMap is redrawn against its list of controls, so
                // dependent controls match the starting state before data is set.
                CtrlUtil.RedrawControls(control, controlMap);
            }

            // 画面に設定情報をセットする
            SetDataToScreen();

            _isLoaded = true;
            // Cleared after loading because any ControlChanged calls raised while SetDataToScreen
            // filled in values would otherwise mark an untouched form as changed.
            _isChanged = false;
        }

        /// <summary>
        /// 画面抜け時の処理
        /// </summary>
        protected virtual void LeaveForm(ref bool isCanceled, bool isDialogResultCancel)
        {
            // 画面設定の場合
            if (!isDialogResultCancel)
            {
                // 画面から設定情報を取得する
                GetDataFromScreen();

                // 画面情報のチェック
                AppResult result = CheckConsistency(ref isCanceled);
                // A failed check shows its message and keeps the form open; an override can also
                // set isCanceled itself without returning an error.
                if (result.IsError)
                {
                    // エラー情報をメッセージとして表示
                    result.Error.ShowMessageBox(this);
                    isCanceled = true;
                }
            }
        }

        /// <summary>
        /// 画面に設定情報をセット
        /// </summary>
        protected virtual void SetDataToScreen()
        {
        }

        /// <summary>
        /// 画面情報を取得
        /// </summary>
        protected virtual void GetDataFromScreen()
        {
        }

        /// <summary>
        /// 画面情報のチェック
        /// </summary>
        /// <param name="isCanceled">キャンセルフラグ</param>
        /// <returns>チェック結果</returns>
        protected virtual AppResult CheckConsistency(ref bool isCanceled)
        {
            // Without an override, every close passes the check.
            return new AppResult();
        }

        /// <summary>
        /// 画面情報が変更された場合
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">EventArg</param>
        private void ControlChanged(object sender, EventArgs e)
        {
            // コントロールの入れ替え
            CtrlUtil.RedrawControls(sender as Control, controlMap);

            // 変更フラグを立てる
            _isChanged = true;
        }

        /// <summary>
        /// フォームのロード
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void CustomForm_Load(object sender, EventArgs e)
        {
            // 画面読み込み時の処理
            EnterForm();
        }

        /// <summary>
        /// フォームの閉じる処理
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void CustomForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 画面終了時の処理
            CustomFormClosing(sender, e);
        }

        /// <summary>
        /// Escキーの処理
        /// </summary>
        /// <param name="sender">呼び出し元オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void CustomForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escキーの場合
            if (e.KeyCode == Keys.Escape)
            {
                // 閉じるボタンが無効化されていない場合はtrue、それ以外はfalse
                bool isActivated = (CreateParams.ClassStyle & NativeMethods.CS_NOCLOSE) == 0;
                // When the window class has CS_NOCLOSE, which disables the close box, Escape does
                // nothing.
                if (isActivated)
                {
                    if (ActiveControl != null)
                    {
                        // CustomFlexGrid内で編集中の場合
                        CustomFlexGrid customGrid = ActiveControl.Parent as CustomFlexGrid;
                        // While a cell editor of a CustomFlexGrid is open, Escape is left to the
                        // editor instead of closing the form.
                        if (customGrid != null && customGrid.Editor != null)
                        {
                            return;
                        }
                    }

                    bool isChild = false;
                    CtrlUtil.CheckActiveControl(ActiveControl, ref isChild);
                    // When CtrlUtil.CheckActiveControl sets the flag for the active control,
                    // Escape is likewise left alone.
                    if (isChild)
                    {
                        return;
                    }

                    // For a form shown with ShowDialog, setting DialogResult closes it, which
                    // leads through FormClosing into CustomFormClosing as a cancel.
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// ウィンドウプロシージャ関数の定義
        /// </summary>
        /// <param name="m">windowの呼び出しメッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // 閉じるコマンドの無効化
            if (m.Msg == NativeMethods.WM_SYSCOMMAND
                && m.WParam.ToInt32() == SC_CLOSE)
            {
                // アクティブコントロールがFlexGridの場合の処理をスルーする
                bool isActiveControlFlexGrid = false;
                CtrlUtil.CheckActiveControl(ActiveControl, ref isActiveControlFlexGrid);
                // Dropping SC_CLOSE while CtrlUtil.CheckActiveControl flags the active control
                // means the close box and Alt+F4 do not close the form at that moment.
                if (isActiveControlFlexGrid)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// CustomForm の CustomFormClosing メソッド
        /// </summary>
        protected virtual void CustomFormClosing(object sender, FormClosingEventArgs e)
        {
            // 画面終了時の処理
            this.Cursor = Cursors.WaitCursor;
            // The finally block restores the default cursor on every exit, including the early
            // returns that cancel closing.
            try
            {
                // キャンセルフラグ=false
                bool isDialogResultCancel = false;
                // キャンセルボタン
                if (((System.Windows.Forms.Form)sender).DialogResult == DialogResult.Cancel)
                {
                    // 変更フラグが立っている場合
                    if (_isChanged && !_isNotCancelConfirm)
                    {
                        // 確認ダイアログの表示
                        DialogResult result = new FormCancelConfirm().ShowMessageBox(this);
                        // If the user does not confirm, closing is cancelled and LeaveForm never
                        // runs; setting IsNotCancelConfirm skips this question even when changes
                        // are pending.
                        if (result != DialogResult.OK)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    // キャンセルフラグ=true
                    isDialogResultCancel = true;
                }

                // 抜け時の処理
                bool isCanceled = false;
                // For a cancel result, LeaveForm skips reading and checking the screen, so
                // discarded edits are never validated; any other result, such as OK, has them read
                // and checked.
                LeaveForm(ref isCanceled, isDialogResultCancel);
                if (isCanceled)
                {
                    // Closing stops whenever LeaveForm or its consistency check has set
                    // isCanceled.
                    e.Cancel = true;
                    return;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// 初期化処理中フラグ
        /// </summary>
        protected bool IsLoaded
        {
            get
            {
                return _isLoaded;
            }
            set
            {
                _isLoaded = value;
            }
        }

        /// <summary>
        /// キャンセル時に確認を出さないかのフラグ
        /// </summary>
        protected bool IsNotCancelConfirm
        {
            get
            {
                return _isNotCancelConfirm;
            }
            set
            {
                _isNotCancelConfirm = value;
            }
        }

        /// <summary>
        /// コントロールマップ
        /// </summary>
        protected Dictionary<Control, List<Control>> ControlMap
        {
            get
            {
                // The live dictionary is returned, so subclasses fill it with key controls and
                // their dependents; entries added before Load are redrawn by EnterForm.
                return controlMap;
            }
        }
        #endregion

        #region Variables
        /// <summary>
        /// CustomForm の Dispose メソッド
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// CustomForm の InitializeComponent メソッド
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomForm));
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            // 
            // CustomForm
            // 
            resources.ApplyResources(this, "$this");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CustomForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomForm_KeyDown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// システムコマンド：閉じる
        /// </summary>
        private const int SC_CLOSE = 0xF060;

        /// <summary>
        /// 初期化処理中フラグ
        /// </summary>
        private bool _isLoaded = false;

        /// <summary>
        /// キャンセル時に確認を出さないかのフラグ
        /// </summary>
        private bool _isNotCancelConfirm = false;

        /// <summary>
        /// コントロールマップ
        /// </summary>
        private Dictionary<Control, List<Control>> controlMap = new Dictionary<Control, List<Control>>();

        /// <summary>
        /// 変更フラグ
        /// </summary>
        protected bool _isChanged;

        /// <summary>
        /// CustomForm の IContainer オブジェクト
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
