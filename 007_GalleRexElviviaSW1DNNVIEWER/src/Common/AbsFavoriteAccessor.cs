/*
 * Abstract base for favorite handlers that test, compare, describe and restore monitor windows
 * from their saved XML nodes. Subclasses supply the matching, tooltip, location and restore logic,
 * while the shared static helpers build XML elements, find child nodes and compare attributes.
 * Subclasses also inherit a whole-file reader.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using System.Windows.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    public abstract class AbsFavoriteAccessor
    {
        public abstract bool IsMath(XmlNode monitorNode);
        public abstract bool IsSame(XmlNode monitorNodeA, XmlNode monitorNodeB);
        public abstract string GetToolTipText(XmlNode monitorNode);
        public abstract AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out bool isCancel);
        public abstract LocationOfFile[] GetLocation(XmlNode monitorNode);
        public abstract bool CheckDotNetFrameworkVersion4(XmlNode monitorNode);
        public abstract bool CheckRecoverWindowECBS(XmlNode monitorNode);
        /// <summary>
        /// Adds one attribute per table entry. Keys and values are cast with "as", so a non-string
        /// value becomes a null attribute value. Hashtable enumeration order is unspecified, so
        /// attribute order can differ between calls.
        /// </summary>
        public static XmlElement ParseElement(XmlDocument xmlDoc, string elementName, Hashtable attibutes)
        {
            XmlElement element = xmlDoc.CreateElement(elementName);
            XmlAttribute attribute;
            foreach (DictionaryEntry de in attibutes)
            {
                attribute = xmlDoc.CreateAttribute(de.Key as string);
                attribute.Value = de.Value as string;
                element.Attributes.Append(attribute);
            }
            return element;
        }
        /// <summary>
        /// Scans only direct children and returns the first whose Name matches exactly
        /// (case-sensitive). Returns null when none matches.
        /// </summary>
        public static XmlNode GetXmlChildNode(XmlNode parentNode, string childName)
        {
            for (int i = 0; i < parentNode.ChildNodes.Count; i++)
            {
                if (parentNode.ChildNodes[i].Name.Equals(childName))
                {
                    return parentNode.ChildNodes[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Two absent attributes count as equal, and so do two null values. When only one side is
        /// absent or null, the result is false. Otherwise the values are compared with
        /// case-sensitive string equality.
        /// </summary>
        protected static bool CompareAttribute(XmlAttribute attributeA, XmlAttribute attributeB)
        {
            if (attributeA == null && attributeB == null)
            {
                return true;
            }
            if (attributeA == null && attributeB != null || attributeA != null && attributeB == null)
            {
                return false;
            }
            if (attributeA.Value == null && attributeB.Value == null)
            {
                return true;
            }
            if (attributeA.Value == null && attributeB.Value != null || attributeA.Value != null && attributeB.Value == null)
            {
                return false;
            }
            return attributeA.Value.Equals(attributeB.Value);
        }
        protected byte[] ReadFile(string filePath)
        {
            byte[] bytes = null;
            // FileShare.ReadWrite lets the file be opened even while another process holds it open
            // for writing.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (BinaryReader br = new System.IO.BinaryReader(fs))
                {
                    // Reads the whole file into memory in one call, with the stream length
                    // narrowed to int.
                    bytes = br.ReadBytes((int)fs.Length);
                }
            }
            return bytes;
        }
    }
}
