/*
 * Keeps one process-wide client manager for LCPU and QCPU, created lazily by getInstance. The
 * constructor resets the inherited map so that it holds exactly the LCPU and QCPU keys, each with
 * no client yet. The finalizer hands cleanup to Dispose(false).
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /*
     * LCPU/QCPUと通信するDZクライアント管理部のインスタンスを管理するクラス
     * (プロジェクトはレジストリの接続先で作成する)
     */
    public class DZClientManager : AbstractDZClientManager
    {
        private static DZClientManager clientManager;

        /*
         * インスタンスを取得
         */
        public static DZClientManager getInstance()
        {
            if (clientManager == null)
            {
                clientManager = new DZClientManager();
            }
            return clientManager;
        }

        /*
         * プライベートコンストラクタ
         */
        private DZClientManager()
        {
            this.map.Clear();
            this.map[Common.Define.LOGGING_OBJECT.LCPU] = null;
            this.map[Common.Define.LOGGING_OBJECT.QCPU] = null;
        }

        /*
         * デストラクタ
         */
        ~DZClientManager()
        {
            this.Dispose(false);
        }
    }
}
