/*
 * Presents a folder tree on disk as a WinForms dropdown menu of favorites, where folders become
 * submenus and the entries FolderSortManager lists for each folder become items. On every dropdown
 * opening, ToolStripFavoriteMenuItem_DropDownOpening rebuilds the menu from scratch: optional
 * command items and a separator come first, then RestructFavoriteFolder recursively adds the
 * entries, then a placeholder if nothing was added. A menu item's disk path is never stored;
 * GetClickedFileName rebuilds it by walking the OwnerItem chain up to RootFolder and appending
 * each item's Name. Dragging items is coordinated through the shared NowSrc, NowTarget and
 * IsInsertUpper state: MouseDown, DragEnter and DragOver write it, Paint reads it to draw the
 * insertion guide, and DragDrop reads it to move files and menu items. Clicking, adding and
 * exporting do no work on the file itself; they raise events for the host to handle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using GalleRex.Elvivia.FavoriteMenu.Compressers;
using GalleRex.Elvivia.FavoriteMenu.Properties;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.FavoriteMenu
{
	#region BaseMenuStrip
	/// <summary>
	/// お気に入りプラグイン Menu Strip
	/// </summary>
    public class ToolStripFavoriteMenuItem : System.Windows.Forms.ToolStripMenuItem
    {

        #region ToolStripMenuItemEx
        /// <summary>
        /// The item type used for every favorite that GetDefaultMenuItem builds. It carries a
        /// folder flag fixed at construction, a forced-highlight flag that OperationContextMenu
        /// uses while the context menu is shown, a forced-open flag that DropDown_Closing checks,
        /// and a ProcessKey event through which the owning menu item decides which keys this item
        /// treats as input.
        /// </summary>
        public class ToolStripMenuItemEx : System.Windows.Forms.ToolStripMenuItem
        {
            /// <summary>
            /// When true, the Selected getter reports true whatever the mouse or keyboard state, so
            /// the item stays highlighted.
            /// </summary>
            private bool _CompelingSelect = false;
            /// <summary>
            /// DropDown_Closing cancels the closing of the dropdown that holds this item whenever
            /// this flag is true.
            /// </summary>
            private bool _CompelingOpen = false;
            /// <summary>
            /// Set only by the two constructors that take isFolder. The parameterless and text-only
            /// constructors leave it false, and IsFolder(ToolStripMenuItem) reads it.
            /// </summary>
            private bool _IsFolder = false;

            /// <summary>
            /// メニュー変更のポイントイベント
            /// </summary>
            public event MenuItemsKeyEventHandler ProcessKey;

            /// <summary>
            /// 状態を無視して強制マークを表示するかどうかを取得するか設定します。
            /// </summary>
            public bool CompelingSelect
            {
                set
                {
                    this._CompelingSelect = value;
                    // Repaints at once, because the highlight drawn for the item comes from the
                    // Selected getter, which depends on this flag.
                    Invalidate();
                }
                get
                {
                    return this._CompelingSelect;
                }
            }

            /// <summary>
            /// 状態を無視して強制で開くかどうかを取得するか設定します。
            /// </summary>
            public bool CompelingOpen
            {
                set
                {
                    this._CompelingOpen = value;
                }
                get
                {
                    return this._CompelingOpen;
                }
            }

            /// <summary>
            /// フォルダかどうかを取得します。
            /// </summary>
            public bool IsFolder
            {
                get
                {
                    return this._IsFolder;
                }
            }

            public ToolStripMenuItemEx() : base() { }
            public ToolStripMenuItemEx(string text) : base(text) { }

            /// <summary>
            /// Used by GetDefaultMenuItem for file entries; folder entries use the overload that
            /// also takes the folder image.
            /// </summary>
            public ToolStripMenuItemEx(string text,bool isFolder) : base(text)
            {
                this._IsFolder = isFolder;
            }
            public ToolStripMenuItemEx(string text, Image image) : base(text, image) { }
            public ToolStripMenuItemEx(string text, Image image,bool isFolder) : base(text,image)
            {
                this._IsFolder = isFolder;
            }

            /// <summary>
            /// マーク状態を取得するか設定します。
            /// </summary>
            public override bool Selected
            {
                get
                {
                    // The forced flag takes priority, so the item looks selected even when the
                    // pointer is over another item.
                    if (this.CompelingSelect == true)
                    {
                        return true;
                    }
                    return base.Selected;
                }
            }

            /// <summary>
            /// キー入力イベントのオーバライドメソッド
            /// </summary>
            /// <param name="charCode"></param>
            /// <returns></returns>
            protected override bool IsInputChar(System.Char charCode)
            {
                return base.IsInputChar(charCode);
            }

            /// <summary>
            /// キー入力イベントのオーバライドメソッド
            /// </summary>
            /// <param name="keyData"></param>
            /// <returns></returns>
            protected override bool IsInputKey(Keys keyData)
            {
                // Lets the ProcessKey handler decide whether a key is an input key for this item.
                // Inside the if-branch, SuppressKeyPress is reset to false before the handler
                // runs, so a handler that leaves it false makes the method return true. With no
                // handler attached, SuppressKeyPress stays true and the decision falls to the base
                // class. For example, menuItem_ProcessKey leaves it false for Apps or Shift+F10
                // and sets it true for every other key.
                KeyEventArgs eMenuItemsKeyEventArgs = new KeyEventArgs(keyData);
                eMenuItemsKeyEventArgs.SuppressKeyPress = true;
                if(ProcessKey != null)
                {
                    // The handler must start from false so that only a handler that actively sets
                    // true hands the key back to the base behaviour.
                    eMenuItemsKeyEventArgs.SuppressKeyPress = false;
                    ProcessKey(this,eMenuItemsKeyEventArgs);
                }
                else
                {
                    eMenuItemsKeyEventArgs.SuppressKeyPress = true;
                }

                if(eMenuItemsKeyEventArgs.SuppressKeyPress == false)
                {
                    return true;
                }
                return base.IsInputKey(keyData);
            }
        }
        #endregion

        #region FolderToolType
        /// <summary>
        /// Chosen through the ToopType property. menuItem_MouseDown checks it and starts no drag
        /// for Recent. Favorite and Workspace are not distinguished anywhere in this class, so both
        /// allow dragging.
        /// </summary>
        public enum FavoriteToolType
        {
            /// <summary>
            /// お気に入りツールタイプ
            /// </summary>
            Favorite,

            /// <summary>
            /// 最近使ったツールタイプ
            /// </summary>
            Recent,

            /// <summary>
            /// Workspace tool type: favorites that can be moved, like Favorite.
            /// </summary>
            Workspace
        }
        #endregion

        #region FolderSortPattern
        /// <summary>
        /// Sort acts only on ByName; any other value would fall through its if and do nothing.
        /// </summary>
        public enum SortPattern
        {
            ByName,
        }
        #endregion

        #region DragDelegate
        /// <summary>
        /// Signature of ToolStripMenuItemEx.ProcessKey; a handler signals its decision by changing
        /// e.SuppressKeyPress.
        /// </summary>
        public delegate void MenuItemsKeyEventHandler(object sender, KeyEventArgs e);
        #endregion

        #region フィールド
        /// <summary>
        /// 表示かどうかを取得または設定します。
        /// </summary>
        private bool _ShowAdd = true;

        /// <summary>
        /// 有効かどうかを取得または設定します。
        /// </summary>
        private bool _EnableAdd = true;

        /// <summary>
        /// 表示かどうかを取得または設定します。
        /// </summary>
        private bool _ShowExport = true;

        /// <summary>
        /// 有効かどうかを取得または設定します。
        /// </summary>
        private bool _EnableExport = true;

        /// <summary>
        /// 表示かどうかを取得または設定します。
        /// </summary>
        private bool _ShowFolderLocation = true;

        /// <summary>
        /// 有効かどうかを取得または設定します。
        /// </summary>
        private bool _EnableFolderLocation = true;

        /// <summary>
        /// お気に入りルート
        /// </summary>
        private string _RootFolder = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);

        /// <summary>
        /// お気に入りファイルの拡張子
        /// </summary>
        private string _FileExtension = Definition.DefaultExtention;

        /// <summary>
        /// アプリケーション名
        /// </summary>
        private string _ApplicationTitle = String.Empty;

        /// <summary>
        /// 作成できる最大階層数
        /// </summary>
        private int _MaxDepth = 255;

        /// <summary>
        /// 全登録可能件数
        /// </summary>
        private int _MaxRegister = 65535;

        /// <summary>
        /// ディレクトリ獲得可能件数
        /// </summary>
        private int _MaxRegisterAtFolder = 4096;

        /// <summary>
        /// ディレクトリ可能件数
        /// </summary>
        private int _MaxFolderRegister = 4096;

        /// <summary>
        /// ドロップダウンするかどうかを取得または設定します。
        /// </summary>
        private bool isShowDropDown = true;

        /// <summary>
        /// 表示かどうかを取得または設定します。
        /// </summary>
        private bool _ShowImport = true;

        /// <summary>
        /// 有効かどうかを取得または設定します。
        /// </summary>
        private bool _EnableImport = true;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ToolStripFavoriteMenuItem()
            : base()
        {
            // The method body is empty, so the components container stays null.
            InitializeComponent();

            // フォルダのビットイメージ取得
            FolderImage = Win32.GetFolderIcon(false).ToBitmap();

            // デリゲータ登録
            this.DropDownOpening += new EventHandler(ToolStripFavoriteMenuItem_DropDownOpening);
            // The root dropdown gets the same closing guard that RestructFavoriteFolder attaches
            // to every folder submenu, so CompelingOpen works at every level.
            this.DropDown.Closing += new ToolStripDropDownClosingEventHandler(DropDown_Closing);
            // While this is null, OperationContextMenu selects the item but shows nothing; the
            // host has to assign a context menu before right-click does anything.
            this.FavoriteContextMenu = null;
        }
        #endregion

        #region コンポーネント
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components container is disposed only when disposing is true and the container
        /// exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
        #endregion

        #region イベント
        /// <summary>
        /// お気に入りファイルの作成時に実行します。
        /// </summary>
        [Category("動作")]
        [Description("お気に入りファイルの作成時に発生します。")]
        public event CreateNewFavoriteItemEventHandler CreateNewFavoriteItem
        {
            // Stores handlers in the private backing event. menuItemAddFavorite_Click raises it
            // after the name dialog closes with OK.
            add
            {
                _EventCreateNewFavoriteItem += value;
            }
            remove
            {
                _EventCreateNewFavoriteItem -= value;
            }
        }
        /// <summary>
        /// Raised with the full path, extension included, of the favorite the user just named.
        /// </summary>
        private event CreateNewFavoriteItemEventHandler _EventCreateNewFavoriteItem;

        /// <summary>
        /// お気に入り作成直前に実行します。データ内容のチェックやユーザーメッセージを表示設定できます。
        /// </summary>
        [Category("動作")]
        [Description("お気に入りファイルの作成時前に発生します。")]
        public event PrevCreateNewFavoriteItemEventHandler PrevCreateNewFavoriteItem
        {
            // Stores handlers in the private backing event. It is raised before the name dialog
            // opens, and a handler can set IsCancel or supply a Path that seeds the dialog.
            add
            {
                _EventCreateNewFavoriteItemPrev += value;
            }
            remove
            {
                _EventCreateNewFavoriteItemPrev -= value;
            }
        }
        private event PrevCreateNewFavoriteItemEventHandler _EventCreateNewFavoriteItemPrev;
        #endregion

        #region メニュー/データ新規(F)･･･
        /// <summary>
        /// 「追加する」をメニューに表示するかを取得または設定します。
        /// </summary>
        [Category("表示")]
        [Description("「追加する」をメニューに表示するかを取得または設定します。")]
        public bool EnableAdd
        {
            // Copied into the Enabled state of the add item while the dropdown is being rebuilt,
            // so a change shows up at the next opening.
            get { return _EnableAdd; }
            set { _EnableAdd = value; }
        }

        /// <summary>
        /// 「追加する」を表示するかどうかを取得または設定します。
        /// </summary>
        [Category("表示")]
        [Description("「追加する」を表示するかどうかを取得または設定します。")]
        public bool IsDispAdd
        {
            // Also counts toward whether the separator is added under the command items.
            get { return _ShowAdd; }
            set { _ShowAdd = value; }
        }


        /// <summary>
        /// Applies the per-folder limit to a menu. If the target dropdown holds more items than
        /// MaxRegisterAtFolder, it finds the first ToolStripMenuItemEx, which skips the plain
        /// command items and the separator, and passes it to Remove, which deletes that entry on
        /// disk. For example, with a limit of 4096 and 4097 items, the top favorite is deleted. The
        /// count includes command items and the separator. The menu item itself stays in place
        /// until the next opening rebuilds the list.
        /// </summary>
        public void RemoveRecent(ToolStripMenuItem menuItemStrip)
        {
            ToolStripMenuItem removeMenuItem = null;
            // A null argument means this root menu item.
            ToolStripMenuItem tmpMenuItem = (menuItemStrip == null) ? this : menuItemStrip;

            if (tmpMenuItem.DropDown.Items.Count > this.MaxRegisterAtFolder)
            {
                for (int i = 0; i < tmpMenuItem.DropDown.Items.Count; i++)
                {
                    var target = (tmpMenuItem.DropDown.Items[i]) as ToolStripMenuItemEx;
                    if (target != null)
                    {
                        removeMenuItem = target;
                        break;
                    }
                }

                if (removeMenuItem != null)
                {
                    this.Remove(removeMenuItem);
                }
            }
        }

        /// <summary>
        /// お気に入りを削除します。
        /// </summary>
        /// <param name="menuItemStrip">削除対象</param>
        public void Remove(ToolStripMenuItem menuItemStrip)
        {
            // Resolves the item to a disk path and deletes it. A path that names an existing
            // directory is removed recursively along with its contents; any other path is deleted
            // as a file. UnauthorizedAccessException is passed on to the caller, and every other
            // exception is swallowed.
            bool nowOwnerItemIsNotRemovePossible = false;
            try
            {
                // For a folder item no file with the extension exists, so
                // GetClickedFileNameWithExtension returns the bare folder path; Directory.Exists
                // then picks the recursive delete.
                string path = this.GetClickedFileNameWithExtension(menuItemStrip);
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
                else
                {
                    // The path is resolved again here. For a file item it carries the extension
                    // because that file exists; File.Delete does not throw when the file is
                    // absent.
                    File.Delete(this.GetClickedFileNameWithExtension(menuItemStrip));
                }
                nowOwnerItemIsNotRemovePossible = true;
            }
            catch (UnauthorizedAccessException uex)
            {
                // 正しくファイルを取得できなかった場合はそのままスローします。
                throw uex;
            }
            catch (Exception)
            {
                // OwnerItemがnullでない場合や、ソート時に、登録されていないファイルの修正/削除が
                // 呼ばれた時に起こるので、致命的なエラーとして上げない
                nowOwnerItemIsNotRemovePossible = true;
            }
            finally
            {
            }
        }

        /// <summary>
        /// お気に入りメニューを整理(ソート)します。
        /// </summary>
        /// <param name="menuItem">整理または変更対象</param>
        /// <param name="sortPattern">整理方法</param>
        public void Sort(ToolStripMenuItem menuItem, SortPattern sortPattern)
        {
            // Only ByName does anything: it asks FolderSortManager to sort the directory that
            // contains the given item. The menu is not rebuilt here; the next opening shows the
            // new order.
            if (sortPattern.Equals(SortPattern.ByName))
            {
                string fileName = GetClickedFileNameWithExtension(menuItem);

                // For an item directly under the root this is RootFolder itself.
                string path = Path.GetDirectoryName(fileName);
                FolderSortManager.Sort(path);
            }
        }

        /// <summary>
        /// 名称を変更します。
        /// </summary>
        /// <param name="menuItem">変更対象アイテム</param>
        /// <param name="newName">新規名称</param>
        public void Rename(ToolStripMenuItem menuItem, string newName)
        {
            // Renames a favorite in three steps: it tells FolderSortManager about the new name,
            // moves the folder or file on disk when the name really differs, then updates the menu
            // item. Example: RootFolder C:\Fav, file item "a" stored as C:\Fav\a.xml, newName "b".
            // FolderSortManager.Rename receives C:\Fav\a.xml and "b.xml", asuna becomes C:\Fav\b
            // and then C:\Fav\b.xml, and File.Move carries a.xml there.
            string fileName = GetClickedFileNameWithExtension(menuItem);

            string path = Path.GetDirectoryName(fileName);
            string orgName = Path.GetFileName(fileName);

            // FolderSortManager is told before the disk move, while the old path still exists;
            // Directory.Exists here decides whether it receives a bare folder name or a file name
            // with the extension.
            FolderSortManager.Rename(fileName, Directory.Exists(fileName) ? newName : newName + "." + FileExtension);

            string asuna = Path.Combine(path, newName);
            if (Directory.Exists(fileName))
            {
                // The comparison ignores case, so renaming folder "Work" to "work" gives equal
                // paths and skips Directory.Move.
                bool isAnotherFolder = (asuna.Equals(fileName, StringComparison.OrdinalIgnoreCase) == false);
                if (isAnotherFolder)
                {
                    Directory.Move(fileName, asuna);
                }
            }
            else
            {
                // The extension is appended to asuna only after this comparison, just before
                // File.Move.
                bool isAnotherFile = (asuna.Equals(fileName, StringComparison.OrdinalIgnoreCase) == false);
                if (isAnotherFile)
                {
                    asuna = asuna + "." + FileExtension;
                    File.Move(fileName, asuna);
                }
            }
            // Name is updated as well as Text because GetClickedFileName builds paths from Name;
            // later operations on this item then target the renamed path.
            menuItem.Text = newName;
            menuItem.Name = newName;
        }

        /// <summary>
        /// 登録可能な階層数の取得/設定を行います。
        /// </summary>
        [Category("動作")]
        [Description("許可する階層の深さを取得または設定します。")]
        public int MaxDepth
        {
            // menuItem_DragDrop compares this with GetDepthOfPath of the destination folder and
            // refuses to move a folder there when the depth is at or above this value. Default
            // 255.
            get { return _MaxDepth; }
            set { _MaxDepth = value; }
        }

        /// <summary>
        /// 全登録可能件数の取得/設定を行います。
        /// </summary>
        [Category("動作")]
        [Description("許可する全件数を取得または設定します。")]
        public int MaxRegister
        {
            // menuItemAddFavorite_Click counts every file with the extension under RootFolder,
            // subfolders included, and raises OnTotalSizeOver once the count reaches this value.
            get { return _MaxRegister; }
            set { _MaxRegister = value; }
        }

        /// <summary>
        /// ディレクトリ毎の登録可能件数の取得/設定を行います。
        /// </summary>
        [Category("動作")]
        [Description("許可するフォルダあたりの件数を取得または設定します。")]
        public int MaxRegisterAtFolder
        {
            // RemoveRecent deletes an entry once a dropdown holds more items than this.
            get { return _MaxRegisterAtFolder; }
            set { _MaxRegisterAtFolder = value; }
        }

        /// <summary>
        /// フォルダ登録可能件数の取得/設定を行います。
        /// </summary>
        [Category("動作")]
        [Description("登録可能なフォルダ件数を取得または設定します。")]
        public int MaxFolders
        {
            get { return _MaxFolderRegister; }
            set { _MaxFolderRegister = value; }
        }

        /// <summary>
        /// お気に入り作成超えたときを通知するイベントの登録を行います。 
        /// </summary>
        [Category("動作")]
        [Description("作成可能なお気に入り数を超えて作成しようとした時に発生します。")]
        public event OverCreateSizeTotalEventHander OnTotalSizeOver
        {
            // Raised by menuItemAddFavorite_Click with MaxRegister when the total limit is
            // reached; the add then stops.
            add
            {
                _EventTotalSizeOver += value;
            }
            remove
            {
                _EventTotalSizeOver -= value;
            }
        }
        private event OverCreateSizeTotalEventHander _EventTotalSizeOver;

        /// <summary>
        /// お気に入り作成時に階層を超えたときを通知するイベントの登録を行います。
        /// </summary>
        [Category("動作")]
        [Description("作成可能な階層数を超えて作成しようとした時に発生します。")]
        public event OverCreateSizeDepthEventHander OnDepthOver
        {
            // Handlers are reached only through nameInputDlg_OnDepthOver, which relays the name
            // dialog's own depth event.
            add
            {
                _EventDepthOver += value;
            }
            remove
            {
                _EventDepthOver -= value;
            }
        }
        private event OverCreateSizeDepthEventHander _EventDepthOver;

        /// <summary>
        /// お気に入り作成時にフォルダ件数を超えたときを通知するイベントの登録を行います。
        /// </summary>
        [Category("動作")]
        [Description("作成可能なフォルダ数を超えて作成しようとした時に発生します。")]
        public event OverCreateSizeFolderEventHander OnFolderSizeOver
        {
            // Handlers are reached only through nameInputDlg_OnFolderSizeOver, which relays the
            // name dialog's folder-size event.
            add
            {
                _EventFolderSizeOver += value;
            }
            remove
            {
                _EventFolderSizeOver -= value;
            }
        }
        private event OverCreateSizeFolderEventHander _EventFolderSizeOver;

        /// <summary>
        /// お気に入りメニュー構成にアイテムを組み込む際に通知するイベントの登録を行います。
        /// </summary>
        [Category("動作")]
        [Description("お気に入りメニュー構成にアイテムを組み込む際に発生します。")]
        public event AddingFavoriteMenuItemEventHander OnAddingMenuItem
        {
            // Raised during each rebuild for every non-folder entry before it is added; handlers
            // can replace its text and tooltip.
            add
            {
                _EventAddFavoriteMenuItem += value;
            }
            remove
            {
                _EventAddFavoriteMenuItem -= value;
            }
        }
        private event AddingFavoriteMenuItemEventHander _EventAddFavoriteMenuItem;

        #endregion


        #region メニュー/お気に入りファイルの保存先･･･
        /// <summary>
        /// お気に入りファイルの保存先フォルダを開くメニューを表示するかどうかを取得または設定します。
        /// </summary>
        [Category("表示")]
        [Description("お気に入りの保存先を開くメニューの表示設定を取得または設定します。")]
        public bool IsDispToFolderMenu
        {
            // Decides whether the "open save folder" command is created at each opening, and
            // counts toward the separator.
            get { return this._ShowFolderLocation; }
            set { this._ShowFolderLocation = value; }
        }

        /// <summary>
        /// お気に入りファイルの保存先フォルダを開くメニューを有効にするかどうかを取得または設定します。
        /// </summary>
        [Category("表示")]
        [Description("お気に入りの保存先を開くメニューの表示設定を取得または設定します。")]
        public bool EnableToFolderMenu
        {
            // Copied into that command's Enabled state at each opening.
            get { return this._EnableFolderLocation; }
            set { this._EnableFolderLocation = value; }
        }
        #endregion

        #region プロパティ
		/// <summary>
		/// お気に入り名称入力ダイアログ
		/// </summary>
        [Browsable(false)]
        public AbsFavoriteNameInputDialog FavoriteNameInputDialog
        {
            // Acts as a prototype: menuItemAddFavorite_Click calls GetNewInstance to get a fresh
            // dialog for every add. While this is null, the add command raises the pre-create
            // event and then stops.
            get
            {
                return _FavoriteNameInputDialog;
            }
            set
            {
                _FavoriteNameInputDialog = value;
            }
        }
        private AbsFavoriteNameInputDialog _FavoriteNameInputDialog;

        /// <summary>
        /// OperationContextMenu shows this for the item that was right-clicked or reached with the
        /// context-menu keys.
        /// </summary>
        [Browsable(false)]
        public AbsFavoriteContextMenu FavoriteContextMenu
        {
            get
            {
                return _FavoriteContextMenu;
            }
            set
            {
                _FavoriteContextMenu = value;
            }
        }
        private AbsFavoriteContextMenu _FavoriteContextMenu;

        /// <summary>
        /// ドラック中のターゲットオブジェクト
        /// </summary>
        [Browsable(false)]
        protected ToolStripItem NowTarget
        {
            // The item currently under the drag pointer. SetDropTarget and menuItem_MouseDown set
            // it; menuItem_Paint and menuItem_DragDrop read it.
            set
            {
                _NowTargetObject = value;
            }
            get
            {
                return _NowTargetObject;
            }
        }
        private ToolStripItem _NowTargetObject = null;

        /// <summary>
        /// ドラック中のソースオブジェクト
        /// </summary>
        [Browsable(false)]
        protected ToolStripItem NowSrc
        {
            // The item where the drag began; only menuItem_MouseDown sets it. menuItem_DragOver
            // compares it with NowTarget and refuses a drop onto the source.
            set
            {
                _NowSrcObject = value;
            }
            get
            {
                return _NowSrcObject;
            }
        }
        private ToolStripItem _NowSrcObject = null;

        /// <summary>
        /// ドラック上かどうか
        /// </summary>
        [Browsable(false)]
        protected bool IsInsertUpper
        {
            // True when the pointer is in the top half of NowTarget, so the drop goes before it;
            // false means the drop goes after it.
            set
            {
                _IsInsertUpper = value;
            }
            get
            {
                return _IsInsertUpper;
            }
        }
        /// <summary>
        /// ドラック上オブジェクトの検出
        /// </summary>
        private bool _IsInsertUpper = false;

        /// <summary>
        /// フォルダのイメージ
        /// </summary>
        [Browsable(false)]
        protected Bitmap FolderImage
        {
            // Set once in the constructor to the system folder icon. Every folder item receives
            // this same Bitmap instance, and menuItem_Paint and menuItem_DragDrop spot folders by
            // comparing item.Image with it using reference equality.
            set
            {
                _FolderBitmapImage = value;
            }
            get
            {
                return _FolderBitmapImage;
            }
        }
        /// <summary>
        /// フォルダのイメージ
        /// </summary>
        private Bitmap _FolderBitmapImage = null;

        /// <summary>
        /// 整理するルートパスを取得または設定します。
        /// </summary>
        [Category("動作")]
        [Description("お気に入りを整理するためのルートフォルダを取得または設定します。")]
        [DefaultValue(null)]
        public string RootFolder
        {
            // Defaults to the user's Favorites special folder. Every path is built by joining menu
            // item Names under this value, and GetDepthOfPath counts its separator-split segments
            // as depth zero.
            get { return _RootFolder; }
            set { _RootFolder = value; }
        }

        /// <summary>
        /// ダイアログなどで表示されるタイトルキャプションを取得または設定します。
        /// </summary>
        [Category("動作")]
        [Description("ダイアログなどで表示されるタイトルキャプションを取得または設定します。")]
        [DefaultValue("")]
        public string ApplicationTitle
        {
            // Used as the caption of every message box shown when a drag move is refused.
            get { return _ApplicationTitle; }
            set { _ApplicationTitle = value; }
        }

        /// <summary>
        /// トップレベルのアプリケーションを取得または設定します。
        /// モードレスダイアログが表示された時に、メインアプリケーション上に表示する為に使用します。
        /// ※メニューから呼び出している場合はデータを設定されないことがあるので指定して下さい。
        /// </summary>
        [Browsable(false)]
        public Control TopLevelApplication
        {
            // Falls back to Owner, the ToolStrip that hosts this item, when the host has not set a
            // control; message boxes are parented to the returned control.
            get
            {
                if (this._ApplicationObject == null)
                {
                    return this.Owner;
                }
                return this._ApplicationObject;
            }
            set
            {
                this._ApplicationObject = value;
            }
        }
        /// <summary>
        /// メインアプリケーションフォームを取得または設定します。
        /// </summary>
        private Control _ApplicationObject = null;

        /// <summary>
        /// お気に入りファイルの拡張子を取得または設定します。
        /// </summary>
        [Category("動作")]
        [Description("お気に入りファイルの拡張子を取得または設定します。拡張子にピリオドを含めないで下さい。")]
        [DefaultValue("xml")]
        public string FileExtension
        {
            get
            {
                return this._FileExtension;
            }
            // Normalises the value: null or empty falls back to Definition.DefaultExtention, and
            // any other value has each '.' replaced by '_', so ".txt" becomes "_txt". Setting it
            // therefore never yields an empty string, which the first-character check in
            // GetClickedFileNameWithExtension relies on.
            set
            {
                this._FileExtension = value;
                if (String.IsNullOrEmpty(this._FileExtension))
                {
                    this._FileExtension = Definition.DefaultExtention;
                }
                else
                {
                    this._FileExtension = this._FileExtension.Replace('.', '_');
                }
            }
        }

        /// <summary>
        /// お気に入りのタイプを取得または設定します。
        /// Favorite：普通のメニュで移動タイプ
        /// </summary>
        [Category("動作")]
        [Description("メニュを移動できるお気に入りタイプか、移動できない履歴タイプかを指定します。")]
        [DefaultValue("xml")]
        public FavoriteToolType ToopType
        {
            // menuItem_MouseDown checks this and starts no drag when it is Recent.
            get
            {
                return _ToolType;
            }
            set
            {
                _ToolType = value;
            }
        }
        /// <summary>
        /// ツールタイプ
        /// </summary>
        private FavoriteToolType _ToolType = FavoriteToolType.Favorite;

        /// <summary>
        /// ドロップダウンするかどうかを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool IsShowDropDown
        {
            get
            {
                return this.isShowDropDown;
            }

            // Clears the dropdown. When true, it adds one empty-text item so the menu item has a
            // dropdown to open, and ToolStripFavoriteMenuItem_DropDownOpening replaces it on the
            // first opening. When false, SetNoShowDropDownMenuItemEventHandler switches this item
            // to act as a single favorite that raises ClickFavoriteItem when clicked.
            set
            {
                this.isShowDropDown = value;

                this.DropDownItems.Clear();
                if (this.isShowDropDown)
                {
                    this.DropDownItems.Add(String.Empty);
                }
                else
                {
                    SetNoShowDropDownMenuItemEventHandler();
                }
            }
        }
        #endregion

        #region メソッド
		/// <summary>
		/// 最上位のドロップダウンを閉じます。
		/// </summary>
        public void Close()
        {
            // Climbs OwnerItem links while they are dropdown items, stopping at the outermost one,
            // then closes that dropdown so the whole cascade of open submenus goes away.
            // menuItem_DragDrop calls it before showing a message box.
            ToolStripDropDownItem owner = this;
            while (owner.OwnerItem != null)
            {
                ToolStripDropDownItem tstrip = owner.OwnerItem as ToolStripDropDownItem;
                if (tstrip == null)
                    break;
                owner = tstrip;
            }
            owner.DropDown.Close();
        }

        /// <summary>
        /// Makes the same climb as Close, then focuses the hosting ToolStrip and selects the
        /// outermost item, so keyboard focus returns to the menu after a message box. Nothing
        /// happens when that item has no owner strip.
        /// </summary>
        public void Focus()
        {
            ToolStripDropDownItem owner = this;
            while (owner.OwnerItem != null)
            {
                ToolStripDropDownItem tstrip = owner.OwnerItem as ToolStripDropDownItem;
                if (tstrip == null)
                    break;
                owner = tstrip;
            }
            if (owner.Owner != null)
            {
                owner.Owner.Focus();
                owner.Select();
            }

        }

        /// <summary>
        /// ドロップダウン表示時のイベントハンドラ
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDropDownShow(EventArgs e)
        {
            // Keeps the designer from opening the dropdown, which would trigger a rebuild from
            // disk.
            if (this.DesignMode == true)
            {
                return;
            }
            base.OnDropDownShow(e);
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// Builds the item for one entry. The display text doubles each '&amp;' so it shows
        /// literally instead of marking a mnemonic, while Name keeps the raw entry name for path
        /// building: "A&amp;B" gets Text "A&amp;&amp;B", shown as A&amp;B, and Name "A&amp;B".
        /// Folder items get the shared FolderImage and no Click handler; file items get
        /// menuItem_Click. Both kinds get the drag, mouse, key, paint and feedback handlers.
        /// </summary>
        private ToolStripMenuItem GetDefaultMenuItem(string nodeName,bool isFolder)
        {
            string aliasName = nodeName.Replace("&", "&&");
            ToolStripMenuItemEx menuItem;
            if (isFolder)
            {
                menuItem = new ToolStripMenuItemEx(aliasName, this.FolderImage, isFolder);
            }
            else
            {
                menuItem = new ToolStripMenuItemEx(aliasName, isFolder);
                menuItem.Click += new EventHandler(menuItem_Click);
            }
            menuItem.Name = nodeName;
            menuItem.AllowDrop = true;
            menuItem.DragEnter += new DragEventHandler(menuItem_DragEnter);
            menuItem.DragDrop += new DragEventHandler(menuItem_DragDrop);
            menuItem.DragLeave += new EventHandler(menuItem_DragLeave);
            menuItem.DragOver += new DragEventHandler(menuItem_DragOver);
            menuItem.MouseDown += new MouseEventHandler(menuItem_MouseDown);
            menuItem.ProcessKey += new MenuItemsKeyEventHandler(menuItem_ProcessKey);
            menuItem.Paint += new PaintEventHandler(menuItem_Paint);
            menuItem.GiveFeedback += new GiveFeedbackEventHandler(menuItem_GiveFeedback);
            return menuItem;
        }

        /// <summary>
        /// Picks the drag cursor. When the effect is None, or the pointer is over a different item,
        /// the system cursors are used. Over the source itself, custom cursors are enabled: the
        /// Default cursor is kept if it is current, otherwise the No cursor is shown.
        /// </summary>
        private void menuItem_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if(e.Effect.Equals(DragDropEffects.None))
            {
                e.UseDefaultCursors = true;
            }
            else if(NowSrc.Equals(NowTarget))
            {
                e.UseDefaultCursors = false;
                if(Cursor.Current.Equals(Cursors.Default))
                {
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    Cursor.Current = Cursors.No;
                }
            }
            else
            {
                e.UseDefaultCursors = true;
            }
        }

        /// <summary>
        /// ユーザーのお気に入りルートからメニューから想定しているに経路の取得を行います。
        /// </summary>
        /// <param name="toolStripMenuItem">メニュー</param>
        /// <returns>該当ディレクトリ</returns>
        public string GetClickedFileName(ToolStripMenuItem toolStripMenuItem)
        {
            // Rebuilds an item's disk path without an extension, recursively. Items whose owner is
            // a ToolStripFavoriteMenuItem start from RootFolder; deeper items take their owner's
            // path first; then a separator and the item's Name are appended. Example: RootFolder
            // C:\Fav, item "a" inside folder "Work" → C:\Fav\Work\a. A null item returns null.
            string filePath = null;

            if (toolStripMenuItem != null)
            {
                ToolStripFavoriteMenuItem tstrip = toolStripMenuItem.OwnerItem as ToolStripFavoriteMenuItem;
                // The second condition covers the IsShowDropDown false mode, where this item is
                // itself the favorite: an owner that is not a ToolStripFavoriteMenuItem then still
                // starts from RootFolder, giving RootFolder plus this item's Name.
                if (tstrip != null || tstrip == null && this.isShowDropDown == false)
                {
                    filePath = this.RootFolder;
                }
                else
                {
                    ToolStripMenuItem owner = toolStripMenuItem.OwnerItem as ToolStripMenuItem;
                    if (owner != null)
                    {
                        filePath = GetClickedFileName(owner);
                    }
                }

                filePath += Path.DirectorySeparatorChar;
                filePath += toolStripMenuItem.Name;
            }
            return filePath;
        }

        /// <summary>
        /// ユーザーのお気に入りルートから想定している経路の取得を行います(拡張子付き)。
        /// </summary>
        /// <param name="toolStripMenuItem">メニュー</param>
        /// <returns>該当ファイル経路</returns>
        public string GetClickedFileNameWithExtension(ToolStripMenuItem toolStripMenuItem)
        {
            // Tries the path with a period and the extension appended, and keeps that form only
            // when such a file exists. Otherwise it returns the bare path, which is how folder
            // items resolve to their directory. Example: C:\Fav\Work\a becomes C:\Fav\Work\a.xml
            // when that file is present.
            string filePath = GetClickedFileName(toolStripMenuItem);
            if (filePath != null)
            {
                string name = string.Empty;
                // Indexing [0] relies on FileExtension never being empty, which its setter ensures
                // by falling back to the default.
                if (this.FileExtension.ToCharArray()[0].Equals('.'))
                {
                    name = filePath + this.FileExtension;
                }
                else
                {
                    name = filePath + "." + this.FileExtension;
                }
                if (File.Exists(name))
                {
                    filePath = name;
                }
            }
            return filePath;
        }

        /// <summary>
        /// 指定したメニューがフォルダかどうかを調べます。
        /// </summary>
        /// <param name="toolStripMenuItem">目的のメニュー</param>
        /// <returns>結果</returns>
        public bool IsFolder(ToolStripMenuItem toolStripMenuItem)
        {
            // Only ToolStripMenuItemEx carries a folder flag; command items, the placeholder and
            // null all give false.
            bool isFolder = false;
            if (toolStripMenuItem != null)
            {
                ToolStripMenuItemEx ex = toolStripMenuItem as ToolStripMenuItemEx;
                if (ex != null)
                {
                    isFolder = ex.IsFolder;
                }
            }
            return isFolder;
        }

        /// <summary>
        /// お気に入りの並び替え、メニューにアイテムを登録します。
        /// </summary>
        private int RestructFavoriteFolder(ToolStrip toolStrip, string dir)
        {
            // Fills toolStrip with the entries FolderSortManager lists for dir, in its order, and
            // recurses into each folder's submenu, so the whole tree is built on every opening.
            // localMenuItemNo is local to each call, so the index passed to OnAddingMenuItem
            // restarts at zero in every folder, counts only non-folder entries, and advances only
            // while a handler is attached. The return value is always 0.
            FolderSortManager richMan = null;
            richMan = new FolderSortManager(dir, FileExtension);
            // Each submenu accepts drops, so items can be dragged into any folder level.
            toolStrip.AllowDrop = true;

            int localMenuItemNo = 0;

            // メニューの組み立てを行う
            foreach (FolderSortInfo info in richMan.Folders)
            {
                ToolStripMenuItem menuItem;

                // 読み込んだ情報に対し、初期メニューを構成して返す
                menuItem = this.GetDefaultMenuItem(info.FileNameWithoutExt, info.IsFolder);

                // メニューを組み込む前に、メニューアイテムを組み込む前にイベントを発生
                if (info.IsFolder == false)
                {
                    // The handler may replace Text and ToolTipText, but Name stays the entry's
                    // file name, so paths still resolve. Example: a handler that sets e.Name to
                    // "Report" for entry "r1" shows Report, while the path still ends in r1.
                    if (this._EventAddFavoriteMenuItem != null)
                    {
                        AddingFavoriteMenuItemEventArgs e = new AddingFavoriteMenuItemEventArgs(localMenuItemNo, info.PathName, info.IsFolder, menuItem.Text);
                        _EventAddFavoriteMenuItem(this, e);
                        menuItem.ToolTipText = e.ToolTipText;
                        menuItem.Text = e.Name;
                        localMenuItemNo++;
                    }
                }
                // In the root dropdown these entries follow the command items and the separator
                // that were added first.
                toolStrip.Items.Add(menuItem);

                if (info.IsFolder)
                {
                    // The submenu is filled from the folder's own path, and the closing guard is
                    // attached so that CompelingOpen works inside nested folders too.
                    this.RestructFavoriteFolder(menuItem.DropDown, info.PathName);
                    menuItem.DropDown.Closing += new ToolStripDropDownClosingEventHandler(DropDown_Closing);
                }

            }

            return 0;
        }

        /// <summary>
        /// Cancels the closing of a dropdown while any of its direct ToolStripMenuItemEx items has
        /// CompelingOpen set; items in nested submenus are not checked.
        /// </summary>
        private void DropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            ToolStripDropDown menu = sender as ToolStripDropDown;
            if (menu != null)
            {
                for (int i = 0; i < menu.Items.Count; i++)
                {
                    var target = (menu.Items[i]) as ToolStripMenuItemEx;
                    if (target != null)
                    {
                        if (target.CompelingOpen)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the root dropdown on every opening, so changes on disk from Rename, Remove,
        /// Sort or outside edits show up the next time. The order is add, open save folder, import,
        /// export, separator, then favorites.
        /// </summary>
        private void ToolStripFavoriteMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (this.DesignMode == false)
            {
                // This also drops the empty placeholder that the IsShowDropDown setter may have
                // added.
                DropDownItems.Clear();

                if (this.IsDispAdd == true)
                {
                    // 追加/データ新規(F)
                    ToolStripMenuItem adddItem = new ToolStripMenuItem(Properties.Resources.MenuItemAddFavorite);
                    adddItem.Enabled = this.EnableAdd;
                    adddItem.Click += new EventHandler(menuItemAddFavorite_Click);
                    adddItem.DragOver += new DragEventHandler(menuItemAddFavorite_DragOver);
                    adddItem.AllowDrop = true;
                    adddItem.Overflow = ToolStripItemOverflow.Never;
                    DropDownItems.Add(adddItem);
                }

                if (this.IsDispToFolderMenu == true)
                {
                    // お気に入りファイルの保存先(L)...
                    ToolStripMenuItem addRelationFolder = new ToolStripMenuItem(Properties.Resources.MenuItemToFavoriteFolder);
                    addRelationFolder.Enabled = this.EnableToFolderMenu;
                    addRelationFolder.Click += new EventHandler(menuItemToFavoriteFolder_Click);
                    addRelationFolder.DragOver += new DragEventHandler(menuItemAddFavorite_DragOver);
                    addRelationFolder.AllowDrop = true;
                    addRelationFolder.Overflow = ToolStripItemOverflow.Never;
                    DropDownItems.Add(addRelationFolder);
                }

                if(this.IsDispImport == true)
                {
                    ToolStripMenuItem loadItem = new ToolStripMenuItem(Properties.Resources.MenuItemImport);
                    loadItem.Enabled = this.EnableImport;
                    loadItem.Click += new EventHandler(menuItemImport_Click);
                    loadItem.DragOver += new DragEventHandler(menuItemImport_DragOver);
                    loadItem.AllowDrop = true;
                    DropDownItems.Add(loadItem);
                }

                if(this.IsDispExport == true)
                {
                    // リストファイルを圧縮ファイルへ出力
                    ToolStripMenuItem exportMenuItem = new ToolStripMenuItem(Properties.Resources.MenuItemExport);
                    exportMenuItem.Enabled = this.EnableExport;
                    exportMenuItem.Click += new EventHandler(menuItemExport_Click);
                    exportMenuItem.DragOver += new DragEventHandler(menuItemExport_DragOver);
                    exportMenuItem.AllowDrop = true;
                    DropDownItems.Add(exportMenuItem);
                }

                // セパレータセクタを追加する
                if (IsDispAdd == true || IsDispToFolderMenu == true || IsDispImport == true || IsDispExport == true)
                {
                    ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
                    toolStripSeparator.DragOver += new DragEventHandler(menuItemAddFavorite_DragOver);
                    toolStripSeparator.AllowDrop = true;
                    toolStripSeparator.Overflow = ToolStripItemOverflow.Never;
                    DropDownItems.Add(toolStripSeparator);
                }

                // ドロップダウンアイテムに関連付ける
                this.RestructFavoriteFolder(this.DropDown, this.RootFolder);

                // メニューが何も無い場合はこちらで「データなし」アイテムを追加する
                if (this.DropDownItems.Count == 0)
                {
                    ToolStripMenuItem menuItem = GetNothingMenu();
                    this.DropDownItems.Add(menuItem);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Shared by the command items and the separator so they never accept a drop.
        /// </summary>
        private void menuItemAddFavorite_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Returns the sibling relativePosition steps away in the same dropdown, or null for a null
        /// target, an ownerless target or an index out of range. Example: the item at index 0 with
        /// -1 gives -1, which is out of range, so null. The direct cast requires the owner to be a
        /// ToolStripMenuItem.
        /// </summary>
        private ToolStripItem GetRelativePositionMenuItem(ToolStripItem targetItem, int relativePosition)
        {
            ToolStripItem item = null;

            if (targetItem != null)
            {
                ToolStripMenuItem owner = (ToolStripMenuItem)(targetItem.OwnerItem);
                if (owner != null)
                {
                    int index = owner.DropDownItems.IndexOf(targetItem);
                    index += relativePosition;

                    if (0 <= index && index < owner.DropDownItems.Count)
                    {
                        item = owner.DropDownItems[index];
                    }
                }
            }

            return item;
        }

        private ToolStripItem GetPreMenuItem(ToolStripItem targetItem)
        {
            return GetRelativePositionMenuItem(targetItem, -1);
        }

        private ToolStripItem GetNextMenuItem(ToolStripItem targetItem)
        {
            return GetRelativePositionMenuItem(targetItem, 1);
        }

        /// <summary>
        /// Expects screen coordinates and converts them to the owning strip's client space, then
        /// tests them against the top half of the item's bounds. Example: bounds Y=40, Height=22 →
        /// the upper area covers Y 40–50, so a client y of 45 is upper and 55 is not.
        /// </summary>
        private bool IsUpperPosition(ToolStripItem targetItem, int x, int y)
        {
            bool isUpperPosition = false;

            if (targetItem != null)
            {
                Rectangle r = targetItem.Bounds;
                ToolStrip owner = targetItem.Owner;
                if (owner != null)
                {
                    Point p = new Point(x, y);
                    p = owner.PointToClient(p);

                    r.Height = r.Height / 2;
                    if (r.Contains(p))
                    {
                        isUpperPosition = true;
                    }
                }
            }
            return isUpperPosition;
        }

        /// <summary>
        /// Records the item and half under the pointer. When either changes, it invalidates the old
        /// target and its guide neighbour, then the new ones. The guide is drawn on two adjacent
        /// items at once (bottom of the upper one, top of the lower one), so both must repaint to
        /// clear stale lines. A null item clears NowTarget but leaves IsInsertUpper as it was.
        /// </summary>
        private void SetDropTarget(ToolStripItem menuItem, int x, int y)
        {
            ToolStripItem oldDropTarget = NowTarget;
            bool oldDropIsUpperPosition = IsInsertUpper;

            bool targetChanged = false;

            if (menuItem == null)
            {
                NowTarget = null;
            }
            else
            {
                NowTarget = menuItem;
                IsInsertUpper = IsUpperPosition(menuItem, x, y);
            }

            // Any change to or from null counts as a change; when both are null, the null checks
            // below make this a no-op.
            if (oldDropTarget == null || NowTarget == null)
            {
                targetChanged = true;
            }
            else
            {
                if (oldDropTarget.Equals(NowTarget) == false
                    || oldDropIsUpperPosition != IsInsertUpper)
                {
                    targetChanged = true;
                }
            }

            if (targetChanged == true)
            {
                if (oldDropTarget != null)
                {
                    // Casting requires the old target to sit in a ToolStripMenuItem dropdown.
                    ToolStripMenuItem owner = (ToolStripMenuItem)(oldDropTarget.OwnerItem);

                    int index = owner.DropDownItems.IndexOf(oldDropTarget);
                    if (0 <= index && index < owner.DropDownItems.Count)
                    {
                        owner.DropDownItems[index].Invalidate();
                    }

                    // The neighbour is chosen the same way menuItem_Paint chooses it: upper means
                    // the previous item, lower means the next.
                    if (oldDropIsUpperPosition)
                    {
                        index--;
                    }
                    else
                    {
                        index++;
                    }

                    if (0 <= index && index < owner.DropDownItems.Count)
                    {
                        owner.DropDownItems[index].Invalidate();
                    }
                }

                if (NowTarget != null)
                {
                    ToolStripMenuItem owner = (ToolStripMenuItem)(NowTarget.OwnerItem);

                    int index = owner.DropDownItems.IndexOf(NowTarget);
                    if (0 <= index && index < owner.DropDownItems.Count)
                    {
                        owner.DropDownItems[index].Invalidate();
                    }

                    if (IsInsertUpper)
                    {
                        index--;
                    }
                    else
                    {
                        index++;
                    }

                    if (0 <= index && index < owner.DropDownItems.Count)
                    {
                        owner.DropDownItems[index].Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the target and repaints wherever the guide was last drawn.
        /// </summary>
        private void SetNoDropTarget()
        {
            SetDropTarget(null, 0, 0);
        }

        /// <summary>
        /// Draws a black insertion line in item-local coordinates, either along the top row or the
        /// bottom row, with short marks two rows deep at each end. Example: Height 22 with
        /// flgDrawUnder true draws the full line at y 21 and end marks at y 20 and 19.
        /// </summary>
        private void DrawInsertGuid(Graphics g, Rectangle bounds, bool flgDrawUnder)
        {
            if (flgDrawUnder == false)
            {
                //
                // ドラッグ操作中の対象の挿入位置就職：上側
                //
                Pen p = Pens.Black;

                g.DrawLine(p, bounds.Left, 0, bounds.Right, 0);
                g.DrawLine(p, bounds.Left, 1, 2, 1);
                g.DrawLine(p, bounds.Right - 2, 1, bounds.Right, 1);
                g.DrawLine(p, bounds.Left, 2, 1, 2);
                g.DrawLine(p, bounds.Right - 1, 2, bounds.Right, 2);
            }
            else
            {
                //
                // ドラッグ操作中の対象の挿入位置就職：下側
                //
                Pen p = Pens.Black;

                g.DrawLine(p, bounds.Left, bounds.Height - 1, bounds.Right, bounds.Height - 1);
                g.DrawLine(p, bounds.Left, bounds.Height - 2, 2, bounds.Height - 2);
                g.DrawLine(p, bounds.Right - 2, bounds.Height - 2, bounds.Right, bounds.Height - 2);
                g.DrawLine(p, bounds.Left, bounds.Height - 3, 1, bounds.Height - 3);
                g.DrawLine(p, bounds.Right - 1, bounds.Height - 3, bounds.Right, bounds.Height - 3);
            }
        }

        /// <summary>
        /// The placeholder takes the localized "no data" text as both Text and Name. It accepts
        /// drops so an item can be dragged into an empty folder; menuItem_DragDrop later finds it
        /// by Text and removes it.
        /// </summary>
        private ToolStripMenuItem GetNothingMenu()
        {
            ToolStripMenuItem newItem;
            newItem = new ToolStripMenuItem(Properties.Resources.MenuItemNoDataString);
            newItem.Name = Properties.Resources.MenuItemNoDataString;
            newItem.AllowDrop = true;
            newItem.DragEnter += new DragEventHandler(menuItem_DragEnter);
            newItem.DragDrop += new DragEventHandler(menuItem_DragDrop);
            newItem.DragLeave += new EventHandler(menuItem_DragLeave);
            newItem.DragOver += new DragEventHandler(menuItem_DragOver);
            newItem.Paint += new PaintEventHandler(menuItem_Paint);

            return newItem;
        }

        /// <summary>
        /// Does two jobs for each item. It gives an empty folder (spotted by the shared FolderImage
        /// reference) a placeholder child the first time the folder paints, and it draws the
        /// insertion guide when this item is NowTarget or the neighbour on the insert side.
        /// Example: target at index 3, upper half → item 3 gets a top line and item 2 a bottom
        /// line, forming one seam. With no target, both comparisons fail and nothing is drawn.
        /// </summary>
        private void menuItem_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            ToolStripItem menuItem = (ToolStripItem)sender;

            // 履歴の時はフォルダに分別する
            if (this.FolderImage.Equals(menuItem.Image))
            {
                ToolStripMenuItem item = (ToolStripMenuItem)menuItem;
                if (item.DropDownItems.Count == 0)
                {
                    ToolStripMenuItem menu = GetNothingMenu();
                    item.DropDownItems.Add(menu);
                    item.Invalidate();
                }
            }

            // ドロップ対象エリアを表示
            if (IsInsertUpper)
            {
                ToolStripItem menu = GetPreMenuItem(NowTarget);

                if (menuItem.Equals(NowTarget))
                {
                    DrawInsertGuid(g, menuItem.Bounds, false);
                }
                else if (menuItem.Equals(menu))
                {
                    DrawInsertGuid(g, menuItem.Bounds, true);
                }
            }
            else
            {
                ToolStripItem menu = GetNextMenuItem(NowTarget);

                if (menuItem.Equals(NowTarget))
                {
                    DrawInsertGuid(g, menuItem.Bounds, true);
                }
                else if (menuItem.Equals(menu))
                {
                    DrawInsertGuid(g, menuItem.Bounds, false);
                }
            }
        }

        /// <summary>
        /// 右クリックからお気に入り操作を行うメニューを開きます
        /// </summary>
        /// <param name="activeItem"></param>
        private void OperationContextMenu(ToolStripItem activeItem, MouseEventArgs e)
        {
            // Only favorites get a context menu; command items and placeholders are ignored. The
            // point is offset by the item's Bounds so it falls in the owning dropdown's
            // coordinates. CompelingSelect keeps the item highlighted while Show runs and is
            // cleared once Show returns.
            if (!(activeItem is ToolStripMenuItemEx))
                return;

            ToolStripMenuItemEx toolStripItem = (ToolStripMenuItemEx)activeItem;

            toolStripItem.Select();
            toolStripItem.CompelingSelect = true;
            Point point = new Point(e.X + toolStripItem.Bounds.X,
                                    e.Y + toolStripItem.Bounds.Y);
            if (FavoriteContextMenu != null)
                FavoriteContextMenu.Show(toolStripItem, point);

            toolStripItem.CompelingSelect = false;
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// ショートカットキー操作のプロシージャイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_ProcessKey(object sender, KeyEventArgs e)
        {
            // Builds mouse-style arguments at the item's centre so the keyboard path can reuse
            // OperationContextMenu. Example: a 200×22 item gives (100, 11) before the bounds
            // offset is added. Leaving SuppressKeyPress false makes ToolStripMenuItemEx.IsInputKey
            // return true; every other key is handed back with true.
            ToolStripItem _menuItem_Click = (ToolStripItem)sender;

            Rectangle r = _menuItem_Click.Bounds;
            MouseEventArgs eMenuItemClickArgs = new MouseEventArgs(MouseButtons.None, 1, r.Width / 2, r.Height / 2, 0);

            // 「Apps」キー、または「shift」+「F10」キーは機能イベントにつなげる
            if ((e.KeyCode.Equals(Keys.Apps) ||
                 (e.KeyCode.Equals(Keys.F10) && e.Shift)))
            {
                OperationContextMenu(_menuItem_Click, eMenuItemClickArgs);
                e.SuppressKeyPress = false;
            }
            else
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// マウス操作時のイベントハンドラ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem_MouseDown(object sender, MouseEventArgs e)
        {
            // A right button opens the context menu; any other button starts a drag unless
            // ToopType is Recent. The source and the target both start as the pressed item, so
            // DragOver refuses a drop until the pointer moves to another item. The item and its
            // guide neighbour are repainted before DoDragDrop, which returns only when the drag
            // ends.
            ToolStripItem tsi = (ToolStripItem)sender;

            if (e.Button.Equals(MouseButtons.Right))
            {
                OperationContextMenu(tsi, e);
            }
            else
            {
                // 最近使ったものはドラックできない
                if (ToopType.Equals(FavoriteToolType.Recent))
                {
                    return;
                }

                // ドラック＆ドロップ代入
                NowSrc = tsi;
                NowTarget = tsi;
                IsInsertUpper = IsUpperPosition(tsi, e.X, e.Y);
                tsi.Invalidate();

                ToolStripItem item;
                if (IsInsertUpper)
                {
                    item = GetPreMenuItem(tsi);
                }
                else
                {
                    item = GetNextMenuItem(tsi);
                }
                if (item != null)
                {
                    item.Invalidate();
                }

                // ドラックドロップを発生させる
                tsi.DoDragDrop(sender, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// 機能対象パスがルートディレクトリから何階層にあるか返します。
        /// </summary>
        /// <param name="path">対象パス</param>
        /// <returns>ルートパスからの階層数</returns>
        private int GetDepthOfPath(string path)
        {
            // Depth is the number of separator-split segments beyond RootFolder's. Example:
            // RootFolder C:\Fav has 2 segments and C:\Fav\A\B has 4, so the depth is 2; RootFolder
            // itself gives 0.
            string[] maybe = path.Split(Path.DirectorySeparatorChar);
            string[] rootPath = RootFolder.Split(Path.DirectorySeparatorChar);

            return maybe.Length - rootPath.Length;
        }

        /// <summary>
        /// Completes a move in order. It snapshots the target, works out the items above and below
        /// the gap, clears the drag state, and ignores a drop next to the source. Moves into
        /// another folder are checked for name clashes and depth, and moves into another submenu
        /// are done on disk. FolderSortManager records the new position, and finally the menu item
        /// is moved within the menus, keeping a placeholder in any folder left empty.
        /// </summary>
        private void menuItem_DragDrop(object sender, DragEventArgs e)
        {
            // エラー時に処理を抜けるためのオーナーアイテム
            ToolStripMenuItem owner = null;

            ToolStripItem preUpperMenuItem = null;
            ToolStripItem nextLowerMenuItem = null;

            ToolStripItem quarryMenuItem = NowTarget;
            int index = 0;

            // The gap lies between these two items. Example: target at index 4 in the upper half →
            // previous 3 and next 4; in the lower half → previous 4 and next 5.
            if (IsInsertUpper)
            {
                preUpperMenuItem = GetPreMenuItem(quarryMenuItem);
                nextLowerMenuItem = quarryMenuItem;
            }
            else
            {
                preUpperMenuItem = quarryMenuItem;
                nextLowerMenuItem = GetNextMenuItem(quarryMenuItem);
            }

            // The source is captured here because SetNoDropTarget below clears only the target;
            // NowSrc itself is never reset.
            ToolStripItem srcMenuItem = NowSrc;

            // 操作実行処理を行う前に、各ドラック値を初期化する
            SetNoDropTarget();

            // 位置に変化がない場合は無視、または子コレクションを開く
            if (srcMenuItem.Equals(preUpperMenuItem) || srcMenuItem.Equals(nextLowerMenuItem))
            {
                // Reached when the source is the target itself: a folder opens its submenu, and
                // any other item performs its click.
                if (srcMenuItem.Equals(quarryMenuItem))
                {
                    // メニューを開く
                    if (this.FolderImage.Equals(srcMenuItem.Image))
                    {
                        ToolStripMenuItem sbMenu = (ToolStripMenuItem)srcMenuItem;
                        sbMenu.ShowDropDown();
                    }
                    else
                    {
                        srcMenuItem.PerformClick();
                    }
                }
                return;
            }

            // Files resolve with their extension and folders without it, so srcFileName is "a.xml"
            // for a file and "Work" for a folder.
            string srcPath = GetClickedFileNameWithExtension(srcMenuItem as ToolStripMenuItem);
            string srcFileName = Path.GetFileName(srcPath);
            string dstPath = null;
            string dstDir = null;
            string dstFileName = null;

            // With no item above, the destination comes from the item below, and dstFileName stays
            // null, which marks the front position. The final else covers an item above that is
            // not a menu item: in the root, that is the separator directly over the first
            // favorite.
            if (preUpperMenuItem == null)
            {
                dstPath = GetClickedFileNameWithExtension(nextLowerMenuItem as ToolStripMenuItem);
                dstDir = Path.GetDirectoryName(dstPath);
                dstFileName = null;
            }
            else if (preUpperMenuItem is ToolStripMenuItem)
            {
                dstPath = GetClickedFileNameWithExtension(preUpperMenuItem as ToolStripMenuItem);
                dstDir = Path.GetDirectoryName(dstPath);
                dstFileName = Path.GetFileName(dstPath);
            }
            else
            {
                dstPath = GetClickedFileNameWithExtension(nextLowerMenuItem as ToolStripMenuItem);
                dstDir = Path.GetDirectoryName(dstPath);
                dstFileName = null;
            }

            // The dropdown that will hold the moved item; the check before the disk move compares
            // it with the source's current parent.
            owner = (preUpperMenuItem == null) ? nextLowerMenuItem.OwnerItem as ToolStripMenuItem
                                               : preUpperMenuItem.OwnerItem as ToolStripMenuItem;

            // Equal folders mean a reorder inside one folder, so the name-clash and depth checks
            // below are skipped.
            bool isSameUpper = (0 == dstDir.CompareTo(Path.GetDirectoryName(srcPath)));
            if (!isSameUpper)
            {
                if (IsFolder(srcMenuItem as ToolStripMenuItem) == true)
                {
                    // フォルダの場合は名前だけ出来上がっていて、フォルダが存在しているかだけでよい
                    string dstPathBK = dstDir + Path.DirectorySeparatorChar + srcFileName;
                    string dstPathExt = dstPathBK + "." + FileExtension;
                    // 同一のフォルダが存在するか
                    if (Directory.Exists(dstPathBK) == true)
                    {
                        // Closing the menus first keeps the dropdown from covering the message
                        // box, and Focus afterwards hands keyboard control back to the menu.
                        this.Close();
                        Win32.MessageBox.Show(TopLevelApplication, Resources.MessageMoveErrSameFolder, this.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Focus();
                        return;
                    }
                    // 同一のファイル名が存在するか
                    else if (File.Exists(dstPathExt) == true)
                    {
                        this.Close();
                        Win32.MessageBox.Show(TopLevelApplication, Resources.MessageMoveErrSameName, this.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Focus();
                        return;
                    }
                    // ディレクトリの深さを超えているか
                    else if (this.GetDepthOfPath(dstDir) >= MaxDepth)
                    {
                        this.Close();
                        Win32.MessageBox.Show(TopLevelApplication, Resources.MessageMoveErrFolderDepth, this.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Focus();
                        return;
                    }
                }
                else
                {
                    // 移動先ディレクトリ
                    string files = dstDir + Path.DirectorySeparatorChar + srcFileName;
                    // 同一のフォルダが存在するか
                    if (Directory.Exists(dstDir + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(files)))
                    {
                        this.Close();
                        Win32.MessageBox.Show(TopLevelApplication, Resources.MessageMoveErrSameFolder, this.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Focus();
                        return;
                    }
                    // 同一のファイル名が存在するか
                    else if (File.Exists(Path.Combine(dstDir, srcFileName)))
                    {
                        this.Close();
                        Win32.MessageBox.Show(TopLevelApplication, Resources.MessageMoveErrSameName, this.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Focus();
                        return;
                    }
                }
            }

            // 前回から更新があるかチェックを行いファイルの移動を実行します。
            if (srcMenuItem.OwnerItem.Equals(owner) == false)
            {
                try
                {
                    if (IsFolder(srcMenuItem as ToolStripMenuItem) == true)
                    {
                        Directory.Move(srcPath, Path.Combine(dstDir, srcFileName));
                    }
                    else
                    {
                        File.Move(srcPath, Path.Combine(dstDir, srcFileName));
                    }
                }
                catch (PathTooLongException)
                {
                    this.Close();
                    Win32.MessageBox.Show(TopLevelApplication, Resources.MessageMovingPathIsTooLong, this.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Focus();
                    return;
                }
            }

            // Called with the original source path after any disk move, plus the destination
            // folder and the name of the entry to follow (null means first).
            FolderSortManager.Move(srcPath, dstDir, dstFileName);

            // If the source is the last item in its old submenu, a placeholder is added before it
            // is removed, so that submenu never ends up empty.
            owner = (ToolStripMenuItem)(srcMenuItem.OwnerItem);
            if (1 == owner.DropDownItems.Count)
            {
                ToolStripMenuItem menuItem = GetNothingMenu();
                owner.DropDownItems.Add(menuItem);
            }

            owner.DropDownItems.Remove(srcMenuItem);

            // The index is taken after the source has been removed, so moves within one submenu
            // land correctly. Example: [S, A, B] dropped below B → after removal B is at 1, S is
            // inserted at 2 → [A, B, S].
            if (preUpperMenuItem != null)
            {
                owner = (ToolStripMenuItem)(preUpperMenuItem.OwnerItem);
                index = owner.DropDownItems.IndexOf(preUpperMenuItem);

                index = index + 1;
            }
            else
            {
                owner = (ToolStripMenuItem)(nextLowerMenuItem.OwnerItem);
                index = 0;
            }

            owner.DropDownItems.Insert(index, srcMenuItem);

            // Drops the destination's placeholder once it holds a real item. The loop stops right
            // after the removal because changing the collection during foreach would throw.
            foreach (ToolStripItem item in owner.DropDownItems)
            {
                if (item.Text == Resources.MenuItemNoDataString)
                {
                    owner.DropDownItems.Remove(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Collapses every open sibling submenu and then opens the entered folder's submenu, unless
        /// that folder is the drag source, so a drag can travel down into nested folders. The
        /// pointer position sets the drop target. Any exception, such as an owner that is not a
        /// menu item, is swallowed and the effect is left unset.
        /// </summary>
        private void menuItem_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                ToolStripMenuItem cast = (ToolStripMenuItem)sender;
                ToolStripMenuItem owner = (ToolStripMenuItem)(cast.OwnerItem);

                for (int i = 0; i < owner.DropDownItems.Count; i++)
                {
                    ToolStripMenuItem menu = owner.DropDownItems[i] as ToolStripMenuItem;
                    // Only items with children, in practice folders, are hidden.
                    if (menu != null && menu.DropDownItems.Count > 0)
                    {
                        menu.HideDropDown();
                    }
                }
                if (cast.DropDownItems.Count > 0 && cast.Equals(NowSrc) == false)
                {
                    cast.ShowDropDown();
                }

                SetDropTarget((ToolStripMenuItem)sender, e.X, e.Y);
                e.Effect = DragDropEffects.Move;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the target so the guide disappears when the pointer leaves an item.
        /// </summary>
        private void menuItem_DragLeave(object sender, System.EventArgs e)
        {
            SetNoDropTarget();
        }

        /// <summary>
        /// Refreshes the target on every pointer move. Hovering over the source itself gives the
        /// None effect, which also switches menuItem_GiveFeedback to its source-item branch.
        /// </summary>
        private void menuItem_DragOver(object sender, DragEventArgs e)
        {
            SetDropTarget((ToolStripMenuItem)sender, e.X, e.Y);

            e.Effect = DragDropEffects.Move;
            if (NowSrc.Equals(NowTarget))
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Switches this item to single-favorite mode: the rebuild and closing handlers are
        /// detached, and a click raises ClickFavoriteItem with this item's own path. Detaching with
        /// a new delegate works because delegates with the same target and method compare equal.
        /// </summary>
        public void SetNoShowDropDownMenuItemEventHandler()
        {
            this.DropDownOpening -= new EventHandler(ToolStripFavoriteMenuItem_DropDownOpening);
            this.DropDown.Closing -= new ToolStripDropDownClosingEventHandler(DropDown_Closing);
            this.Click += new EventHandler(this.menuItem_Click);
        }
        #endregion

        #region import
        /// <summary>
        /// インポート完了直前、または失敗するまえに、発生する
        /// </summary>
        private event ImportingEventHandler _EventImporting;

        /// <summary>
        /// インポート完了後に、発生する
        /// </summary>
        private event ImportedEventHandler _EventImported;
        #endregion

        #region 取り込み
        /// <summary>
        /// 「インポート」を有効にするか取得または設定します。
        /// </summary>
        [Category("表示")]
        [Description("「インポート」を有効にするか取得または設定します。")]
        public bool EnableImport
        {
            get { return this._EnableImport; }
            set { this._EnableImport = value; }
        }

        /// <summary>
        /// 「インポート」を表示するかどうかを取得または設定します。
        /// </summary>
        [Category("表示")]
        [Description("「インポート」をメニューに表示するかを取得または設定します。")]
        public bool IsDispImport
        {
            get { return this._ShowImport; }
            set { this._ShowImport = value; }
        }

        /// <summary>
        /// Keeps the import command from accepting a drop.
        /// </summary>
        private void menuItemImport_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// メニュー/取り込み(E)… - 選択ファイル取り込みイベント処理
        /// </summary>
        private void menuItemImport_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Points the decompresser at RootFolder, reads fileName and then decompresses, in that
        /// order. Any exception is swallowed, so the caller gets no failure signal.
        /// </summary>
        private void Import(string fileName, bool isAllReplace)
        {
            try
            {
                FolderDecompresser importTool = new FolderDecompresser();

                importTool.RootPath = this.RootFolder;
                importTool.Read(fileName);
                importTool.Decompress();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region export

        /// <summary>
        /// 有効かどうかを取得または設定します。
        /// </summary>
        [Category("表示")]
        [Description("「エクスポート」を有効にするかを有効かを取得または設定します。")]
        public bool EnableExport
        {
            get { return this._EnableExport; }
            set { this._EnableExport = value; }
        }

        /// <summary>
        /// 表示するかどうかを取得または設定します。
        /// </summary>
        [Category("表示")]
        [Description("「エクスポート」をメニューに表示するかを取得または設定します。")]
        public bool IsDispExport
        {
            get { return this._ShowExport; }
            set { this._ShowExport = value; }
        }

        /// <summary>
        /// Keeps the export command from accepting a drop.
        /// </summary>
        private void menuItemExport_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// メニュー/書き出し(E)… - 選択ファイル取り込みイベント処理
        /// </summary>
        private void menuItemExport_Click(object sender, EventArgs e)
        {
            // Raises the exporting event with fresh arguments and does nothing else; Export is not
            // called from here.
            FavoriteExportingEventArgs eventArgs = new FavoriteExportingEventArgs();
            if (this._EventExporting != null)
            {
                this._EventExporting(this, eventArgs);
            }
        }

        /// <summary>
        /// エキスポート処理
        /// </summary>
        /// <param name="fileName">エキスポート先のファイル名</param>
        private void Export(string fileName)
        {
            // The compresser is rooted at RootFolder and given all of RootFolder, so the whole
            // favorites tree is saved to fileName.
            FolderCompresser exportTool = new FolderCompresser(this.RootFolder);
            exportTool.Add(this.RootFolder);
            exportTool.Save(fileName);
        }

        /// <summary>
        /// エキスポート完了直前、または失敗するまえに、発生する
        /// </summary>
        private event ExportingEventHandler _EventExporting;

        /// <summary>
        /// エキスポート完了した時に発生する
        /// </summary>
        private event ExportedEventHandler _EventExported;
        #endregion

        #region お気に入りクリックイベント
        /// <summary>
        /// お気に入りをクリックされた時のイベントハンドラを登録するイベント
        /// </summary>
        [Category("動作")]
        [Description("お気に入りをクリックした際に発生します。")]
        public event ClickFavoriteItemEventHandler ClickFavoriteItem
        {
            // Handlers receive the clicked favorite's full path, with the extension when that file
            // exists.
            add
            {
                _EventClickFavoriteItem += value;
            }
            remove
            {
                _EventClickFavoriteItem -= value;
            }
        }
        private event ClickFavoriteItemEventHandler _EventClickFavoriteItem;
        #endregion

        #region お気に入りメニューのデフォルト処理
        /// <summary>
        /// 【お気に入りメニュー】のクリック処理
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            // イベントを発生させる
            ClickFavoriteItemEventArgs eContextMenuItemsClickArgs =
                new ClickFavoriteItemEventArgs(GetClickedFileNameWithExtension((ToolStripMenuItem)sender));
            // The path is resolved before the check for handlers, so a click with no handler still
            // walks the owner chain and checks the disk.
            if (this._EventClickFavoriteItem != null)
            {
                this._EventClickFavoriteItem(this, eContextMenuItemsClickArgs);
            }
        }

        #endregion

        #region 帰属先フォルダ

        /// <summary>
        /// メニュー/履歴や、ユーザー作成のフォルダがある場所を表示する
        /// </summary>
        private void menuItemToFavoriteFolder_Click(object sender, EventArgs e)
        {
            // Starts Explorer rooted at RootFolder; the path is wrapped in quotes so spaces in it
            // survive.
            Process.Start("Explorer", "/e, /root, \"" + this.RootFolder + @"""");
        }

        #endregion

        #region メニュー/お気に入り登録
        /// <summary>
        /// メニュー/指定した新規にデータを登録し、名前を編集する(F)･･･ - お気に入り登録イベント処理
        /// </summary>
        private void menuItemAddFavorite_Click(object sender, EventArgs e)
        {
            // Runs the add flow in order. First the total limit is checked; then the pre-create
            // event may cancel or supply a path. A fresh name dialog is seeded from that path and
            // has its limit events relayed, and on OK the CreateNewFavoriteItem handler receives
            // the full path. This method writes nothing to disk itself.
            CreateNewFavoriteItemEventArgs eventArgs = new CreateNewFavoriteItemEventArgs();

            // 何らかの理由によって作成が出来ないとき通知するイベント
            string[] configFiles = Directory.GetFiles(this.RootFolder,
                                                      "*." + this.FileExtension,
                                                      SearchOption.AllDirectories);
            // Existing files are counted in every subfolder. Reaching the limit exactly already
            // blocks: with MaxRegister 65535 and 65535 files, OnTotalSizeOver fires and the method
            // returns.
            if (configFiles.Length >= this.MaxRegister)
            {
                if (this._EventTotalSizeOver != null)
                {
                    this._EventTotalSizeOver(this, new CreateOverLimitEventArgs(this.MaxRegister));
                }

                return;
            }

            // 事前に、登録ブロック制限、ファイル件数、ディレクトリチェックを行うイベント
            if (this._EventCreateNewFavoriteItemPrev != null)
            {
                this._EventCreateNewFavoriteItemPrev(this, eventArgs);
            }

            // イベント内で不可が付けられた場合は登録しない。
            if (eventArgs.IsCancel == false)
            {
                if (this.FavoriteNameInputDialog != null)
                {
                    // お気に入り登録名称を入力するダイアログを開く
                    AbsFavoriteNameInputDialog createNameInput = this.FavoriteNameInputDialog.GetNewInstance();
                    createNameInput.OnDepthOver += nameInputDlg_OnDepthOver;
                    createNameInput.OnFolderSizeOver += nameInputDlg_OnFolderSizeOver;
                    createNameInput.RootFolder = this.RootFolder;
                    // Failures while seeding the dialog from eventArgs.Path are ignored, and the
                    // dialog keeps its defaults.
                    try
                    {
                        // 名称入力ダイアログに、保存対象ファイルからフォルダとファイル名を設定する
                        createNameInput.SelectedPath = Path.GetDirectoryName(eventArgs.Path);
                        createNameInput.InputFavoriteName = Path.GetFileNameWithoutExtension(eventArgs.Path);
                    }
                    catch
                    {
                    }

                    if (createNameInput.ShowDialog() == DialogResult.OK)
                    {
                        string name = createNameInput.InputFavoriteName;

                        // Example: SelectedPath C:\Fav\Work, name "a", extension "xml" →
                        // C:\Fav\Work\a.xml.
                        string path = createNameInput.SelectedPath;
                        path += Path.DirectorySeparatorChar;
                        path += name;
                        path += ".";
                        path += this.FileExtension;

                        if (this._EventCreateNewFavoriteItem != null)
                        {
                            this._EventCreateNewFavoriteItem(this, new CreateNewFavoriteItemEventArgs(path));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Relays the dialog's folder-size event to OnFolderSizeOver handlers, with the dialog as
        /// sender.
        /// </summary>
        private void nameInputDlg_OnFolderSizeOver(object sender, CreateOverLimitEventArgs e)
        {
            if (this._EventFolderSizeOver != null)
            {
                this._EventFolderSizeOver(sender,e);
            }
        }

        /// <summary>
        /// 階層数の上限を超えてしまった時に通知するイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nameInputDlg_OnDepthOver(object sender, CreateOverLimitEventArgs e)
        {
            // The dialog, not this menu item, is passed on as sender.
            if (this._EventDepthOver != null)
            {
                this._EventDepthOver(sender, e);
            }
        }

        #endregion
	}
	#endregion
}
