/*
 * Carries the outcome of a file download from a logger unit to event handlers: a success flag, an
 * error message, the logger unit info and the per-file download records. The constructor sets
 * those four values once and exposes them read-only. Three browse-form references start out null
 * and can be attached afterwards through their setters.
 */
using System;
namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    public class FileDownloadEventArgs : EventArgs
    {
        bool result;
        public bool Result
        {
            get
            {
                return result;
            }
        }
        string errorMessage;
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
        }
        LoggerUnitInfo loggerUnitInfo;
        public LoggerUnitInfo LoggerUnitInfo
        {
            get
            {
                return loggerUnitInfo;
            }
        }
        FileDownloadInfo[] fileDownloadInfos;
        /// <summary>
        /// The stored array itself is returned, so a handler that changes its elements changes what
        /// every other holder of this object sees.
        /// </summary>
        public FileDownloadInfo[] FileDownloadInfos
        {
            get
            {
                return fileDownloadInfos;
            }
        }
        /// <summary>
        /// The constructor sets none of the three form properties, so each stays null until a
        /// caller assigns it.
        /// </summary>
        FileBrowseForm fileBrowserForm;
        public FileBrowseForm FileBrowserForm
        {
            get
            {
                return this.fileBrowserForm;
            }
            set
            {
                this.fileBrowserForm = value;
            }
        }
        FileBrowseForm_nz fileBrowserForm_nz;
        public FileBrowseForm_nz FileBrowserForm_nz
        {
            get
            {
                return this.fileBrowserForm_nz;
            }
            set
            {
                this.fileBrowserForm_nz = value;
            }
        }
        FileBrowseFormRDL fileBrowserFormRDL;
        public FileBrowseFormRDL FileBrowserFormRDL
        {
            get
            {
                return this.fileBrowserFormRDL;
            }
            set
            {
                this.fileBrowserFormRDL = value;
            }
        }
        /// <summary>
        /// No argument is checked, so a null errorMessage, loggerUnitInfo or fileDownloadInfos is
        /// stored exactly as given.
        /// </summary>
        public FileDownloadEventArgs(bool result, string errorMessage, LoggerUnitInfo loggerUnitInfo, FileDownloadInfo[] fileDownloadInfos)
        {
            this.result = result;
            this.errorMessage = errorMessage;
            this.loggerUnitInfo = loggerUnitInfo;
            this.fileDownloadInfos = fileDownloadInfos;
        }
    }
}
