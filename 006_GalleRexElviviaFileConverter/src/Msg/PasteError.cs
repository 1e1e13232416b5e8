namespace GalleRex.Elvivia.FileConverter.Msg
{
    /// <summary>
    /// 貼り付けエラークラス
    /// </summary>
    public abstract class PasteError : App.AppError
    {
        /// <summary>
        /// 行
        /// </summary>
        private int _row = -1;

        /// <summary>
        /// 列
        /// </summary>
        private int _col = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        protected PasteError(int row, int col)
        {
            // Row and col are stored exactly as given. The -1 defaults apply only until this runs,
            // so every derived paste error carries the cell position its caller passed.
            _row = row;
            _col = col;
        }

        /// <summary>行</summary>
        public int Row { get { return _row; } }

        /// <summary>列</summary>
        public int Col { get { return _col; } }
    }
}
