using System;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.ImportExport
{
    /// <summary>
    /// [原子] インポート・エクスポート機能のインターフェース
    /// </summary>
    public interface IImporterExporter
    {
        /// <summary>
        /// 移動可能か否かが変化した
        /// </summary>
        event EventHandler NextMovalbeChanged;

        /// <summary>
        /// タイトル文言
        /// </summary>
        string Title { get; }

        /// <summary>
        /// 説明文
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Wizardページ数
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// 先に進むことが出来るか
        /// </summary>
        bool NextMovable { get; }

        /// <summary>
        /// Wizardヘッダーのエリアコントロールを取得する
        /// </summary>
        /// <param name="pageIndex">対象ページインデックス</param>
        /// <returns>対象コントロール</returns>
        Control GetHeaderPage(int pageIndex);

        /// <summary>
        /// Wizardボディーのエリアコントロールを取得する
        /// </summary>
        /// <param name="pageIndex">対象ページインデックス</param>
        /// <returns>対象コントロール</returns>
        Control GetBodyPage(int pageIndex);

        /// <summary>
        /// 前に戻るボタン押下時処理
        /// </summary>
        /// <param name="sender">操作元のクラスインスタンス</param>
        /// <param name="pageIndex">現在のページインデックス</param>
        void MoveBack(object sender, int pageIndex);

        /// <summary>
        /// 次に進むボタン押下時処理
        /// </summary>
        /// <param name="sender">操作元のクラスインスタンス</param>
        /// <param name="pageIndex">現在のページインデックス</param>
        void MoveNext(object sender, int pageIndex);

        /// <summary>
        /// インポート・エクスポート機能実行
        /// </summary>
        /// <param name="sender">操作元のクラスインスタンス</param>
        void DoImportExport(object sender);
    }
}
