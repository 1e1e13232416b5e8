/*
 * Keeps a per-folder display order for files and subfolders in an XML file stored inside that
 * folder, and reconciles that order with what is on disk. ReadFolder lists the folder, keeps
 * stored entries that still exist in their stored order, deletes stale ones, appends new items
 * after them and saves; the result is exposed through Folders. The static methods edit the same
 * XML directly by name: ReMove, Rename and Insert each load the file, change the first matching
 * 'name' element and save, and Move is ReMove followed by Insert. Every XML access goes through
 * FolderSortXMLReader, which writes a default file when the existing one cannot be loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GalleRex.Elvivia.FavoriteMenu.Properties;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// フォルダソートクラスです。
    /// </summary>
    public class FolderSortManager
    {
        #region フィールド
        /// <summary>
        /// Filled only by ReadFolder, which clears it first; an instance built with the
        /// parameterless constructor stays empty until ReadFolder is called.
        /// </summary>
        protected readonly List<FolderSortInfo> _FoldersSortInfo = new List<FolderSortInfo>();
        #endregion

        #region プロパティ

        #region 公開プロパティ
        /// <summary>
        /// 格納されたフォルダ情報コレクションのコピーを取得します。
        /// </summary>
        public FolderSortInfo[] Folders
        {
            // ToArray builds a new array, so callers can reorder it without touching the list,
            // though the FolderSortInfo objects inside are shared.
            get { return this.SortInfo.ToArray(); } 
        }
        #endregion
        #region 保護プロパティ
        /// <summary>
        /// フォルダ情報リスト
        /// </summary>
        protected List<FolderSortInfo> SortInfo
        {
            get { return _FoldersSortInfo; }
        }
        #endregion
        #region 非公開プロパティ
        /// <summary>
        /// 並び替え情報ファイルの相対パス
        /// </summary>
        private static string SortInfoXMLFileName
        {
            get
            {
                char patDirSep = Path.DirectorySeparatorChar;
                // The separator is put in front so the result can be joined to a folder path by
                // plain string concatenation, as every caller here does.
                return patDirSep + Definition.SortManagedFile;
            }
        }
        #endregion
        #endregion

        #region 公開コンストラクタ
        /// <summary>
        /// FolderSortManager クラスのインスタンスを初期化します。
        /// </summary>
        public FolderSortManager()
        {
        }
        /// <summary>
        /// FolderSortManager クラスのインスタンスを初期化します。
        /// </summary>
        public FolderSortManager(string strFolderName)
        {
            // Passing "*" makes ReadFolder's file pattern "*.*", which lists files with any
            // extension.
            ReadFolder(strFolderName, "*");
        }
        /// <summary>
        /// FolderSortManager クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="strFolderName">読み込むパス</param>
        /// <param name="strFileExtention">拡張子</param>
        public FolderSortManager(string strFolderName, string strFileExtention)
        {
            ReadFolder(strFolderName, strFileExtention);
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// 削除する指定ファイル、フォルダ名をXMLから取り除きます。
        /// </summary>
        public static void ReMove(string removeFolder, string removeName)
        {
            // If the folder's XML cannot be loaded, the reader writes a default one, so this call
            // can leave an empty sort file behind.
            FolderSortXMLReader xmlReader = new FolderSortXMLReader(removeFolder + SortInfoXMLFileName);
            //ファイルリストノード取得
            XmlNode filesNode = xmlReader.GetFilesNode();

            for (int i = 0; i < filesNode.ChildNodes.Count; ++i)
            {
                // Names are compared exactly, with case, against the element text, and only the
                // first match is removed; a name that is not listed changes nothing, but the file
                // is still saved.
                if (filesNode.ChildNodes[i].InnerText == removeName)
                {
                    filesNode.RemoveChild(filesNode.ChildNodes[i]);
                    break;
                }
            }

            xmlReader.Save();
        }
        /// <summary>
        /// 削除する絶対パスをXMLから取り除きます。
        /// </summary>
        public static void ReMove(string removePath)
        {
            // Splits "C:\x\y.txt" into folder "C:\x" and name "y.txt" and hands them to the
            // two-argument form.
            string folder = Path.GetDirectoryName(removePath);
            string name = Path.GetFileName(removePath);
            ReMove(folder, name);
        }
        /// <summary>
        /// 名前置換
        /// </summary>
        public static void Rename(string targetFolder, string beforeName, string afterName)
        {
            FolderSortXMLReader xmlReader = new FolderSortXMLReader(targetFolder + SortInfoXMLFileName);
            //ファイルリストノード取得
            XmlNode filesNode = xmlReader.GetFilesNode();

            for (int i = 0; i < filesNode.ChildNodes.Count; ++i)
            {
                // Only the element text is replaced; its type attribute stays as it was, and a
                // name that is not found leaves the list unchanged.
                if (filesNode.ChildNodes[i].InnerText.Equals(beforeName))
                {
                    filesNode.ChildNodes[i].InnerText = afterName;
                    break;
                }
            }
            xmlReader.Save();
        }
        /// <summary>
        /// 名前置換
        /// </summary>
        public static void Rename(string targetPath, string afterName)
        {
            string folder = Path.GetDirectoryName(targetPath);
            string name = Path.GetFileName(targetPath);
            Rename(folder, name, afterName);
        }
        /// <summary>
        /// 指定された位置にノードを挿入します。
        /// </summary>
        /// <param name="insertFolder">挿入したいフォルダ</param>
        /// <param name="insertPosiName">挿入したい位置の直前の名前</param>
        /// <param name="insertName">挿入名称</param>
        public static void Insert(string insertFolder, string insertPosiName, string insertName)
        {
            // The type attribute is taken from the disk: it is "folder" only when a directory with
            // this name already exists in insertFolder, so an item not yet created is recorded as
            // a file.
            string fullPath = Path.Combine(insertFolder, insertName);
            //挿入パスフォルダだったかどうかを判別するため
            bool isFolder = Directory.Exists(fullPath);

            FolderSortXMLReader xmlReader = new FolderSortXMLReader(insertFolder + SortInfoXMLFileName);
            XmlNode fileNameElement = xmlReader.MakeFileNameElement(insertName, isFolder);

            //ファイルリストノード取得
            XmlNode filesNode  = xmlReader.GetFilesNode();

            // An empty list gets a plain append; with no anchor name the entry goes first;
            // otherwise it goes right after the first element whose text equals insertPosiName.
            if (filesNode.ChildNodes.Count <= 0)
            {
                //何もなければ先頭へ追加
                filesNode.AppendChild(fileNameElement);
            }
            else
            {
                if (String.IsNullOrEmpty(insertPosiName))
                {
                    //次指定が無ければ先頭に追加
                    filesNode.InsertBefore(fileNameElement, filesNode.ChildNodes[0]);
                }
                else
                {
                    // When no element matches insertPosiName the loop ends without inserting
                    // anything, and the save below writes the list unchanged.
                    for (int i = 0; i < filesNode.ChildNodes.Count; ++i)
                    {
                        if (filesNode.ChildNodes[i].InnerText == insertPosiName)
                        {
                            filesNode.InsertAfter(fileNameElement, filesNode.ChildNodes[i]);
                            break;
                        }
                    }
                }
            }
            xmlReader.Save();
        }
        /// <summary>
        /// 指定された位置にノードを移動します。
        /// </summary>
        /// <param name="srcPath">移動ノードのパス</param>
        public static void Move(string srcPath, string destFolder, string destName)
        {
            string folder = Path.GetDirectoryName(srcPath);
            string name = Path.GetFileName(srcPath);
            Move(folder, name, destFolder, destName);
        }
        /// <summary>
        /// 指定された位置にノードを移動します。
        /// </summary>
        /// <param name="srcFolder">移動ノードの所属フォルダ名</param>
        /// <param name="srcName">移動ノードの名称</param>
        /// <param name="destFolder">最終移動先フォルダ名</param>
        /// <param name="destName">挿入したい位置の直前のノード名称</param>
        public static void Move(string srcFolder, string srcName, string destFolder, string destName)
        {
            // Removal runs before insertion so a move inside one folder ends with a single entry
            // for the name; destName is the entry the moved one lands after, and an empty destName
            // puts it first.
            FolderSortManager.ReMove(srcFolder, srcName);
            FolderSortManager.Insert(destFolder, destName, srcName);
        }

        /// <summary>
        /// フォルダのソート情報をリセットします。
        /// </summary>
        /// <param name="sortFolder">ソートリセット対象フォルダ</param>
        public static void Sort(string sortFolder)
        {
            // Resetting drops every stored entry; the next ReadFolder appends all items in name
            // order.
            FolderSortXMLReader xmlReader = new FolderSortXMLReader(sortFolder + SortInfoXMLFileName);
            xmlReader.Reset();
            // Reset only changes the document in memory, so this save is what clears the file on
            // disk.
            xmlReader.Save();
        }
        /// <summary>
        /// フォルダの読込を行います。
        /// </summary>
        /// <param name="readPath">読み込むパス</param>
        /// <param name="fileExtension">拡張子</param>
        public void ReadFolder(string readPath, string fileExtension)
        {
            #region ローカル変数
            string[] folders = null;
            string[] files = null;
            // Clearing first makes repeated calls replace the list instead of extending it.
            SortInfo.Clear();
            Hashtable nameBank = new Hashtable();
            List<FolderSortInfo> newFileList = new List<FolderSortInfo>();
            #endregion

            // Checked before the reader is created, so a missing folder throws here instead of
            // having a default XML file and its directory written for it.
            if (Directory.Exists(readPath).Equals(false)) { throw new DirectoryNotFoundException(String.Format(Resources.MessageNotFoundFolder, readPath)); }
            //XMLを読み込む
            FolderSortXMLReader xmlReader = new FolderSortXMLReader(readPath + SortInfoXMLFileName);

            //フォルダ一覧読み出し
            folders = Directory.GetDirectories(readPath);
            //ファイル一覧読み出し
            files = Directory.GetFiles(readPath, "*." + fileExtension);
            // Ordinal case-insensitive sorting fixes where new items are appended, e.g. "b", "A",
            // "c" becomes "A", "b", "c".
            Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            //FolderSortInfo格納
            FolderSortInfo item;
            // Folders go into newFileList ahead of files, so unlisted folders are appended before
            // unlisted files.
            foreach (string folder in folders)
            {
                item = new FolderSortInfo(folder, true);
                // nameBank maps each bare name to its item for lookup by XML text; Hashtable.Add
                // throws ArgumentException on a key that is already present, and keys compare with
                // case.
                nameBank.Add(item.FileName, item);
                newFileList.Add(item);
            }
            //FolderSortInfo格納
            foreach (string file in files)
            {
                item = new FolderSortInfo(file, false);
                nameBank.Add(item.FileName, item);
                newFileList.Add(item);
            }

            //ファイルリストノード取得
            XmlNode filesNode = xmlReader.GetFilesNode();

            //'files'の下の子のうち実在しないものを削除しXMLに反映
            if (filesNode.ChildNodes != null)
            {
                //ソートリストに追加しつつポストリストから削除
                for (int i = 0; i < filesNode.ChildNodes.Count; ++i)
                {
                    //XMLファイルに記載されているファイル名
                    string readedPostName = filesNode.ChildNodes[i].InnerText;
                    // Each matched name is taken out of nameBank as it is added, so a name listed
                    // twice in the XML keeps only its first position and later copies are deleted
                    // as if the item were missing.
                    if ((nameBank.Contains(readedPostName)))
                    {
                        //ソートに存在
                        FolderSortInfo addSortInfo = (FolderSortInfo)nameBank[readedPostName];
                        //リストから削除
                        nameBank.Remove(readedPostName);
                        //ソートリストに追加
                        SortInfo.Add(addSortInfo);
                    }
                    else
                    {
                        //ファイルが実在しないので削除
                        filesNode.RemoveChild(filesNode.ChildNodes[i]);
                        //ノードを削除したのでインデックスを一つ戻す
                        i--;
                    }
                }
            }
            //残ったフォルダ・ファイルをXMLへ追加する
            //残ったポストリストのファイルをソートリストに追加
            foreach (FolderSortInfo item2 in newFileList)
            {
                // Names still in nameBank were not in the XML; walking newFileList instead of the
                // Hashtable keeps the sorted order, e.g. stored "c", "a" plus new "b" gives c, a,
                // b.
                if ((nameBank.Contains(item2.FileName)))
                {
                    //ファイル名要素作成
                    XmlElement fileNameElement = xmlReader.MakeFileNameElement(item2.FileName, item2.IsFolder);
                    // MakeFileNameElement returns null only when the reader holds no document; the
                    // item is still added to SortInfo in that case.
                    if (fileNameElement != null)
                    {
                        filesNode.AppendChild(fileNameElement);
                    }
                    //ソートに追加
                    SortInfo.Add(item2);
                }
            }
            //XML保存
            xmlReader.Save();
        }
        #endregion
    }
}
