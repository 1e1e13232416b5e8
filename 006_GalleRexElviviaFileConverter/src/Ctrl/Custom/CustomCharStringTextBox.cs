/*
 * Restricts a text box to printable single-byte ASCII, excluding double quote, comma and
 * semicolon, both for typed input and for pastes. CheckKey applies these rules after the base
 * class rules. WndProc handles WM_PASTE itself. It splits the clipboard text into character lists
 * and keeps only the lists CheckKey accepts. It then pastes as many of the kept characters as fit
 * within MaxLength bytes, counted in the ASCII code page.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
    /// <summary>
    /// GX FileConverter Ver.1 の CustomCharStringTextBox クラス
    /// </summary>
    public class CustomCharStringTextBox : CustomTextBox
    {
        #region Constructor
        /// <summary>
        /// GX FileConverter Ver.1 の CustomCharStringTextBox クラスのコンストラクタ
        /// </summary>
        public CustomCharStringTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// GX FileConverter Ver.1 の CustomCharStringTextBox クラスのコンストラクタ
        /// </summary>
        public CustomCharStringTextBox(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        #endregion

        #region Public method
        /// <summary>
        /// テキストボックスの入力文字列のチェック
        /// </summary>
        /// <param name="charList"></param>
        /// <returns></returns>
        public override AppResult CheckKey(List<char> charList)
        {
            // The base class rules run first, and an error from them is returned unchanged without
            // the checks below.
            AppResult result = base.CheckKey(charList);
            if (result.IsError)
            {
                return result;
            }

            // 半角文字列チェック
            foreach (char @char in charList)
            {
                // 半角英数字、半角記号
                bool err =
                    (@char < ' ' || @char > '~') ? true :
                    (@char == '"') ? true :
                    (@char == ',') ? true :
                    (@char == ';') ? true :
                    false;
                // The first character outside space through tilde rejects the whole list, as does
                // any double quote, comma or semicolon. For example, "ab;c" fails at the
                // semicolon, and tabs or line breaks fail the range test.
                if (err)
                {
                    return new AppResult(new AppError());
                }
            }

            return new AppResult();
        }
        #endregion

        #region Protected method
        /// <summary>
        /// Pastes are routed through the same character check as typing and trimmed to the byte
        /// limit; all other messages go to the default handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // ペースト時の処理
            if (m.Msg == NativeMethods.WM_PASTE)
            {
                // 読取り専用の場合
                if (ReadOnly)
                {
                    // デフォルトの動作
                    base.WndProc(ref m);
                    return;
                }

                // クリップボードからデータ取得
                IDataObject data = Clipboard.GetDataObject();
                // If the clipboard holds no text, the message falls through to the default handler
                // at the end of the method.
                if (data != null && data.GetDataPresent(DataFormats.Text))
                {
                    // クリップボードの文字列
                    string clipboard = (string)data.GetData(DataFormats.UnicodeText);

                    // クリップボードの文字列のチェック
                    StringBuilder buffClip = new StringBuilder();
                    // Each list returned by AppUtil.GetCharListArray is checked as a unit, so a
                    // rejected list is dropped whole while accepted lists keep their order.
                    // Because CheckKey is virtual, a subclass's override decides what survives
                    // here.
                    List<char>[] charListArray = AppUtil.GetCharListArray(clipboard);
                    foreach (List<char> charList in charListArray)
                    {
                        // クリップボードの文字のチェック
                        AppResult result = CheckKey(charList);
                        if (!result.IsError)
                        {
                            foreach (char @char in charList)
                            {
                                // 改行の場合
                                if (!Multiline && (@char == '\r' || @char == '\n'))
                                {
                                    // In a single-line box, carriage returns and line feeds are
                                    // skipped rather than pasted.
                                    continue;
                                }
                                buffClip.Append(@char);
                            }
                        }
                    }
                    clipboard = buffClip.ToString();

                    // 切り出して貼り付ける文字列
                    buffClip = new StringBuilder();

                    // 貼り付けたときのバイト数が上限以内の範囲
                    foreach (char @char in clipboard)
                    {
                        // 選択中サブ項目テキスト、切り出して貼り付ける文字列を取得
                        string strSelect = Text.Substring(SelectionStart, SelectionLength);

                        // テキストボックスの文字コードページ
                        int codePage = Encoding.ASCII.CodePage;

                        // テキストボックスの全選択中文字列のバイト数
                        int allByteCount = GetTextLength(Text, codePage);

                        // テキストボックスで選択中文字列のバイト数
                        int selByteCount = GetTextLength(strSelect, codePage);

                        // テキストボックスの切り出し貼り付け後バイト数
                        int byteCount = allByteCount - selByteCount + GetTextLength(buffClip.ToString(), codePage);

                        // 切り出して貼り付ける文字列のバイト数
                        byteCount += GetTextLength(@char.ToString(), codePage);

                        // 入力不可の場合
                        if (byteCount > MaxLength)
                        {
                            // Characters are added one at a time until the projected byte count
                            // passes MaxLength, and the rest are discarded. The selection's bytes
                            // are subtracted because the paste replaces the selection. For
                            // example, if Text counts 6 bytes, the selection 2 and each character
                            // 1, a MaxLength of 10 leaves room for 6 characters: the seventh gives
                            // 4 + 6 + 1 = 11 and stops the loop.
                            break;
                        }
                        buffClip.Append(@char.ToString());
                    }
                    // Paste(string) replaces the current selection with the filtered text; an
                    // empty result just removes the selection.
                    Paste(buffClip.ToString());
                    // Returning here keeps base.WndProc from pasting the unfiltered clipboard a
                    // second time.
                    return;
                }
            }

            // デフォルトの処理
            base.WndProc(ref m);
        }
        #endregion

        #region Private method
        /// <summary>
        /// CustomCharStringTextBox の Dispose メソッド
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
        /// CustomCharStringTextBox の InitializeComponent メソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Member variables
        /// <summary>
        /// CustomCharStringTextBox の IContainer オブジェクト
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
