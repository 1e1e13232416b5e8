/*
 * Describes one file to download as a source name plus either a destination file name or in-memory
 * bytes. The constructor used sets the mode, and UseDestinationFile reports it. Nothing changes
 * after construction.
 */
namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
	public class FileDownloadInfo
	{
		private string sourceFileName = string.Empty;
		private bool useDestinationFile = false;
		private string destinationFileName = string.Empty;
		private byte[] fileData = null;

		public string SourceFileName
		{
			get { return sourceFileName; }
		}
		public bool UseDestinationFile
		{
			get { return useDestinationFile; }
		}
		public string DestinationFileName
		{
			get { return destinationFileName; }
		}
		public byte[] FileData
		{
			get { return fileData; }
		}

		/// <summary>
		/// Destination mode: UseDestinationFile is true and FileData stays null.
		/// </summary>
		public FileDownloadInfo(string sourceFileName, string destinationFileName)
		{
			this.sourceFileName = sourceFileName;
			useDestinationFile = true;
			this.destinationFileName = destinationFileName;
			fileData = null;
		}

		/// <summary>
		/// In-memory mode: UseDestinationFile is false, and DestinationFileName becomes null rather
		/// than the empty string the field starts with.
		/// </summary>
		public FileDownloadInfo(string sourceFileName, byte[] fileData)
		{
			this.sourceFileName = sourceFileName;
			useDestinationFile = false;
			destinationFileName = null;
			this.fileData = fileData;
		}
	}
}
