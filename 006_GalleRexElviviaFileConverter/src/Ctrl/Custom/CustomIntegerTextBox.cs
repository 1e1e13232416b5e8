/*
 * A text box that holds one integer, in decimal or hexadecimal per NumberType, within Min and Max.
 * CheckKey filters typed characters, CheckValue checks the whole text, Normalize rewrites parsable
 * text, and Value converts between text and int through AppUtil. Changing NumberType, Min or Max
 * recomputes MaxLength from the formatted bounds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using GalleRex.Elvivia.FileConverter.App;
using GalleRex.Elvivia.FileConverter.Msg;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
    /// <summary>
    /// 独自コントロール(TextBoxで数値のみ受取)
    /// </summary>
    public class CustomIntegerTextBox : CustomTextBox
    {
        private System.ComponentModel.IContainer components;

        #region 破棄

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region デザイナ

        /// <summary>
        /// デザイン サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomIntegerTextBox));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion

        #region 変数

        /// <summary>
        /// 数値型 変数
        /// </summary>
        private NumberType _numberType = NumberType.Dec;

        /// <summary>
        /// 最小値 変数
        /// </summary>
        private int _min = int.MinValue;

        /// <summary>
        /// 最大値 変数
        /// </summary>
        private int _max = int.MaxValue;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public CustomIntegerTextBox()
        {
            InitializeComponent();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 値(数値)プロパティ
        /// </summary>
        public int Value
        {
            // Empty or unparsable text reads as 0, so 0 here does not tell a real zero from bad
            // text.
            get
            {
                int value;

                AppResult result = AppUtil.GetNumberValue(StringValue, _numberType, out value);
                if (result.IsError)
                {
                    return 0;
                }

                return value;
            }
            set
            {
                // The text becomes AppUtil.GetNumberText for the current NumberType, with no check
                // against Min or Max.
                StringValue = AppUtil.GetNumberText(value, _numberType);
            }
        }

        /// <summary>
        /// 数値型タイププロパティ
        /// </summary>
        public NumberType NumberType
        {
            get
            {
                return _numberType;
            }
            set
            {
                // Only the type changes; the existing text is not reformatted, so Value afterwards
                // parses the old text under the new type.
                _numberType = value;

                // MaxLength comes from the current Min and Max as rendered in the new type.
                MaxLength = GetLength(_min, _max);
            }
        }

        /// <summary>
        /// 最小値プロパティ
        /// </summary>
        public int Min
        {
            get
            {
                return _min;
            }
            set
            {
                // The field is stored before the clamp so the comparison uses the new bound; since
                // unparsable text reads as 0, empty text with Min set to 5 is rewritten to the
                // text for 5.
                _min = value;
                if (Value < _min)
                {
                    Value = _min;
                }

                MaxLength = GetLength(_min, _max);
            }
        }

        /// <summary>
        /// 最大値プロパティ
        /// </summary>
        public int Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
                // Same clamp as Min: e.g. Value 200 with Max set to 100 rewrites the text to 100.
                if (Value > _max)
                {
                    Value = _max;
                }

                MaxLength = GetLength(_min, _max);
            }
        }

        #endregion

        #region 入力チェック

        /// <summary>
        /// 入力キーをチェックします。
        /// </summary>
        /// <param name="charList">チェック対象のキー入力文字のリスト</param>
        public override AppResult CheckKey(List<char> charList)
        {
            // The base checks run first, and their error is returned unchanged.
            AppResult result = base.CheckKey(charList);
            if (result.IsError)
            {
                return result;
            }

            string pattern;

            // Every character must match: hex allows 0-9, a-f and A-F with no sign; decimal allows
            // only digits when Min is 0 or more, and digits plus '-' otherwise. Where the minus
            // sits is not checked here, and an empty list passes.
            foreach (char charValue in charList)
            {
                //数値かチェック
                if (_numberType == NumberType.Hex)
                {
                    pattern = @"[0-9a-fA-F]";
                }
                else if (_min >= 0)
                {
                    pattern = "[0-9]";
                }
                else
                {
                    pattern = @"[0-9\-]";
                }

                // Each input is a single character, so the unanchored match tests exactly that
                // character.
                Match match = Regex.Match(charValue.ToString(), pattern);
                if (!match.Success)
                {
                    // One rejected character fails the whole list with a plain AppError.
                    return new AppResult(new AppError());
                }
            }

            return new AppResult();
        }

        /// <summary>
        ///　テキストボックスにフォーカスが当たって抜けるときに、入力値をチェックする
        /// </summary>
        /// <param name="text">チェック対象</param>
        /// <returns>入力値に問題があればエラー、入力値が正しければエラー無し</returns>
        public override AppResult CheckValue(string text)
        {
            AppResult result = base.CheckValue(text);
            if (result.IsError)
            {
                return result;
            }

            // Bounds are formatted once in the current type so every error below reports the same
            // range.
            string minText = AppUtil.GetNumberText(_min, _numberType);
            string maxText = AppUtil.GetNumberText(_max, _numberType);

            // Empty text, unparsable text and out-of-range numbers all give the same
            // NumberCheckError; e.g. with Min 1 and Max 100, "150" parses to 150 > 100 and fails.
            if (string.IsNullOrEmpty(text))
            {
                return new AppResult(new NumberCheckError(minText, maxText));
            }

            //数値チェック
            int number;
            result = AppUtil.GetNumberValue(text, _numberType, out number);
            if (result.IsError)
            {
                return new AppResult(new NumberCheckError(minText, maxText));
            }

            //範囲チェック
            if ((number < _min) || (number > _max))
            {
                return new AppResult(new NumberCheckError(minText, maxText));
            }

            return new AppResult();
        }

        /// <summary>
        /// 入力整形処理
        /// </summary>
        /// <param name="text">値</param>
        /// <returns>数値の文字列</returns>
        public override string Normalize(string text)
        {
            //数値文字列取得
            int number;
            AppResult result = AppUtil.GetNumberValue(text, _numberType, out number);
            if (result.IsError)
            {
                // Text that does not parse is returned unchanged; only parsable text is rewritten
                // into GetNumberText form.
                return text;
            }

            return AppUtil.GetNumberText(number, _numberType);
        }

        /// <summary>
        /// 入力文字最大長さを設定する
        /// </summary>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        private int GetLength(int min, int max)
        {
            // Reads the field _numberType rather than a parameter, so the type must already be
            // set. The result is the longer formatted bound, e.g. decimal Min -100 and Max 50 give
            // max(4, 2) = 4, and the defaults give 11 for "-2147483648".
            if (_numberType == NumberType.Hex)
            {
                return (Math.Max(AppUtil.GetNumberText(min, NumberType.Hex).Length, AppUtil.GetNumberText(max, NumberType.Hex).Length));
            }
            else
            {
                return Math.Max(min.ToString(CultureInfo.InvariantCulture).Length, max.ToString(CultureInfo.InvariantCulture).Length);
            }
        }
        #endregion
    }
}
