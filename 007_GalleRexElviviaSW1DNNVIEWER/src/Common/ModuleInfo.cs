/*
 * Reads one module entry from an XmlNode into read-only properties: four strings, two version
 * integers and a status-bar colour, each taken from a child element named by a
 * ModuleInfoManagement constant.
 */
using System.Drawing;
using System.Xml;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    /// <summary>
    /// モジュール情報（ModuleInfo ファイルの1要素）
    /// </summary>
    public class ModuleInfo
    {
        public string FileVersionString { get; private set; }
        public string Title { get; private set; }
        public string Type { get; private set; }
        public string Model { get; private set; }
        public int Version_Histrical { get; private set; }
        public int Version_Realtime { get; private set; }
        public Color StatusBarColor { get; private set; }

        /// <summary>
        /// 要素から読み込む（無い子要素は空文字列、0、既定色のまま）
        /// </summary>
        public ModuleInfo(XmlNode node)
        {
            FileVersionString = Text(node, ModuleInfoManagement.ELEMENTNAME_FILEVERSIONSTRING);
            Title = Text(node, ModuleInfoManagement.ELEMENTNAME_WINDOWTITLENAME);
            Type = Text(node, ModuleInfoManagement.ELEMENTNAME_TYPE);
            Model = Text(node, ModuleInfoManagement.ELEMENTNAME_MDOEL);
            // A missing or non-numeric version leaves 0, because TryParse sets its out value to 0
            // on failure; "2a" gives 0.
            int.TryParse(Text(node, ModuleInfoManagement.ELEMENTNAME_VERSION_HISTRICAL), out int hist);
            int.TryParse(Text(node, ModuleInfoManagement.ELEMENTNAME_VERSION_REALTIME), out int real);
            Version_Histrical = hist;
            Version_Realtime = real;
            string color = Text(node, ModuleInfoManagement.ELEMENTNAME_STATUSBARCOLOR);
            // Empty text means the system control colour. Other text goes to
            // ColorTranslator.FromHtml, such as "#FF8000" or a named colour like "Red".
            StatusBarColor = color.Length == 0 ? SystemColors.Control : ColorTranslator.FromHtml(color);
        }

        private static string Text(XmlNode node, string name)
        {
            // The name is an XPath relative to node, so only the first match counts, and InnerText
            // joins all text beneath it.
            XmlNode child = node.SelectSingleNode(name);
            return child == null ? string.Empty : child.InnerText;
        }
    }
}
