using System.Drawing;
using System.Xml;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting
{
  /// <summary>
  /// Write view setting xml
  /// </summary>
  public class ViewSettingWriter
  {
    /// <summary>
    /// view setting xml document.
    /// </summary>
    private XmlDocument xmlDocument;

    /// <summary>
    /// node name of view setting node.
    /// </summary>
    private readonly string viewSettingNodeName = "ViewSetting";

    /// <summary>
    /// node name of preview node.
    /// </summary>
    private readonly string previewNodeName = "Preview";

    /// <summary>
    /// node name of bitmap node.
    /// </summary>
    private readonly string bitmapNodeName = "Bitmap";

    /// <summary>
    /// constructor of ViewSettingWriter.
    /// </summary>
    /// <param name="xmlDocument">view setting document.</param>
    public ViewSettingWriter(XmlDocument xmlDocument)
    {
      // Keeps the caller's document; the ViewSetting node is created in it, and every later write
      // appends under that node.
      this.xmlDocument = xmlDocument;

      XmlElement viewSettingNode = this.xmlDocument.CreateElement(viewSettingNodeName);

      // Requires the document to already have a first child, the root; the ViewSetting node goes
      // directly beneath it, which is where the reader looks for it.
      this.xmlDocument.FirstChild.AppendChild(viewSettingNode);
    }

    /// <summary>
    /// Write trend window to xml
    /// </summary>
    /// <param name="groupSetting">trend window setting</param>
    /// <returns>Succeed : true, Failed : false</returns>
    public bool WriteTrend(GroupSetting groupSetting)
    {
      try
      {
        // The trend node is built in a scratch document first, because WindowSettingWriter appends
        // to a document of its own.
        XmlDocument comDoc = new XmlDocument();
        TrendWindowSetting windowSetting = new TrendWindowSetting();
        // Only the shown signals and group user settings are saved; cursor, scrollbar and group
        // config positions are left out of a view setting.
        windowSetting.OutShowSignals = true;
        windowSetting.OutGroupConfig = false;
        windowSetting.OutGroupUserSetting = true;
        windowSetting.OutScrollbarPosition = false;
        windowSetting.OutCursorPosition = false;
        windowSetting.OutMultiCursorPosition = false;
        windowSetting.OutIsShowMultiCursor = false;

        WindowSettingWriter writer = new WindowSettingWriter(windowSetting);

        writer.AppendChildTrend(comDoc, groupSetting);

        // A node from the scratch document cannot be appended here directly; ImportNode makes a
        // deep copy owned by this document.
        XmlNode trendNode = xmlDocument.ImportNode(comDoc.FirstChild, true);

        xmlDocument.FirstChild[viewSettingNodeName].AppendChild(trendNode);

        // Any failure is caught and reported as false, so the caller gets no exception; part of
        // the output may already be appended.
        return true;
      }
      catch
      {
      }

      return false;
    }

    /// <summary>
    /// Write real-time equipment control info window to xml
    /// </summary>
    /// <param name="groupSetting">trend window setting</param>
    /// <param name="graphPropGroupSetting">graph property group setting</param>
    /// <returns>Succeed : true, Failed : false</returns>
    public bool WriteRealTimeECInfo(GroupSetting groupSetting, GroupSetting graphPropGroupSetting)
    {
      try
      {
        XmlDocument comDoc = new XmlDocument();
        TrendWindowSetting windowSetting = new TrendWindowSetting();
        windowSetting.OutShowSignals = true;
        windowSetting.OutGroupConfig = false;
        windowSetting.OutGroupUserSetting = true;
        windowSetting.OutScrollbarPosition = false;
        windowSetting.OutCursorPosition = false;
        windowSetting.OutMultiCursorPosition = false;
        windowSetting.OutIsShowMultiCursor = false;

        WindowSettingWriter writer = new WindowSettingWriter(windowSetting);

        // Same output flags as WriteTrend, plus the similar-waveform-recognize monitor and flow
        // types and the graph property settings.
        writer.AppendChildTrend(comDoc, groupSetting,
            DATA_SCIENCE_MONITOR_TYPE.SIMILAR_WAVEFORM_RECOGNIZE_MONITOR,
            DATA_SCIENCE_FLOW_SETTING_TYPE.SIMILAR_WAVEFORM_RECOGNIZE, graphPropGroupSetting);

        XmlNode trendNode = xmlDocument.ImportNode(comDoc.FirstChild, true);

        xmlDocument.FirstChild[viewSettingNodeName].AppendChild(trendNode);

        return true;
      }
      catch
      {
      }

      return false;
    }

    /// <summary>
    /// Write preview to xml
    /// </summary>
    /// <param name="bitmap">preview bitmap</param>
    /// <returns>Succeed : true, Failed : false</returns>
    public bool WritePreview(Bitmap bitmap)
    {
      try
      {
        // Writes a Preview element whose Bitmap child holds the image as text; the reader looks
        // for the path Preview/Bitmap.
        XmlElement perviewNode = xmlDocument.CreateElement(previewNodeName);

        AppendPreviewImage(perviewNode, bitmap);

        xmlDocument.FirstChild[viewSettingNodeName].AppendChild(perviewNode);

        return true;
      }
      catch
      {
      }

      return false;
    }

    /// <summary>
    /// Append preview image to preview node.
    /// </summary>
    /// <param name="parentNode">preview node.</param>
    /// <param name="bitmap">preview bitmap</param>
    private void AppendPreviewImage(XmlNode parentNode, Bitmap bitmap)
    {
      XmlElement bitmapNode = xmlDocument.CreateElement(bitmapNodeName);
      // The image is stored as a string in a text node so it can round-trip through XML;
      // ConvertStringToBitmap restores it when reading.
      string bitmapString = BitmapUtil.ConvertBitmapToString(bitmap);
      bitmapNode.AppendChild(xmlDocument.CreateTextNode(bitmapString));
      parentNode.AppendChild(bitmapNode);
    }
  }
}
