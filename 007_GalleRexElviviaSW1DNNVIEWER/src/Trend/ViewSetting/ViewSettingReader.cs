using System.Collections.Generic;
using System.Drawing;
using System.Xml;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting
{
  /// <summary>
  /// Read view setting xml
  /// </summary>
  public class ViewSettingReader
  {
    /// <summary>
    /// view setting xml document.
    /// </summary>
    private XmlDocument xmlDocument;

    /// <summary>
    /// XPath of trend node.
    /// </summary>
    private readonly string trendNodeXPath = "Trend";

    /// <summary>
    /// XPath of real-time equipment control info node.
    /// </summary>
    private readonly string realTimeECInfoNodeXPath = "RealTimeECInfo";

    /// <summary>
    /// XPath of bitmap node.
    /// </summary>
    private readonly string bitmapNodeXPath = "Preview/Bitmap";

    /// <summary>
    /// constructor of ViewSettingReader.
    /// </summary>
    /// <param name="xmlDocument">view setting xml document</param>
    public ViewSettingReader(XmlDocument xmlDocument)
    {
      this.xmlDocument = xmlDocument;
    }

    /// <summary>
    /// Read trend window setting from view setting xml
    /// </summary>
    /// <param name="groupSetting">trend window setting</param>
    /// <param name="conflicting">Is there any conflict with the current condition?</param>
    /// <returns>Succeed : true, Failed : false</returns>
    public bool ReadTrend(GroupSetting groupSetting, out bool conflicting)
    {
      conflicting = false;

      try
      {
        // A missing Trend node, or more than one, gives false and leaves groupSetting unchanged.
        XmlNode trendNode = GetTrendNode();
        if (trendNode == null)
        {
          return false;
        }

        WindowSettingReader reader = new WindowSettingReader();
        WindowSettingReader.Conflict conf;
        reader.ReadGroupSetting(trendNode, groupSetting, out conf);

        // Only a signal conflict is passed back to the caller; other conflict flags from the
        // reader are ignored.
        if ((conf & WindowSettingReader.Conflict.Signals) != 0)
        {
          conflicting = true;
        }

        return true;
      }
      catch
      {
      }

      return false;
    }

    /// <summary>
    /// Read real-time equipment control info window setting from view setting xml
    /// </summary>
    /// <param name="graphPropGroupSetting">graph property group setting</param>
    /// <param name="conflicting">Is there any conflict with the current condition?</param>
    /// <returns>Succeed : true, Failed : false</returns>
    public bool ReadRealTimeECInfo(GroupSetting graphPropGroupSetting, out bool conflicting)
    {
      conflicting = false;

      try
      {
        // The RealTimeECInfo node is looked up inside the Trend node, not beside it.
        XmlNode realTimeECInfoNode = GetRealTimeECInfoNode();
        if (realTimeECInfoNode == null)
        {
          return false;
        }

        WindowSettingReader reader = new WindowSettingReader();
        WindowSettingReader.Conflict conf;
        reader.ReadGroupSetting(realTimeECInfoNode, graphPropGroupSetting, out conf);

        if ((conf & WindowSettingReader.Conflict.Signals) != 0)
        {
          conflicting = true;
        }

        return true;
      }
      catch
      {
      }

      return false;
    }

    /// <summary>
    /// Read show signal config nos from view setting xml
    /// </summary>
    /// <returns>system of definition no. show : system of definition no..</returns>
    public List<long> ReadShowSignalConfigNos()
    {
      // Unlike the other reads there is no try here, so an exception from WindowSettingReader
      // reaches the caller; a missing or duplicated Trend node returns null, not an empty list.
      XmlNode trendNode = GetTrendNode();
      if (trendNode == null)
      {
        return null;
      }

      WindowSettingReader reader = new WindowSettingReader();

      return reader.ReadShowSignalConfigNos(trendNode);
    }

    /// <summary>
    /// Read preview image from view setting xml
    /// </summary>
    /// <param name="bitmap">bitmap.</param>
    /// <returns>Succeed : true, Failed : false</returns>
    public bool ReadPreview(out Bitmap bitmap)
    {
      // bitmap stays null whenever false is returned.
      bitmap = null;

      try
      {
        XmlNode imageNode = GetPreviewImageNode();
        if (imageNode == null)
        {
          return false;
        }

        bitmap = BitmapUtil.ConvertStringToBitmap(imageNode.InnerText);

        return true;
      }
      catch
      {
      }

      return false;
    }

    /// <summary>
    /// Get trend node
    /// </summary>
    /// <returns>trend node</returns>
    private XmlNode GetTrendNode()
    {
      try
      {
        // Assumes the first child of the root element is the ViewSetting node. A missing level
        // throws and is caught, so the result is null.
        XmlNodeList trendNodes = xmlDocument.DocumentElement.FirstChild.SelectNodes(trendNodeXPath);
        // Exactly one match is required; zero matches or duplicates are treated as no node.
        if (trendNodes.Count == 1)
        {
          return trendNodes[0];
        }
      }
      catch
      {
      }

      return null;
    }

    /// <summary>
    /// Get preview image node
    /// </summary>
    /// <returns>preview image node</returns>
    private XmlNode GetPreviewImageNode()
    {
      try
      {
        // Like the Trend lookup, the Bitmap node is searched relative to ViewSetting, and only a
        // single match counts.
        XmlNodeList bitmapNodes = xmlDocument.DocumentElement.FirstChild.SelectNodes(bitmapNodeXPath);
        if (bitmapNodes.Count == 1)
        {
          return bitmapNodes[0];
        }
      }
      catch
      {
      }

      return null;
    }

    /// <summary>
    /// Get real-time equipment control info node
    /// </summary>
    /// <returns>real-time equipment control info node</returns>
    private XmlNode GetRealTimeECInfoNode()
    {
      try
      {
        XmlNode xmlNode = GetTrendNode();
        // If there is no Trend node, xmlNode is null and this call throws; the catch turns that
        // into a null result.
        XmlNodeList realTimeECInfoNodes = xmlNode.SelectNodes(realTimeECInfoNodeXPath);

        if (realTimeECInfoNodes.Count == 1)
        {
          return realTimeECInfoNodes[0];
        }
      }
      catch
      {
      }

      return null;
    }
  }
}
