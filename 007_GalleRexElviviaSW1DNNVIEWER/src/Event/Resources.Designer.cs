namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event
{
    /// <summary>
    ///   検索などに使用する、型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder という
    // ツールを使用して自動生成されました
    // (このファイルを編集するには、ResGen を
    // 実行し直すか、または VS プロジェクトをビルドし直します)。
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
        ///   このクラスで使用されているキャッシュされた ResourceManager のインスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GalleRex.Elvivia.SW1DNN_VIEWER.Event.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このクラスのリソース検索に使用するカルチャを取得または設定します。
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
        ///   Filter に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string CONTEXT_MENU_FILTER {
            get {
                return ResourceManager.GetString("CONTEXT_MENU_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Property に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string CONTEXT_MENU_PROPERTY {
            get {
                return ResourceManager.GetString("CONTEXT_MENU_PROPERTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   "Sort" に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string CONTEXT_MENU_SORT {
            get {
                return ResourceManager.GetString("CONTEXT_MENU_SORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &quot; : {1}／{2} Record(s)&quot; に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string DATA_COUNTER_FORMAT {
            get {
                return ResourceManager.GetString("DATA_COUNTER_FORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Filter」は、フィルタ中の為、利用できません。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string MESSAGE_FILTER_IS_BUSY {
            get {
                return ResourceManager.GetString("MESSAGE_FILTER_IS_BUSY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   表示できるデータがありません。
        ///表示するにはF5キーを押してデータを取得してください。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string MESSAGE_NO_EVENT_INFO {
            get {
                return ResourceManager.GetString("MESSAGE_NO_EVENT_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「Sort」は、ソート中の為、利用できません。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string MESSAGE_SORT_IS_BUSY {
            get {
                return ResourceManager.GetString("MESSAGE_SORT_IS_BUSY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to a message refusing a file written by a newer version.
        /// </summary>
        internal static string MessageThisComesFromFuture {
            get {
                return ResourceManager.GetString("MessageThisComesFromFuture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   フィルタ中 です。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string NOW_FILTERING_DATA {
            get {
                return ResourceManager.GetString("NOW_FILTERING_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ソート中 です。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string NOW_SORTING_DATA {
            get {
                return ResourceManager.GetString("NOW_SORTING_DATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Offline に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string OfflineStatus {
            get {
                return ResourceManager.GetString("OfflineStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Online に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string OnlineStatus {
            get {
                return ResourceManager.GetString("OnlineStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ソート実行前を表示中です。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string SORT_EVENT_ON_BEFORE {
            get {
                return ResourceManager.GetString("SORT_EVENT_ON_BEFORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Commentでソートする に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string SORT_MENU_COMMENT {
            get {
                return ResourceManager.GetString("SORT_MENU_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Event Nameでソートする に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string SORT_MENU_EVENTNAME {
            get {
                return ResourceManager.GetString("SORT_MENU_EVENTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Event Numberでソートする に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string SORT_MENU_EVENTNUM {
            get {
                return ResourceManager.GetString("SORT_MENU_EVENTNUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Read Dataでソートする に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string SORT_MENU_LOGDATA {
            get {
                return ResourceManager.GetString("SORT_MENU_LOGDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Log Timeでソートする に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string SORT_MENU_LOGTIME {
            get {
                return ResourceManager.GetString("SORT_MENU_LOGTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Statusでソートする に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string SORT_MENU_STATUS {
            get {
                return ResourceManager.GetString("SORT_MENU_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Commennt に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string VIEWER_EVENT_COL_TITLE_COMMENT {
            get {
                return ResourceManager.GetString("VIEWER_EVENT_COL_TITLE_COMMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Event Name に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string VIEWER_EVENT_COL_TITLE_EVENTNAME {
            get {
                return ResourceManager.GetString("VIEWER_EVENT_COL_TITLE_EVENTNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Event No に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string VIEWER_EVENT_COL_TITLE_EVENTNUMBER {
            get {
                return ResourceManager.GetString("VIEWER_EVENT_COL_TITLE_EVENTNUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Read Data に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string VIEWER_EVENT_COL_TITLE_LOGDATA {
            get {
                return ResourceManager.GetString("VIEWER_EVENT_COL_TITLE_LOGDATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Log Time に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string VIEWER_EVENT_COL_TITLE_LOGTIME {
            get {
                return ResourceManager.GetString("VIEWER_EVENT_COL_TITLE_LOGTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Status に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string VIEWER_EVENT_COL_TITLE_STATUS {
            get {
                return ResourceManager.GetString("VIEWER_EVENT_COL_TITLE_STATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///    に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string VIEWER_EVENT_COL_TITLE_TEMP {
            get {
                return ResourceManager.GetString("VIEWER_EVENT_COL_TITLE_TEMP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   印刷処理はありません。 に似たローカライズされた文字列を検索します。
        /// </summary>
        internal static string WE_DONT_HAVE_PRINTING_PROCESS {
            get {
                return ResourceManager.GetString("WE_DONT_HAVE_PRINTING_PROCESS", resourceCulture);
            }
        }
    }
}
