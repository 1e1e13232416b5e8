/*
 * Ties restoring historical event favorites to the binary format: the base IsMath then accepts
 * only nodes whose format attribute is Binary, and RecoverWindow reads every location with a
 * BinaryFileAccessor.
 */
using System.Xml;

using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

using Define = GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using AbsFileAccessor = GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical.AbsFileAccessor;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    class BinaryFavoriteAccessor : AbsFavoriteAccessor
    {
        protected override Definition.FormatType GetFormatType()
        {
            return Definition.FormatType.Binary;
        }

        protected override AbsFileAccessor GetFileAccessor()
        {
            return new BinaryFileAccessor();
        }

        /// <summary>
        /// IsSame and GetToolTipText add nothing of their own and pass straight to the base
        /// implementation.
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
