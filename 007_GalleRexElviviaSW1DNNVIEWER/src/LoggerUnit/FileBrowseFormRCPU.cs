/*
 * Adds a drive choice to the file dialog for RCPU by wrapping the drive-aware delegates into the
 * base lookupFile and openFile. Both wrappers read DriveNo at call time, so changing the combo and
 * relisting Address queries the new drive with the same path.
 */
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.HsDataLoggerUnit;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// RCPU のファイル選択ダイアログ。対象ドライブ（SDメモリカードか標準ROM）を選べます。
    /// SDメモリカードが装着されていない場合は標準ROMだけを選べます。
    /// </summary>
    public class FileBrowseFormRCPU : FileBrowseForm
    {
        public new delegate bool OpenFileDelegate(Control owner, string dirName, UnitFileInfo[] fileInfos, int driveNo);
        public new delegate UnitFileInfo[] LookupFileDelegate(Control owner, string dirName, int driveNo, out bool error);
        public delegate bool IsInstalledSDMemoryCardDelegate(out bool isReady);

        /// <summary>
        /// drives runs parallel to the combo items: index 0 is the SD card entry when one is
        /// present, and otherwise the only entry is standard ROM.
        /// </summary>
        private Define.PLCDriveNo[] drives = { Define.PLCDriveNo.eCARD_ROM_FLASH, Define.PLCDriveNo.eSTANDARD_ROM };

        private readonly ComboBox driveComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };

        private int DriveNo
        {
            get { return (int)drives[driveComboBox.SelectedIndex]; }
        }

        public FileBrowseFormRCPU(OpenFileDelegate openFile, LookupFileDelegate lookupFile,
            GetInstallableMemoryCardTypeDelegate getInstallableMemoryCardType,
            IsInstalledSDMemoryCardDelegate isInstalledSDMemoryCard, Define.PLCDriveNo driveNo)
            : base(getInstallableMemoryCardType)
        {
            this.lookupFile = dirName => { bool error; return lookupFile(this, dirName, DriveNo, out error); };
            this.openFile = (dirName, fileInfos) => openFile(this, dirName, fileInfos, DriveNo);

            bool isReady;
            if (isInstalledSDMemoryCard(out isReady) && isReady)
            {
                driveComboBox.Items.Add(Resources.VIEWER_SD_MEMORY_CARD);
            }
            else
            {
                // Without a ready SD card, the array is cut to standard ROM alone so that DriveNo
                // stays aligned with the single combo item.
                drives = new Define.PLCDriveNo[] { Define.PLCDriveNo.eSTANDARD_ROM };
            }
            driveComboBox.Items.Add("Standard ROM");
            // A driveNo that is not in drives falls back to the first entry. The index is set
            // before the handler is attached, so no listing is fetched here and OnShown fetches
            // the first one.
            driveComboBox.SelectedIndex = System.Math.Max(0, System.Array.IndexOf(drives, driveNo));
            driveComboBox.SelectedIndexChanged += (s, e) => ShowFolder(Address);
            Controls.Add(driveComboBox);
        }
    }
}
