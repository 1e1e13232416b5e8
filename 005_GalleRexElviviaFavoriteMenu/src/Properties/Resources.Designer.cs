namespace GalleRex.Elvivia.FavoriteMenu.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GalleRex.Elvivia.FavoriteMenu.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   「削除」 に類似している文字列を検索します。
        /// </summary>
        internal static string DefaultContextMenuDelete {
            get {
                return ResourceManager.GetString("DefaultContextMenuDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「名前を変更」 に類似している文字列を検索します。
        /// </summary>
        internal static string DefaultContextMenuRename {
            get {
                return ResourceManager.GetString("DefaultContextMenuRename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「並べ替え」 に類似している文字列を検索します。
        /// </summary>
        internal static string DefaultContextMenuSort {
            get {
                return ResourceManager.GetString("DefaultContextMenuSort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「即席のお気に入りに登録(&amp;S)」 に類似している文字列を検索します。
        /// </summary>
        internal static string MenuItemAddFavorite {
            get {
                return ResourceManager.GetString("MenuItemAddFavorite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「エクスポート(&amp;E)」 に類似している文字列を検索します。
        /// </summary>
        internal static string MenuItemExport {
            get {
                return ResourceManager.GetString("MenuItemExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「インポート(&amp;I)」 に類似している文字列を検索します。
        /// </summary>
        internal static string MenuItemImport {
            get {
                return ResourceManager.GetString("MenuItemImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「(データ無し)」 に類似している文字列を検索します。
        /// </summary>
        internal static string MenuItemNoDataString {
            get {
                return ResourceManager.GetString("MenuItemNoDataString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「選択した項目をお気に入りに登録(&amp;S)」 に類似している文字列を検索します。
        /// </summary>
        internal static string MenuItemToFavoriteFolder {
            get {
                return ResourceManager.GetString("MenuItemToFavoriteFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「フォルダ&apos;{0}&apos;は使用できません。別の名前を指定してください。」 に類似している文字列を検索します。
        /// </summary>
        internal static string MessageInvalidFolderName {
            get {
                return ResourceManager.GetString("MessageInvalidFolderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「これ以上下の階層にはお気に入りの階層を保存できません」 に類似している文字列を検索します。
        /// </summary>
        internal static string MessageMoveErrFolderDepth {
            get {
                return ResourceManager.GetString("MessageMoveErrFolderDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「移動先のフォルダが移動前のフォルダと同じです。別のフォルダを指定してください。」 に類似している文字列を検索します。
        /// </summary>
        internal static string MessageMoveErrSameFolder {
            get {
                return ResourceManager.GetString("MessageMoveErrSameFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「移動先に同名のフォルダ／ファイルが存在します。別の名前を指定するか、移動先のフォルダ／ファイルを変更して下さい。」 に類似している文字列を検索します。
        /// </summary>
        internal static string MessageMoveErrSameName {
            get {
                return ResourceManager.GetString("MessageMoveErrSameName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「パスが長すぎるため移動できません」 に類似している文字列を検索します。
        /// </summary>
        internal static string MessageMovingPathIsTooLong {
            get {
                return ResourceManager.GetString("MessageMovingPathIsTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「指定されたパスが見つからないため、移動できません。」 に類似している文字列を検索します。
        /// </summary>
        internal static string MessageNotFoundFolder {
            get {
                return ResourceManager.GetString("MessageNotFoundFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「移動を完了すると、移動前のフォルダと中のリンクはすべて削除されます。よろしいですか？」 に類似している文字列を検索します。
        /// </summary>
        internal static string MessageReadyRemove {
            get {
                return ResourceManager.GetString("MessageReadyRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「XMLフォーマットが不正です。」 に類似している文字列を検索します。
        /// </summary>
        internal static string MessageXMLFormatError {
            get {
                return ResourceManager.GetString("MessageXMLFormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file '{0}' was not found.
        /// </summary>
        internal static string NotFoundFile {
            get {
                return ResourceManager.GetString("NotFoundFile", resourceCulture);
            }
        }
    }
}
