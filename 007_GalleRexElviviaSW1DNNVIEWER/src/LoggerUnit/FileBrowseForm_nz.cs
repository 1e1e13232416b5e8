/*
 * Adapts the shared file dialog to this unit client's own UnitFileInfo type. Each lookup stores
 * the raw array in listed and returns converted copies carrying the name, size, time and just the
 * directory attribute. Opening maps the chosen shared entries back to the raw ones by matching
 * Name.
 */
using System;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.NZ2DL.UnitMngClient;
using Hs = GalleRex.HsDataLoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// NZ2DL ユニットのファイル選択ダイアログ。一覧は part 011 のファイル情報で受け渡します。
    /// </summary>
    public class FileBrowseForm_nz : FileBrowseForm
    {
        public delegate bool OpenFileDelegate_nz(Control owner, string dirName, UnitFileInfo[] fileInfos);
        public delegate UnitFileInfo[] LookupFileDelegate_nz(Control owner, string dirName, out bool error);

        /// <summary>最後に取得した一覧（開くときに元のファイル情報へ戻すため）</summary>
        private UnitFileInfo[] listed = new UnitFileInfo[0];

        public FileBrowseForm_nz(OpenFileDelegate_nz openFile, LookupFileDelegate_nz lookupFile,
            GetInstallableMemoryCardTypeDelegate getInstallableMemoryCardType, Define.LOGGING_OBJECT selectObject)
            : base(getInstallableMemoryCardType)
        {
            this.lookupFile = dirName =>
            {
                bool error;
                // On a null listing, listed keeps the previous array, which is still the one
                // displayed.
                UnitFileInfo[] fileInfos = lookupFile(this, dirName, out error);
                if (fileInfos == null)
                {
                    return null;
                }
                listed = fileInfos;
                return Array.ConvertAll(fileInfos, f => new Hs.UnitFileInfo(f.Name, f.Length, f.LastWriteTime,
                    (f.Attributes & UnitFileAttributes.Directory) != 0 ? Hs.UnitFileAttributes.Directory : Hs.UnitFileAttributes.None));
            };
            // Every raw entry that shares a name with any selected item is passed on, in listed
            // order.
            this.openFile = (dirName, fileInfos) => openFile(this, dirName,
                Array.FindAll(listed, f => Array.Exists(fileInfos, i => i.Name == f.Name)));
        }
    }
}
