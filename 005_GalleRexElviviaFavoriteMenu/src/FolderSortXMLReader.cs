/*
 * Wraps one sort XML file: the constructor loads it, callers read or edit the 'files' element
 * under the 'folderinfo' root, and Save writes the document back to the same path. A file that
 * cannot be loaded for any reason is replaced in memory by the default document and saved at once,
 * while a loaded file lacking a version attribute gets one plus an XML declaration, in memory
 * only. Entries are 'name' elements whose text is the item name and whose type attribute is
 * "folder" or "file".
 */
using System;
using System.IO;
using System.Xml;
using GalleRex.Elvivia.FavoriteMenu.Properties;

namespace GalleRex.Elvivia.FavoriteMenu
{
    /// <summary>
    /// フォルダ情報XMLファイルの読取クラスです。
    /// </summary>
    class FolderSortXMLReader
    {
        #region フィールド
        /// <summary>
        /// 作業用XMLドキュメントオブジェクト
        /// </summary>
        private XmlDocument _XMLDocument;

        /// <summary>
        /// 現在読み込んでいるフルパスを格納します。
        /// </summary>
        private string _ReadedXMLFilePath;
        #endregion

        #region プロパティ
        /// <summary>
        /// 作業用XMLドキュメントオブジェクトを取得、設定します。
        /// </summary>
        protected XmlDocument XMLDocument
        {
            get { return _XMLDocument; }
            set { _XMLDocument = value; }
        }
        /// <summary>
        /// 現在読み込んでいるパス
        /// </summary>
        public string Path
        {
            get { return _ReadedXMLFilePath; }
            set { _ReadedXMLFilePath = value; }
        }
        #endregion

