namespace GalleRex.Elvivia.SW1DNN_VIEWER.Favorite {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GalleRex.Elvivia.SW1DNN_VIEWER.Favorite.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての資源検索に対し
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   削除 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ContextMenuDelete {
            get {
                return ResourceManager.GetString("ContextMenuDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前の変更 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ContextMenuRename {
            get {
                return ResourceManager.GetString("ContextMenuRename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   並べ替え に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ContextMenuSort {
            get {
                return ResourceManager.GetString("ContextMenuSort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ツールボックス に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string FavoriteWorkSpace {
            get {
                return ResourceManager.GetString("FavoriteWorkSpace", resourceCulture);
            }
        }

        
        /// <summary>
        ///   同じ名前のファイルが存在します。上書きを行いますか？
        ///&lt;ファイル名&gt;
        /// に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageAcceptOverWrite {
            get {
                return ResourceManager.GetString("MessageAcceptOverWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このフォルダ内に同じ名前のファイルが存在します。
        ///別の名前を指定してください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageExistSameFileName {
            get {
                return ResourceManager.GetString("MessageExistSameFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   同じ名前のファイルが存在します。別の名前を指定してください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageExistSameFileNameB {
            get {
                return ResourceManager.GetString("MessageExistSameFileNameB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このフォルダ内に同じ名前のフォルダが存在します。
        ///別の名前を指定してください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageExistSameFolderName {
            get {
                return ResourceManager.GetString("MessageExistSameFolderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   同じ名前のフォルダが存在します。別の名前を指定してください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageExistSameFolderNameB {
            get {
                return ResourceManager.GetString("MessageExistSameFolderNameB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前にアルファベット以外の文字を含めることはできません。
        ///別の名前を指定してください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageInvalidFolderName {
            get {
                return ResourceManager.GetString("MessageInvalidFolderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メニューの登録数が上限を超えました。
        ///メニューを保存する場合は不要なメニューを削除して下さい。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageMenuIsTooLong {
            get {
                return ResourceManager.GetString("MessageMenuIsTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   メニューの登録数が上限を超えました。
        ///ファイル超過 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageMenuIsTooLongB {
            get {
                return ResourceManager.GetString("MessageMenuIsTooLongB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前の上限を超えました。短い名前にして下さい。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageNameIsTooLong {
            get {
                return ResourceManager.GetString("MessageNameIsTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フォルダ階層の上限を超えました。
        ///フォルダ階層を少なくしてください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageOverRegisterFolderDepth {
            get {
                return ResourceManager.GetString("MessageOverRegisterFolderDepth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フォルダ内容の上限を超えました。不要なものは削除して下さい。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageOverRegisterFolderSize {
            get {
                return ResourceManager.GetString("MessageOverRegisterFolderSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フォルダ容量の上限を超えました。
        ///容量を少なくして下さい。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageOverRegisterSize {
            get {
                return ResourceManager.GetString("MessageOverRegisterSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   “{0}”を削除の準備をしています。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageReadyRemove {
            get {
                return ResourceManager.GetString("MessageReadyRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フォルダはシステムで使用するため、フォルダ名に「work」を使用することが出来ません。
        ///別のフォルダ名を指定してください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageReservedFolderByApplication {
            get {
                return ResourceManager.GetString("MessageReservedFolderByApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前はシステムで使用するため、「work」を使用することが出来ません。
        ///別の名前を指定してください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageReservedNameByApplication {
            get {
                return ResourceManager.GetString("MessageReservedNameByApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フォルダのため「 . 」を含めることはできません。
        ///別のフォルダ名を指定してください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageReservedNameInFolder {
            get {
                return ResourceManager.GetString("MessageReservedNameInFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   名前のため「 . 」を含めることはできません。
        ///別の名前を指定してください。 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string MessageReservedNameInName {
            get {
                return ResourceManager.GetString("MessageReservedNameInName", resourceCulture);
            }
        }
    }
}
