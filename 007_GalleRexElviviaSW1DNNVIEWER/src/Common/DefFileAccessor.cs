/*
 * Reads an XML definition file and takes two settings from the attributes of a top-level
 * "glviewer" element: a culture string from "lang" and a code page number looked up from the
 * "encoding" name. Callers build it with a path, call Load, then read Culture and CodePage. Any
 * setting that is absent or fails to resolve keeps its initial value.
 */
using System;
using System.Text;
using System.Xml;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// 定義ファイルにアクセスするクラス
    /// </summary>
    class DefFileAccessor
    {
        // 定義値
        private string defFilePath = string.Empty;
        private string culture = string.Empty;
        private int codePage;

        /// <summary>
        /// culture
        /// </summary>
        public string Culture
        {
            get
            {
                return culture;
            }
        }

        /// <summary>
        /// コードページ
        /// </summary>
        public int CodePage
        {
            get
            {
                return codePage;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="defFilePath">定義ファイルパス</param>
        public DefFileAccessor(string defFilePath)
        {
            this.defFilePath = defFilePath;
        }

        /// <summary>
        /// 定義ファイルを読み込む
        /// </summary>
        /// <returns>true:成功 / false:失敗</returns>
        public bool Load()
        {
            bool result = false;
            XmlDocument xmlDoc;
            try
            {
                xmlDoc = new XmlDocument();
                // With no resolver, no external DTDs or entities are fetched while the file is
                // parsed.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(defFilePath);
                // Only direct children of the document are scanned, so a "glviewer" element nested
                // under another root is not read.
                foreach (XmlNode child in xmlDoc.ChildNodes)
                {
                    if ("glviewer" != child.LocalName)
                    {
                        continue;
                    }

                    foreach (XmlNode att in child.Attributes)
                    {
                        // Each attribute has its own try, so an unknown encoding name leaves
                        // codePage unchanged and the other attributes are still read.
                        try
                        {
                            if (att.LocalName.Equals("lang"))
                            {
                                culture = att.Value;
                            }
                            else if (att.LocalName.Equals("encoding"))
                            {
                                Encoding enc = Encoding.GetEncoding(att.Value);
                                codePage = enc.CodePage;
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // True once the file parses, even if no "glviewer" element or matching attribute
                // was found; false only when opening or parsing throws.
                result = true;
            }
            catch
            {
            }

            return result;
        }
    }
}
