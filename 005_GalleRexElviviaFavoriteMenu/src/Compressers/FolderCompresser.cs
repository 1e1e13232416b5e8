/*
 * Packs files and folder trees into one archive file. Each file is gzip-compressed as a separate
 * block into one shared in-memory buffer, while a list records each entry's relative path, type,
 * and the block's offset and size in that buffer. Add resolves paths against the root folder given
 * to the constructor, expands folders recursively and skips paths already listed. Save then writes
 * a header, the entry table and finally the whole buffer. Initialize, and Dispose through it,
 * release the buffer and empty the list so the instance can collect a new set.
 */
using GalleRex.Elvivia.FavoriteMenu;
using GalleRex.Elvivia.FavoriteMenu.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GalleRex.Elvivia.FavoriteMenu.Compressers
{
    /// <summary>
    /// フォルダ圧縮処理クラス
    /// </summary>
    public class FolderCompresser : IDisposable
    {
        #region Private フィールド

        /// <summary>
        /// 圧縮対象データール
        /// </summary>
        private string _RootFolder = string.Empty;

        /// <summary>
        /// 圧縮データリスト
        /// </summary>
        private List<CompressInfo> _List = new List<CompressInfo>();

        /// <summary>
        /// 圧縮用バッファ
        /// </summary>
        private MemoryStream _MemStream;

        #endregion

        #region Protected プロパティー

        /// <summary>
        /// Exposed to subclasses. Entry paths are made relative to this value, which the
        /// constructor stores as a full path ending in a separator.
        /// </summary>
        protected string RootPath
        {
            get { return _RootFolder; }
            set { _RootFolder = value; }
        }

        protected List<CompressInfo> Compresses
        {
            get { return _List; }
            set { _List = value; }
        }

        protected MemoryStream Buffer
        {
            get { return _MemStream; }
            set { _MemStream = value; }
        }

        #endregion

        #region Constructor・Destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FolderCompresser(string rootFolder)
        {
            _RootFolder = rootFolder;
            // The trailing separator makes Uri treat the root as a folder in MakeRelativeUri, so
            // for root C:\data a file C:\data\sub\x.txt becomes sub\x.txt rather than
            // data\sub\x.txt.
            _RootFolder = _RootFolder + Path.DirectorySeparatorChar;
            _RootFolder = Path.GetFullPath(_RootFolder);

            // Buffer is still null at this point, so this call only empties the list; the buffer
            // is created right after it.
            Initialize();

            // バッファ領域生成
            Buffer = new MemoryStream();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~FolderCompresser()
        {
            Dispose();
            Compresses = null;
        }

        #endregion

        #region Public メソッド

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Initialize()
        {
            // バッファ領域解放
            if (Buffer != null)
            {
                // The buffer and the entry list are reset together because every entry's offset
                // and size refer to this buffer.
                Buffer.Dispose();
                Buffer = null;
            }

            // 圧縮実行済の情報を破棄
            Compresses.Clear();
        }

        /// <summary>
        /// 登録されているかを確認する。
        /// </summary>
        /// <param name="path">チェックするファイル名</param>
        /// <returns>true:登録済　false:未登録</returns>
        private bool IsContain(string path)
        {
            // Uses an ordinal, case-sensitive comparison of relative paths in a linear scan, so
            // each Add costs time in proportion to the entries already listed.
            for (int i = 0; i < Compresses.Count; i++)
            {
                if (Compresses[i].Path.Equals(path))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定したファイルをアーカイブに追加する
        /// </summary>
        /// <param name="srcFileName">ファイル名</param>
        /// <param name="fileType">ファイル／フォルダ識別子</param>
        private void Add(string srcFileName, FileType fileType)
        {
            GZipStream gzipstream = null;
            var fulldPath = Path.GetFullPath(srcFileName);

            try
            {
                int compressFileSize = 0;
                int offset = 0;
                // Builds the entry path relative to RootPath. The Uri result is percent-escaped
                // and uses forward slashes, so it is unescaped and given the platform separator
                // before it is compared or stored.
                var rootFolder = new Uri(RootPath);
                var compressTarget = rootFolder.MakeRelativeUri(new Uri(fulldPath));
                var temppath = Uri.UnescapeDataString(compressTarget.ToString());
                temppath = temppath.Replace('/', Path.DirectorySeparatorChar);

                // A path already listed is skipped without error, so adding the same file twice
                // yields one entry.
                if (IsContain(temppath) == true)
                {
                    return;
                }

                // Recreates the buffer after Initialize or Dispose has released it.
                if (Buffer == null)
                {
                    Buffer = new MemoryStream();
                }
                // Only files produce data; folder entries keep offset 0 and size 0. The gzip
                // stream is opened with leaveOpen, so closing it flushes the gzip trailer into
                // Buffer without closing Buffer, and the size is measured only after that close.
                // For example, a first file compressing to 120 bytes gets offset 0 and size 120,
                // and the next starts at 120.
                if (fileType.Equals(FileType.File) == true)
                {
                    // ファイル読み込み
                    byte[] buff = File.ReadAllBytes(srcFileName);

                    // GZip 圧縮ストリーム生成
                    gzipstream = new GZipStream(Buffer, CompressionMode.Compress, true);

                    // 圧縮の開始位置
                    offset = Convert.ToInt32(Buffer.Position);

                    // ファイルを圧縮
                    gzipstream.Write(buff, 0, buff.Length);

                    // アーカイブを閉じる
                    gzipstream.Close();
                    // Nulling the reference keeps the finally block from closing the stream a
                    // second time.
                    gzipstream = null;

                    // 圧縮完了したファイルのサイズを取得
                    compressFileSize = Convert.ToInt32(Buffer.Position) - offset;
                }

                // Offsets count from the start of the buffer, not the saved file, so a reader must
                // add the length of the header and the entry table.
                CompressInfo info = new CompressInfo();
                info.Type = fileType;
                info.Offset = offset;
                info.Size = compressFileSize;
                info.Path = temppath;
                Compresses.Add(info);
            }
            finally
            {
                // Runs only when an exception left the stream unclosed.
                if (gzipstream != null)
                {
                    gzipstream.Close();
                    gzipstream.Dispose();
                }
            }
        }

        /// <summary>
        /// 指定したファイルをアーカイブに追加する
        /// </summary>
        /// <param name="srcFileName">ファイル名</param>
        public void Add(string srcFileName)
        {
            // 1ファイル圧縮処理
            var fulldPath = Path.GetFullPath(srcFileName);

            // フォルダなら内部のファイル/フォルダを再帰的に登録
            if (Directory.Exists(fulldPath) == true)
            {
                // Every subfolder, including empty ones, gets its own entry before any file is
                // added; the folder itself is added last.
                var folders = Directory.GetDirectories(fulldPath, "*", SearchOption.AllDirectories);
                foreach (var folder in folders)
                {
                    Add(folder, FileType.Folder);
                }

                var files = Directory.GetFiles(fulldPath, "*", SearchOption.AllDirectories);
                foreach (var filename in files)
                {
                    Add(filename, FileType.File);
                }
                Add(srcFileName, FileType.Folder);
            }
            else
            {
                // A path that is neither an existing folder nor an existing file raises
                // FileNotFoundException with the resource message.
                if (File.Exists(fulldPath).Equals(false))
                {
                    throw new FileNotFoundException(string.Format(Resources.NotFoundFile, srcFileName));
                }
                Add(srcFileName, FileType.File);
            }
        }

        /// <summary>
        /// 指定したファイルをアーカイブに追加する
        /// </summary>
        /// <param name="srcFileNames">ファイル名配列</param>
        public void Add(string[] srcFileNames)
        {
            // Stops at the first path that throws; entries added before it stay in the list.
            for (int i = 0; i < srcFileNames.Length; i++)
            {
                Add(srcFileNames[i]);
            }
        }

        /// <summary>
        /// アーカイブ内容保存
        /// </summary>
        /// <param name="savePath"></param>
        public void Save(string savePath)
        {
            // Uses the archive identifier and version from Definition.
            Save(savePath, Definition.CompressIds, Definition.Version);
        }

        /// <summary>
        /// Writes integers as 4-byte little-endian values: identifier bytes, version and entry
        /// count, then per entry its offset, size, type, name byte length and name bytes, then the
        /// compressed buffer.
        /// </summary>
        public void Save(string savePath, byte[] compressIds, int version)
        {
            BinaryWriter bw = null;

            try
            {
                // ファイル生成
                bw = new BinaryWriter(File.Open(savePath, FileMode.Create));

                // アーカイブ識別子
                bw.Write(compressIds);

                // バージョン
                bw.Write(version);

                // ファイル数
                bw.Write(Compresses.Count);

                for (int i = 0; i < Compresses.Count; i++)
                {
                    // データの開始位置
                    bw.Write(Compresses[i].Offset);

                    // データサイズ
                    bw.Write(Compresses[i].Size);

                    //  ファイル／フォルダ識別子
                    bw.Write((int)Compresses[i].Type);

                    // ファイル名長
                    byte[] buff = Encoding.GetEncoding(GalleRex.Elvivia.FavoriteMenu.Definition.DefaultEncoding).GetBytes(Compresses[i].Path);
                    // The length is counted in encoded bytes, not characters, since multi-byte
                    // UTF-8 characters make the two differ.
                    bw.Write(buff.Length);

                    // ファイル（フォルダ）アドレス
                    bw.Write(buff, 0, buff.Length);
                }

                // 圧縮データを結合
                bw.Write(Buffer.ToArray());

            }
            finally
            {
                // Closing the writer also closes the file stream opened for it; FileMode.Create
                // has already replaced any existing file.
                if (bw != null)
                {
                    bw.Close();
                }
            }
        }

        /// <summary>
        /// Only resets state through Initialize, so the instance stays usable and a later Add
        /// recreates the buffer.
        /// </summary>
        public void Dispose()
        {
            Initialize();
        }
        #endregion
    }
}
