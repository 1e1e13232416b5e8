/*
 * Reads and writes the text of named child elements and attributes of an XmlNode, turning every
 * exception into a null or false result instead of letting it reach the caller. The getters return
 * null when the node, name or child is missing. The setters create the missing child or attribute
 * through the given XmlDocument and then overwrite its text.
 */
using System;
using System.Xml;
#region using

#endregion using

#region namespace
namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common.Xml
{
	internal static class XmlUtil
	{
		public static string GetXmlElement( XmlNode parentNode ,string childName )
		{
			if( parentNode == null || childName == null )
			{
				return null;
			}

			XmlNode childNode = null;
			try
			{
				// Any exception raised while looking up the child is caught below, so callers only
				// ever see a null result.
				childNode = AbsFavoriteAccessor.GetXmlChildNode(parentNode, childName);
				if( childNode == null )
				{
					return null;
				}
			}
			catch( Exception )
			{
				// A failed lookup is indistinguishable from a missing child; both yield null.
				return null;
			}
			return childNode.InnerText;
		}

		public static string GetXmlAttribute( XmlNode parentNode ,string childName )
		{
			if( parentNode == null || childName == null )
			{
				return null;
			}

			XmlAttribute childAttribute = null;
			try
			{
				// XmlNode.Attributes is null for nodes that are not elements, so the indexer
				// throws, and the catch below turns that into a null result.
				childAttribute = parentNode.Attributes[childName];
				if( childAttribute == null )
				{
					return null;
				}
			}
			catch( Exception )
			{
				return null;
			}
			return childAttribute.InnerText;
		}

		public static bool SetXmlElement( XmlDocument xmlDoc, XmlNode parentNode ,string childName ,string value )
		{
			// An empty string is accepted as a value; only null is rejected, so an element can be
			// cleared to no text but not removed here.
			if( parentNode == null || childName == null || value == null )
			{
				return false;
			}

			XmlNode childNode = null;
			XmlElement xmlElement = null;

			try
			{
				childNode = AbsFavoriteAccessor.GetXmlChildNode(parentNode, childName);
				if( childNode == null )
				{
					// A missing child can only be created when an XmlDocument is supplied; with
					// xmlDoc null the call fails with false rather than throwing. A new element is
					// appended after the parent's existing children.
					if( xmlDoc == null
						|| ((xmlElement = xmlDoc.CreateElement(childName)) == null)
						|| ((childNode = parentNode.AppendChild( xmlElement)) == null))
					{
						return false;
					}
				}
				// Setting InnerText replaces all existing content of the child, including nested
				// elements, with a single text node.
				childNode.InnerText = value;
			}
			catch( Exception )
			{
				return false;
			}
			return true;
		}

		public static bool SetXmlAttribute( XmlDocument xmlDoc, XmlNode parentNode ,string childName ,string value )
		{
			if( parentNode == null || childName == null || value == null )
			{
				return false;
			}

			XmlAttribute childAttribute = null;

			try
			{
				childAttribute = parentNode.Attributes[childName];
				if( childAttribute == null )
				{
					// As with elements, a missing attribute is created and appended only when
					// xmlDoc is given; otherwise false is returned.
					if( xmlDoc == null
						|| (( childAttribute = xmlDoc.CreateAttribute( childName)) == null)
						|| (parentNode.Attributes.Append( childAttribute) == null))
					{
						return false;
					}
				}
				childAttribute.InnerText = value;
			}
			catch( Exception )
			{
				return false; 
			}
			return true;
		}
	}
}
#endregion namespace
