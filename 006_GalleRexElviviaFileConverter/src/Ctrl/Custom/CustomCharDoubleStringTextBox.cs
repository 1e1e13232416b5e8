/*
 * A text box that counts its length in bytes of a chosen code page, UTF-16 by default, and rejects
 * control characters, double quotes, commas and semicolons on top of the base CustomTextBox
 * checks.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
    /// <summary>
    /// 全角文字も入力できるテキストボックス。長さは Codepage のバイト数で数えます。
    /// </summary>
    public class CustomCharDoubleStringTextBox : CustomTextBox
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomCharDoubleStringTextBox()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomCharDoubleStringTextBox(IContainer container)
        {
            // Adding itself to the designer container means it is disposed along with that
            // container.
            container.Add(this);
        }

        /// <summary>
        /// 長さを数えるコードページ
        /// </summary>
        [DefaultValue(1200)]
        public int Codepage { get; set; } = Encoding.Unicode.CodePage;

        /// <summary>
        /// 制御文字、ダブル・クォーテーション、カンマ、セミコロンは入力できません。
        /// </summary>
        public override AppResult CheckKey(List<char> charList)
        {
            // The base check runs first, and its error is returned unchanged.
            AppResult result = base.CheckKey(charList);
            if (result.IsError)
            {
                return result;
            }
            foreach (char c in charList)
            {
                // charList is one text element. Any char below a space, which includes tab, CR and
                // LF, rejects the whole element.
                if (c < ' ' || c == AppConst.KeyCharDoubleQuotation || c == AppConst.KeyCharComma || c == AppConst.KeyCharSemicolon)
                {
                    return new AppResult(new AppError());
                }
            }
            return new AppResult();
        }

        /// <summary>
        /// Codepage でのバイト数を返します。
        /// </summary>
        public override int GetTextLength(string text)
        {
            // With the default 1200, each BMP char counts 2 bytes, so "ab" is 4. With 932, ASCII
            // counts 1 byte and a full-width char counts 2.
            return GetTextLength(text, Codepage);
        }
    }
}
