/*
 * Keeps one lazily created DZ client manager that is used to obtain connection strings. Its map is
 * seeded with null entries for the LCPU and QCPU keys. Creating and closing a project are
 * overridden to call the base class variants that neither load from nor save to the registry.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /*
     * 接続文字列を取得するため、DZクライアント管理部のインスタンスを管理するクラス
     */
    public class DZConnectionStringManager : AbstractDZClientManager
    {
        private static DZConnectionStringManager clientConnectionStringManager;

        /*
         * インスタンスを取得
         */
        public static DZConnectionStringManager getInstance()
        {
            // The first call creates the instance, and every later call returns that same object.
            if (clientConnectionStringManager == null)
            {
                clientConnectionStringManager = new DZConnectionStringManager();
            }
            return clientConnectionStringManager;
        }

        /*
         * プライベートコンストラクタ
         */
        private DZConnectionStringManager()
        {
            // Clears any entries the base class may already hold, so only the two CPU keys remain.
            this.map.Clear();
            this.map[Common.Define.LOGGING_OBJECT.LCPU] = null;
            this.map[Common.Define.LOGGING_OBJECT.QCPU] = null;
        }

        /*
         * デストラクタ
         */
        ~DZConnectionStringManager()
        {
            // Passes false, following the standard dispose pattern for a call made from the
            // finalizer.
            this.Dispose(false);
        }

        /*
         * オーバーライド
         * プロジェクトの作成を行う。
         * CreateProjectWithoutLoadingRegistryメソッドを呼び、プロジェクト情報取得を行う(レジストリからは読み込まない
         */
        public override uint CreateProject(PLC_TYPE ePlcType, MEMORY_CARD_TYPE eMemoryCard)
        {
            return this.CreateProjectWithoutLoadingRegistry(ePlcType, eMemoryCard);
        }

        /*
         * オーバーライド
         * プロジェクトのクローズを行う。
         * CloseProjectWithoutSavingRegistryメソッドを呼ぶ(レジストリには保存しない
         */
        public override uint CloseProject()
        {
            return this.CloseProjectWithoutSavingRegistry();
        }
    }
}
