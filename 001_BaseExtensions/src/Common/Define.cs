namespace BaseExtensions.Common
{
    /// <summary>
    /// 定数を定義するクラスです。
    /// </summary>
    public class Define
    {
        /// <summary>
        /// ビューワーのタイトルです。
        /// </summary>
        public static string VIEWER_TITLE = RegistryAccessor.GetAppProductName();
    }
}
