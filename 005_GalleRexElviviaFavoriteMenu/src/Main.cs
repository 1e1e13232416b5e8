using System.Windows.Forms;
using GalleRex.Elvivia.FavoriteMenu.Compressers;
using GalleRex.Elvivia.FavoriteMenu.Properties;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// メニュー項目が追加される直前に発生するイベントのハンドラを表します。
    /// </summary>
    public delegate void AddingFavoriteMenuItemEventHander(object sender, AddingFavoriteMenuItemEventArgs e);
    /// <summary>
    /// 登録済み項目がクリックされたときに発生するイベントのハンドラを表します。
    /// </summary>
    public delegate void ClickFavoriteItemEventHandler(object sender, ClickFavoriteItemEventArgs e);
    /// <summary>
    /// 新規からメニュー項目を作成する直前に発生するイベントのハンドラを表します。
    /// </summary>
    public delegate void CreateNewFavoriteItemEventHandler(object sender, CreateNewFavoriteItemEventArgs e);
    /// <summary>
    /// 階層作成数が最大数を超えるときに発生するハンドラを表します。
    /// </summary>
    public delegate void OverCreateSizeDepthEventHander(object sender, CreateOverLimitEventArgs e);
    /// <summary>
    /// フォルダのお気に入り項目数が上限数を超えるときに発生するハンドラを表します。
    /// </summary>
    public delegate void OverCreateSizeAtFolderEventHander(object sender, CreateOverLimitEventArgs e);
    /// <summary>
    /// 総お気に入り項目数が上限数を超えるときに発生するハンドラを表します。
    /// </summary>
    public delegate void OverCreateSizeTotalEventHander(object sender, CreateOverLimitEventArgs e);
    /// <summary>
    /// フォルダ配下ファイルサイズ合計値が上限値を超えるときに発生するハンドラを表します。
    /// </summary>
    public delegate void OverCreateSizeFolderEventHander(object sender, CreateOverLimitEventArgs e);
    /// <summary>
    /// インポートが完了したときを表します。
    /// </summary>
    public delegate void ImportedEventHandler(object sender, FavoriteImportedEventArgs e);
    /// <summary>
    /// インポート直前に発生するイベントハンドラを表します。
    /// </summary>
    public delegate void ImportingEventHandler(object sender, FavoriteImportingEventArgs e);
    /// <summary>
    /// エクスポートが完了したときに発生するイベントハンドラを表します。
    /// </summary>
    public delegate void ExportedEventHandler(object sender, FavoriteExportedEventArgs e);
    /// <summary>
    /// エクスポート直前に発生するイベントハンドラを表します。
    /// </summary>
    public delegate void ExportingEventHandler(object sender, FavoriteExportingEventArgs e);
    /// <summary>
    /// 新規からメニュー項目を作成する前段階で発生するイベントのハンドラを表します。
    /// </summary>
    public delegate void PrevCreateNewFavoriteItemEventHandler(object sender, CreateNewFavoriteItemEventArgs e);
}
