/*
 * A text box that filters what can be typed, pasted or set, validates on leaving, and remembers
 * its value across focus and enable changes. Every entry path shares one chain of checks: CheckKey
 * rejects line breaks in single-line mode and tabs in any mode, CheckValue enforces RequiredError,
 * Normalize reshapes the text, and GetTextLength measures against MaxLength. Subclasses override
 * these to change the rules everywhere at once. _backup holds the last accepted value: it is set
 * on Enter and after validation, restores text when validation fails or an edit exceeds MaxLength,
 * and carries the value while disabled. Typing goes through KeyPress, pasting through WndProc, and
 * values set in code through StringValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Properties;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
    /// <summary>
    /// テキストボックス
    /// </summary>
    public class CustomTextBox : TextBox
    {
        #region コンポーネント
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private IContainer components;

        /// <summary>
        /// ツールチップ
        /// </summary>
        protected ToolTip toolTip;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomTextBox));
            toolTip = new ToolTip(components);
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            TextChanged += new EventHandler(CustomTextBox_TextChanged);
            ReadOnlyChanged += new EventHandler(CustomTextBox_ReadOnlyChanged);
            Validated += new EventHandler(CustomTextBox_Validated);
            KeyPress += new KeyPressEventHandler(CustomTextBox_KeyPress);
            Enter += new EventHandler(CustomTextBox_Enter);
            EnabledChanged += new EventHandler(CustomTextBox_EnabledChanged);
            Validating += new CancelEventHandler(CustomTextBox_Validating);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// EnableをFalseにする前の値をセット
        /// </summary>
        protected string _backup = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomTextBox()
        {
            InitializeComponent();
        }

        #region プロパティ
        /// <summary>
        /// EnableをFalseにする前の値
        /// </summary>
        protected string Backup
        {
            get { return _backup;}
            set { _backup = value;}
        }

        /// <summary>
        /// 必須エラーバリデーションエラー　未設定時に適用
        /// </summary>
        public AppError RequiredError { get; set; }

        /// <summary>
        /// 空文字を入力できるか否か
        /// 入力値が実装されていないコントロールへ適用
        /// </summary>
        protected bool IsEmptyTextEnabled{ get;set;}
       
        #endregion

        #region パブリック関数
        /// <summary>
        /// テキストと組み合わせたキー入力可能かをチェックする
        /// </summary>
        /// <param name="text">文字列</param>
        /// <returns>チェック結果</returns>
        public AppResult CheckKey(string text)
        {
            // AppUtil splits the text into character lists, and each list is checked as one unit;
            // the first failing result is returned, and text that yields no lists passes.
            List<char>[] charListArray = AppUtil.GetCharListArray(text);
            foreach(List<char> charList in charListArray)
            {
               AppResult result = CheckKey(charList);
               if(result.IsError)
               {
                  return result;
               }
            }
            return new AppResult();
        }

        /// <summary>
        /// 指定された文字の配列でキー入力が可能かをチェックする
        /// </summary>
        /// <param name="charList">文字リスト</param>
        /// <returns>チェック結果</returns>
        public virtual AppResult CheckKey(List<char> charList)
        {
            foreach (char c in charList)
            {
                // In single-line mode, a CR or LF anywhere in the list fails the whole list.
                if (!Multiline)
                {
                    if ((c == '\r') ||
                        (c == '\n'))
                    {
                        //改行で入力が設定できないように入力

                        AppError error = new AppError();
                        // The error carries no settings of its own; the callers in this class only
                        // test IsError.
                        return new AppResult(error);
                    }
                }
                if (c == '\t')
                {
                    //tabはマルチラインでもNG
                    AppError error = new AppError();
                    return new AppResult(error);
                }
            }

            return new AppResult();
        }

        /// <summary>
        /// 値が設定できるかをチェックする
        /// </summary>
        /// <param name="text">文字列</param>
        /// <returns>チェック結果</returns>
        public virtual AppResult CheckValue(string text)
        {
            // The empty check runs only when RequiredError is set, and AppUtil.IsTextEmpty decides
            // what counts as empty.
            if (RequiredError != null &&
                AppUtil.IsTextEmpty(text))
            {
                return new AppResult(RequiredError);
            }

            return new AppResult();
        }

        /// <summary>
        /// 正規化して値を格納する
        /// </summary>
        /// <param name="text">文字列</param>
        /// <returns>正規化した文字列</returns>
        public virtual string Normalize(string text)
        {
            // Identity by default, for subclasses to override; it runs in Validated and in the
            // StringValue setter, so it can receive text it has already normalized.
            return text;
        }

        /// <summary>
        /// フォーカスを取得した時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CustomTextBox_Enter(object sender, EventArgs e)
        {
            // Records the value at focus entry so that a failed validation can return to it.
            _backup = StringValue;
        }

        /// <summary>
        /// フォーカスが移るときのイベント
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CustomTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Only CheckValue runs here, because the per-character rules were already applied
            // while typing and pasting.
            AppResult result = CheckValue(Text);
            // On error, the message is shown against the parent, the text is put back through
            // StringValue, and focus stays here. If the backup itself fails CheckValue, for
            // example an empty backup with RequiredError set, the setter ignores it and the
            // current text remains.
            if (result.IsError)
            {
                //エラーダイアログ表示
                result.ShowMessageBox(Parent);

                //値をバックアップで復元
                StringValue = _backup;

                //移動を中止
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 変更状態を確定した時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>

        private void CustomTextBox_Validated(object sender, EventArgs e)
        {
            //値を正規化して格納
            Text = Normalize(Text);

            //値をバックアップ
            _backup = Text;
        }

        /// <summary>
        /// Enabledが変わった時に呼ばれるイベント
        /// EnableがFalseならnullDate格納
        /// EnableがTrueならnull可能として扱う
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CustomTextBox_EnabledChanged(object sender, EventArgs e)
        {
            // Disabling stores the text and blanks the box, and re-enabling shows the stored value
            // again; StringValue reads _backup in between.
            if (Enabled)
            {
                Text = _backup;
            }
            else
            {
                _backup = Text;
                Text = string.Empty;
            }
        }
        /// <summary>
        /// キー入力したとき発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        public virtual void CustomTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace passes unchecked, and so does any key pressed with Ctrl alone held;
            // Ctrl+Shift combinations are still checked.
            if (ModifierKeys == Keys.Control ||
                 e.KeyChar == (char)Keys.Back) return;

            if (!Multiline)
            {
                // Setting Handled stops the character from being inserted into the text.
                if (e.KeyChar == (char)Keys.Enter ||
                    e.KeyChar == (char)Keys.Escape)
                {
                    //テキストボックスではない場合はEnterキーで入力ダイアログが開く
                    //Escキーでは入力ダイアログが閉じるので許可しない
                    e.Handled = true;
                    return;
                }
            }
            var charList = new List<char>();
            charList.Add(e.KeyChar);
            // Each typed character is checked alone as a one-item list, so a tab is blocked in any
            // mode and CR or LF in single-line mode.
            if (CheckKey(charList).IsError) e.Handled = true;
        }

        /// <summary>
        /// テキスト変更時に表示される文字を書き換える
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        public virtual void CustomTextBox_TextChanged(object sender, EventArgs e)
        {

            // Setting Text below raises this handler again; on that pass the text is already
            // filtered.
            string tooltipText = Text;
            // With IME disabled, no filtering takes place and only the tooltip is updated.
            if (ImeMode != ImeMode.Disable)
            {
                //使ってはいけない文字を消す
                StringBuilder textTemp = new StringBuilder();
                List<char>[] charLists = AppUtil.GetCharListArray(Text);
                foreach (List<char> charList in charLists)
                {
                    AppResult result = CheckKey(charList);
                    if (!result.IsError)
                    {
                        foreach (char c in charList)
                        {
                            textTemp.Append(c);
                        }
                    }
                }
                tooltipText = textTemp.ToString();

                // If the filtered text is longer than MaxLength by GetTextLength's measure, the
                // whole change is dropped; for example, with MaxLength 5, backup "abc" and new
                // text "abcdef", the text becomes "abc".
                if (GetTextLength(tooltipText) > MaxLength)
                {
                    tooltipText = _backup;
                }

                Text = tooltipText;
            }
            // Only single-line boxes get the tooltip.
            if (!Multiline)
            {
                // Password boxes show one PasswordChar per character in the tooltip instead of the
                // real text.
                if (PasswordChar != '\0')
                {
                    StringBuilder passwordText = new StringBuilder();
                    for (int i = 0; i < Text.Length; i++)
                    {
                        passwordText.Append(PasswordChar);
                    }
                    tooltipText = passwordText.ToString();
                }
                toolTip.SetToolTip(this, tooltipText);
            }
        }

        /// <summary>
        /// ReadOnlyStateが変わった時に呼ばれるイベント
        /// ReadOnlyがTrueならTabStopをFalseに
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CustomTextBox_ReadOnlyChanged(object sender, EventArgs e)
        {
            // Read-only boxes drop out of the tab order and rejoin it when they become editable.
            if (ReadOnly)
            {
                TabStop = false;
            }
            else
            {
                TabStop = true;
            }
        }


        #region ぺースト検索
        /// <summary>
        /// 同じ文字列を持つテキストボックス間でペーストを認める
        /// 他のアプリケーションで設定された文字列が同じ場合にも認める
        /// </summary>
        /// <param name="m">処理対象メッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // Paste is intercepted so that clipboard text goes through the same CheckKey filter
            // and MaxLength limit as typing.
            if (m.Msg == NativeMethods.WM_PASTE)
            {
                //ペーストコードのとき

                if (ReadOnly)
                {
                    //ReadOnlyならペーストを認めない
                    base.WndProc(ref m);
                    return;
                }

                IDataObject data = Clipboard.GetDataObject();
                // Only text contents are handled here; other clipboard contents fall through to
                // default handling at the end.
                if (data != null &&
                    data.GetDataPresent(DataFormats.Text))
                {
                    string textTemp = (string)data.GetData(DataFormats.UnicodeText);

                    //使ってはいけない文字を消す
                    StringBuilder sb = new StringBuilder();
                    List<char>[] charLists = AppUtil.GetCharListArray(textTemp);
                    foreach (List<char> charList in charLists)
                    {
                        AppResult result = CheckKey(charList);
                        if (!result.IsError)
                        {
                            foreach (char c in charList)
                            {
                                // In single-line mode, CR and LF are left out of the pasted text.
                                if (Multiline || 
                                    (c != '\r' && c != '\n'))
                                {
                                    sb.Append(c);      
                                }
                            }
                        }
                    }
                    textTemp = sb.ToString();

                    //文字を１つずつペーストする
                    sb = new StringBuilder();
                    // Characters are added one at a time until the next one would push the length
                    // past MaxLength, counting the selection as replaced. Example: MaxLength 10,
                    // an 8-character text with 2 selected, and clipboard "abcdef": "abcd" fits
                    // (8-2+4=10) and "e" would make 11. Paste then replaces the selection, and
                    // TextChanged runs afterwards.
                    foreach (char c in textTemp.ToCharArray())
                    {
                        //選択してる文字を取得
                        string selectedText = Text.Substring(SelectionStart,SelectionLength);

                        //入力するとMaxLengthを超える場合は一旦終了
                        int textLength = GetTextLength(Text) - GetTextLength (selectedText) + GetTextLength (sb.ToString()) + GetTextLength (c.ToString());

                         if (textLength > MaxLength)  break;

                        //文字格納
                        sb.Append(c.ToString());
                    }
                    //ペースト
                    Paste(sb.ToString());

                    //wndProc終了
                    return;
                }
            }
            // All other messages, and a paste with no text on the clipboard, take the default
            // path.
            base.WndProc(ref m);
        }

        /// <summary>
        /// バリデーションする
        /// </summary>
        /// <param name="isCanceled">処理を中止ならtrueをセット。続行ならfalseセット（フォーカスを取得出来るかの判定に利用）</param>
        public void DoValidate(ref bool isCanceled)
        {
            // Runs the same validation as leaving the control, for callers that check a field
            // without moving focus. isCanceled is only ever set to true here, so one flag can
            // gather the result of several boxes.
            CancelEventArgs e = new CancelEventArgs();
            CustomTextBox_Validating(this, e);

            if (e.Cancel)
            {
                isCanceled = true;
                return;
            }

            // Reached only when validation passed; it normalizes the text and updates the backup.
            CustomTextBox_Validated(this, new EventArgs());
        }
        /// <summary>
        /// 保持している値を取得及び格納する
        /// </summary>
        public virtual string StringValue 
        { 
            get 
            {
                // A disabled box shows empty text, so its value is read from _backup.
                if (Enabled)
                {
                    return Text;
                }
                return _backup;
            }
            set 
            {
                string v = value;
                // A value that fails CheckValue is ignored without any message, for example an
                // empty string when RequiredError is set.
                var result = CheckValue(v);
                if (result.IsError) return;//エラーなら何もしない

                v = Normalize(v);

                // When enabled, both Text and _backup are updated, so a later failed validation
                // returns to this value.
                if (Enabled)
                {
                    Text    = v;
                    _backup = v;
                }
                else
                {
                    _backup = v;
                }
            } 
        }

        /// <summary>
        /// 文字列の文字数を取得
        /// </summary>
        /// <param name="text">文字列</param>
        /// <returns>文字数</returns>
        public virtual int GetTextLength(string text)
        {
            // This length drives the MaxLength checks in TextChanged and paste; subclasses can
            // override it to count differently.
            return AppUtil.GetTextLength(text);
        }

        /// <summary>
        /// 指定した文字コードでの文字数を取得
        /// </summary>
        /// <param name="text">文字列</param>
        /// <param name="codepage">コードページ</param>
        /// <returns></returns>
        public virtual int GetTextLength(string text,int codepage)
        {
            // The same count, measured by AppUtil for the given code page.
            return AppUtil.GetTextLength(text,codepage);
        }
        #endregion 
        #endregion
    }
}
