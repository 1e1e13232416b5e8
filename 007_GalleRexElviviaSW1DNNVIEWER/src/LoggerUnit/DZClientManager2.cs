/*
 * Hands out a single lazily created client manager for RCPU and FX5CPU, guarded by the inherited
 * IsUsable check.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// RCPU/FX5CPUと通信するDZ_Ver2のクライアント管理クラス
    /// </summary>
    public class DZClientManager2 : AbstractDZClientManager2
    {
        private static DZClientManager2 clientManager;

        /// <summary>
        /// インスタンスを返す。通信ライブラリが使えないときはnull。
        /// </summary>
        public static DZClientManager2 getInstance()
        {
            // While the check fails the field stays null, so each call returns null and runs the
            // check again.
            if (clientManager == null && IsUsable())
            {
                clientManager = new DZClientManager2();
            }
            return clientManager;
        }

        private DZClientManager2()
        {
        }
    }
}