        #region 公開コンストラクタ
        /// <summary>
        /// FolderSortXMLReader クラスのインスタンスを初期化します。
        /// </summary>
        public FolderSortXMLReader(string strXMLFilePath)
        {
            Load(strXMLFilePath);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// XMLを読み込みます。
        /// </summary>
        /// <param name="strXMLFilePath"></param>
        public void Load(string strXMLFilePath)
        {
            XMLDocument = new XmlDocument();
            // With no resolver, external entities and DTD references in the file are not fetched
            // during loading.
            XMLDocument.XmlResolver = null;
            // Path is set before loading so the save in the catch block writes to the requested
            // file.
            Path = strXMLFilePath;
            try
            {
                XMLDocument.Load(strXMLFilePath);
                //'version'を持っていなければversion属性とXML宣言を追加する
                if (XMLDocument.DocumentElement.HasAttribute("version") == false)
                {
                    // The current Definition.FileVersion and a declaration are added in memory
                    // only; they reach disk only when a caller saves.
                    XmlAttribute xmlAttribute = XMLDocument.CreateAttribute("version");
                    xmlAttribute.Value = Definition.FileVersion;
                    XMLDocument.DocumentElement.Attributes.Append(xmlAttribute);
                    XmlDeclaration xmldecl = XMLDocument.CreateXmlDeclaration("1.0", null, null);
                    xmldecl.Encoding = Definition.DefaultEncoding;
                    XMLDocument.InsertBefore(xmldecl, XMLDocument.DocumentElement);
                }
            }
            catch (Exception)
            {
                // Any exception, from a missing file or unreadable XML, lands here and replaces
                // the document with the default format filled with the version, so the save below
                // overwrites a corrupt file.
                XMLDocument.LoadXml(System.String.Format(Definition.DefaultXMLFormat, Definition.FileVersion));
                XmlDeclaration xmldecl = XMLDocument.CreateXmlDeclaration("1.0", null, null);
                xmldecl.Encoding = Definition.DefaultEncoding;
                XMLDocument.InsertBefore(xmldecl, XMLDocument.DocumentElement);
                // Save returns without writing if the directory cannot be created, leaving the
                // default document only in memory.
                this.Save();
            }
        }
        /// <summary>
        /// デフォルトXMLで初期化します。
        /// </summary>
        public void Reset()
        {
            // Builds the same default content as the load fallback, but nothing is written until
            // Save is called.
            XMLDocument.LoadXml(System.String.Format(Definition.DefaultXMLFormat, Definition.FileVersion));
            XmlDeclaration xmldecl = XMLDocument.CreateXmlDeclaration("1.0", null, null);
            xmldecl.Encoding = Definition.DefaultEncoding;
            XMLDocument.InsertBefore(xmldecl, XMLDocument.DocumentElement);
        }

        /// <summary>
        /// Save as operation.
        /// </summary>
        public void Save(string xmlFilePath)
        {
            if (XMLDocument != null)
            {
                XMLDocument.Save(xmlFilePath);
            }
            else
            {
                // Reached only if XMLDocument has been set to null, since Load always creates one.
                throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Save operation.
        /// </summary>
        public void Save()
        {
            string dirName = System.IO.Path.GetDirectoryName(this.Path);
            // A missing directory is created first; if that fails, Save returns without writing
            // and without signalling an error.
            if (Directory.Exists(dirName).Equals(false))
            {
                try
                {
                    Directory.CreateDirectory(dirName);
                }
                catch
                {
                    return;
                }
            }
            // XmlDocument.Save writes using the encoding named in the declaration when one is
            // present.
            Save(this.Path);
        }
        /// <summary>
        /// ファイルまたはフォルダ名要素を XmlNode の新しい子ノードとして作成します。
        /// </summary>
        /// <param name="fileNameText">ファイルまたはフォルダ名</param>
        /// <param name="isFolder">フォルダであるならTrue</param>
        /// <returns>新しい XmlElement。</returns>
        public XmlElement MakeFileNameElement(string fileNameText, bool isFolder)
        {
            XmlElement result = null;
            if (XMLDocument != null)
            {
                XmlElement fileNameElement = XMLDocument.CreateElement("name");
                fileNameElement.InnerText = fileNameText;
                XmlAttribute fileType = XMLDocument.CreateAttribute("type");
                // The type attribute records "folder" or "file"; FolderSortManager matches entries
                // by their text only.
                fileType.Value = isFolder ? "folder" : "file";
                fileNameElement.Attributes.Append(fileType);
                result = fileNameElement;
            }
            return result;
        }
        /// <summary>
        /// 指定した XmlNode を検索します。
        /// </summary>
        /// <param name="nodeList">検索する XmlNodeList</param>
        /// <param name="nodeName">取得する XmlNode の Name。</param>
        /// <returns>指定された名前を持つ最初の XmlNode。そのような名前を持つ XmlNode がない場合は null。</returns>
        public XmlNode GetNode(XmlNodeList nodeList, string nodeName)
        {
            XmlNode result = null;
            if (nodeList != null)
            {
                for (int i = 0; i < nodeList.Count; ++i)
                {
                   // Matches on the node name, not its text, and returns the first hit, so of two
                   // 'files' children only the first is used.
                   if (nodeList[i].Name == nodeName)
                    {
                        result = nodeList[i];
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// ルートノードの'files'ノードを取得
        /// </summary>
        /// <returns>結果の'files'ノード</returns>
        public XmlNode GetFilesNode()
        {
            //ドキュメント要素ノード
            XmlNode root = XMLDocument == null ? null : XMLDocument.SelectSingleNode("/folderinfo");
            // A missing document or root gives a null list, which GetNode turns into null and the
            // check below turns into an exception.
            XmlNodeList childNodes = root == null ? null : root.ChildNodes;
            //ファイルリストノード
            XmlNode files = GetNode(childNodes, "files");
            if (files == null)
            {
                // Thrown when the root is missing or has no 'files' child, for example a
                // well-formed file with some other layout.
                throw new InvalidOperationException(Resources.MessageXMLFormatError);
            }
            return files;
        }
        #endregion
    }
}
