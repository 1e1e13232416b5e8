/*
 * Error codes returned by the client library; DZCLILIB_SUCCESS and DNaviZERO_NORMAL_END share the
 * value 0.
 */
namespace GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib
{
    /// <summary>
    /// DZクライアントライブラリ(ESAdapter経由)のエラーコード
    /// </summary>
    public class CDZClientlibErr
    {
        public const uint DZCLILIB_SUCCESS = 0;
        public const uint DNaviZERO_NORMAL_END = 0;
        public const uint DNaviZERO_NO_SUPPORT_CPU = 0x80A00102;
        public const uint DNaviZERO_USERCANCEL = 0x80A0010A;
    }
}
