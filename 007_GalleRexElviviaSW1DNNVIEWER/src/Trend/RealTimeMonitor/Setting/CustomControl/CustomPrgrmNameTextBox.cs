/*
 * Program-name text box whose allowed characters, length unit and letter casing each switch by CPU
 * type through a separate setter, and the caller has to invoke each one. CheckText then applies
 * the pattern and MaxLength.
 */
using System.Text;
using System.Text.RegularExpressions;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.CustomControl
{
    /// <summary>
    /// プログラム名入力テキストボックス（CPU別の文字種・文字コード・大文字変換）。
    /// </summary>
    public class CustomPrgrmNameTextBox : CustomTextBox
    {
        /// <summary>
        /// The defaults follow LCPU rules: one or more letters, digits, underscores or hyphens.
        /// </summary>
        private string wordPattern = @"^[0-9A-Za-z_\-]+$";
        private Encoding encoding = Encoding.ASCII;

        /// <summary>使える文字種を設定します（RCPU / FX5CPU はファイル名に使える文字全般）。</summary>
        public void SetCheckWordType(LOGGING_OBJECT cpuType)
        {
            // The RCPU/FX5CPU pattern bans \ / : * ? " < > | anywhere and also bans a leading dot
            // or space, so "main.prg" passes but ".main" fails.
            this.wordPattern = (cpuType == LOGGING_OBJECT.RCPU || cpuType == LOGGING_OBJECT.FX5CPU)
                ? "^[^\\\\/:*?\"<>|. ][^\\\\/:*?\"<>|]*$" : @"^[0-9A-Za-z_\-]+$";
        }

        /// <summary>長さを数える文字コードを設定します（RCPU / FX5CPU はUTF-16）。</summary>
        public void SetCheckCodePage(LOGGING_OBJECT cpuType)
        {
            this.encoding = (cpuType == LOGGING_OBJECT.RCPU || cpuType == LOGGING_OBJECT.FX5CPU) ? Encoding.Unicode : Encoding.ASCII;
        }

        /// <summary>入力を大文字にするかどうかを設定します（LCPU / QCPU）。</summary>
        public void SetUseableToUpper(LOGGING_OBJECT cpuType)
        {
            this.CharacterCasing = (cpuType == LOGGING_OBJECT.LCPU || cpuType == LOGGING_OBJECT.QCPU)
                ? System.Windows.Forms.CharacterCasing.Upper : System.Windows.Forms.CharacterCasing.Normal;
        }

        protected override CommonChecker.ErrCheckNum CheckText(string text)
        {
            // UTF-16 counts code units through Length, and ASCII counts bytes, so "AB_1" is 4
            // either way.
            int length = this.encoding == Encoding.Unicode ? text.Length : this.encoding.GetByteCount(text);
            if (!Regex.IsMatch(text, this.wordPattern) || length > this.MaxLength)
            {
                return CommonChecker.ErrCheckNum.FormatErr;
            }
            return CommonChecker.ErrCheckNum.NoErr;
        }
    }
}
