using System.Collections.Generic;
using System.ComponentModel;

using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Ctrl.Custom
{
    /// <summary>
    /// GX FileConverter Ver.1 の CustomDateNameTextBox クラス
    /// </summary>
    public class CustomDateNameTextBox : CustomCharStringTextBox
    {
        #region Constructor
        /// <summary>
        /// GX FileConverter Ver.1 の CustomDateNameTextBox クラスのコンストラクタ
        /// </summary>
        public CustomDateNameTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// GX FileConverter Ver.1 の CustomDateNameTextBox クラスのコンストラクタ
        /// </summary>
        public CustomDateNameTextBox(IContainer container)
        {
            // Registers this box with the container so the container disposes it along with its
            // other components.
            container.Add(this);

            InitializeComponent();
        }
        #endregion

        #region Public method
        /// <summary>
        /// テキストボックスに入力された文字列が正しいかどうか判定する
        /// </summary>
        /// <param name="charList">入力文字列</param>
        /// <returns>判定結果</returns>
        public override AppResult CheckKey(List<char> charList)
        {
            // 半角文字チェック
            foreach (char @char in charList)
            {
                // Commas are skipped here. A list that is empty or made only of commas is accepted
                // without ever running the base check.
                if (@char != ',')
                {
                    AppResult result = base.CheckKey(charList);
                    if (result.IsError)
                    {
                        return result;
                    }
                }
            }

            // Reached when no base check reported an error, including for an empty list.
            return new AppResult();
        }
        #endregion

        #region Private method
        /// <summary>
        /// CustomDateNameTextBox の Dispose メソッド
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
        /// CustomDateNameTextBox の InitializeComponent メソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region Member variables
        /// <summary>
        /// CustomDateNameTextBox の IContainer オブジェクト
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion
    }
}
