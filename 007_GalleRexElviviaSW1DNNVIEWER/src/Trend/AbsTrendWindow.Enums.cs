using System.Windows.Forms;
using System.Drawing.Imaging;

using Microsoft.VisualBasic;
using C1.Win.C1FlexGrid;


using GalleRex.Elvivia.SW1DNN_VIEWER;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;


namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend
{
    /// <summary>IColeiM-hHBdlό</summary>
    public partial class AbsTrendWindow : AbsMonitorWindow
    {
        /// <summary>STOOg</summary>
        protected enum LoggingListColumnIndex
        {
            /// <summary>wb_</summary>
            Header = 0,
            /// <summary>f[^</summary>
            DataName = 1,
            /// <summary>Jê</summary>
            CursorInfo = 2,
            /// <summary>t@C</summary>
            FileName = 3,
            /// <summary>\Üú½ÛÌêÔ</summary>
            IndexInShowSignals = 4,
            /// <summary>pMÔ</summary>
            SignalConfigNo = 5,
            /// <summary>óóp</summary>
            Empty = 6,
        }

        /// <summary>mü[xÀÞ</summary>
        protected enum NodeLevel
        {
            /// <summary>eÌÏÃj[h</summary>
            Parent,
            /// <summary>qÌÏÃj[h</summary>
            Child,
            /// <summary>ùè</summary>
            None = -1,
        }

        /// <summary>XV^[</summary>
        private enum UpdatePattern
        {
            /// <summary>p^[AF\åÌÝ,JEgs`</summary>
            PatternA,
            /// <summary>p^[BF\åEL[Ì,JEgs`</summary>
            PatternB,
            /// <summary>p^[CF\Ìåê,JEgs`</summary>
            PatternC,
            /// <summary>p^[DF\åÌÝ,JEg</summary>
            PatternD,
            /// <summary>p^[EF\åEL[Ì,JEg</summary>
            PatternE,
            /// <summary>p^[FF\Ìåê,JEg</summary>
            PatternF,
            /// <summary>p^[GF\åÌÝ,JEg,æÊÉÌ¦Èê</summary>
            PatternG,
            /// <summary>p^[HF\åEL[Ì,JEg,æÊÉÌ¦Èê</summary>
            PatternH,
            /// <summary>p^[IF\Ìåê,JEg,æÊÉÌ¦Èê</summary>
            PatternI
        }
    }
}
