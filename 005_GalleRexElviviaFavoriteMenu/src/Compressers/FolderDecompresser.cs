using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace GalleRex.Elvivia.FavoriteMenu.Compressers
{
    /// <summary>
    /// Extracts an archive written by FolderCompresser into RootPath.
    /// </summary>
    public class FolderDecompresser
    {
        /// <summary>
        /// Entries read from the archive's table.
        /// </summary>
        private List<CompressInfo> _List = new List<CompressInfo>();

        /// <summary>
        /// The archive's compressed data after the table; offsets count from its start.
        /// </summary>
        private byte[] _Data = new byte[0];

        /// <summary>
        /// Folder the entries are extracted into.
        /// </summary>
        public string RootPath { get; set; } = string.Empty;

        /// <summary>
        /// Reads the identifier, version, entry table and data of an archive.
        /// </summary>
        public void Read(string path)
        {
            using (BinaryReader br = new BinaryReader(File.OpenRead(path)))
            {
                if (!br.ReadBytes(Definition.CompressIds.Length).SequenceEqual(Definition.CompressIds))
                {
                    throw new InvalidDataException(path);
                }
                br.ReadInt32();
                int count = br.ReadInt32();
                _List.Clear();
                for (int i = 0; i < count; i++)
                {
                    CompressInfo info = new CompressInfo();
                    info.Offset = br.ReadInt32();
                    info.Size = br.ReadInt32();
                    info.Type = (FileType)br.ReadInt32();
                    byte[] name = br.ReadBytes(br.ReadInt32());
                    // Paths are stored with the writer's separator.
                    info.Path = Encoding.GetEncoding(Definition.DefaultEncoding).GetString(name).Replace('\\', Path.DirectorySeparatorChar);
                    _List.Add(info);
                }
                _Data = br.ReadBytes((int)(br.BaseStream.Length - br.BaseStream.Position));
            }
        }

        /// <summary>
        /// Creates the folders and writes the files of the read archive under RootPath.
        /// </summary>
        public void Decompress()
        {
            foreach (CompressInfo info in _List)
            {
                string path = Path.Combine(RootPath, info.Path);
                if (info.Type == FileType.Folder)
                {
                    Directory.CreateDirectory(path);
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (GZipStream gzip = new GZipStream(new MemoryStream(_Data, info.Offset, info.Size), CompressionMode.Decompress))
                using (FileStream fs = File.Create(path))
                {
                    gzip.CopyTo(fs);
                }
            }
        }
    }
}
