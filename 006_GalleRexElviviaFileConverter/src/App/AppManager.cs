namespace GalleRex.Elvivia.FileConverter.App
{
    /// <summary>
    /// アプリケーションマネージャクラス
    /// </summary>
    public class AppManager
    {
        #region 静的変数

        /// <summary>
        /// インスタンス
        /// </summary>
        public static AppManager Instance
        {
            // One instance is created when the class loads and is shared for the life of the
            // application; the private constructor prevents any other instance.
            get { return _instance; }
        }

        /// <summary>
        /// インスタンス 変数
        /// </summary>
        private static AppManager _instance = new AppManager();

        #endregion

        #region 変数

        /// <summary>
        /// 各種情報格納クラス 変数
        /// </summary>
        private Info.ConvertFormat _convertFormat = new Info.ConvertFormat();

        #endregion

        #region 生成・破棄

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        private AppManager()
        {
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 各種情報格納クラスプロパティ
        /// </summary>
        public Info.ConvertFormat ConvertFormat
        {
            get
            {
                // The same ConvertFormat object is always returned, so changes made through it are
                // seen by every caller.
                return _convertFormat;
            }
        }

        #endregion
    }
}
