/*
 * Specializes the favorite accessor base for the CSV format: it reports the Csv format type and
 * creates a CsvFileAccessor, while node comparison and tooltip text are passed straight to the
 * base class.
 */
using System.Xml;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// Favorite用のCSVアクセサ
    /// </summary>
    class CsvFavoriteAccessor : AbsFavoriteAccessor
    {
        protected override Definition.FormatType GetFormatType()
        {
            return Definition.FormatType.Csv;
        }

        protected override AbsFileAccessor GetFileAccessor()
        {
            return new CsvFileAccessor();
        }

        /// <summary>
        /// Overridden only to call the base, so the inherited comparison is used unchanged.
        /// </summary>
        public override bool IsSame(XmlNode monitorNodeA, XmlNode monitorNodeB)
        {
            return base.IsSame(monitorNodeA, monitorNodeB);
        }

        public override string GetToolTipText(XmlNode monitorNode)
        {
            return base.GetToolTipText(monitorNode);
        }
    }
}
