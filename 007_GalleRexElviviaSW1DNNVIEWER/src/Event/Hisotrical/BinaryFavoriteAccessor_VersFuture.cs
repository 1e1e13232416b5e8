/*
 * Handles saved favorite entries whose event format this build recognizes only by name, and
 * refuses to restore them. The base class matches a monitor node whose first child is an "event"
 * element with the expected type and a format attribute equal to GetFormatType().ToString(). The
 * Binary subclass fixes that format. Restoring shows an information message and yields no window.
 */
using System;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Event;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    /// <summary>
    /// Favoriteファイルからの読み込みが違うバージョンだった場合に担当してくれるクラスです。
    /// </summary>
    internal class AbsFavoriteAccessorVersFuture : AbsFavoriteAccessor
    {
        /// <summary>
        /// Subclasses override this to pick the format string that IsMath compares against; the
        /// base value is Unknown.
        /// </summary>
        protected virtual Definition.FormatType GetFormatType() {
            return(Definition.FormatType.Unknown);
        }

        public AbsFavoriteAccessorVersFuture() 
        {
        }

        public override bool IsMath(System.Xml.XmlNode monitorNode) { 
            bool isMath = false;
            // A node without children, or without the type or format attribute, throws inside the
            // try and so counts as no match.
            try {
                if ( monitorNode.FirstChild.Name.Equals( "event" )){
                    string eventStr = monitorNode.FirstChild.Attributes["type"].Value;
                    string formatStr = monitorNode.FirstChild.Attributes["format"].Value;
                    if( eventStr.Equals(Definition.EventType) && formatStr.Equals( GetFormatType().ToString() )) {
                         isMath = true;
                    }
                }
                  
            } catch ( System.Exception ) {
                //例外時は falseにする。
            }
            return( isMath );
        
        }
        /// <summary>
        /// コントロールファイルドで指定された名前で、合致するファイルアクセサを返します。
        /// ファイルアクセサは、自分のバージョンに合ったものを返します。
        /// </summary>
        virtual protected AbsFileAccessor GetFileAccessor() {
            return(null);
        }

        public override GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms.AbsMonitorWindow RecoverWindow(System.Windows.Forms.Control ownerForm, System.Xml.XmlNode monitorNode, out bool isCancel) { 
            // The caller gets null with isCancel false once the message box call returns, so
            // nothing is restored but the load is not cancelled.
            isCancel = false;
            MessageBoxEx.Show(Program.ThisApplication, 
                Resources.MessageThisComesFromFuture, 
                Define.VIEWER_TITLE,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return(null);
            
        }

    }

    /// <summary>
    /// Favoriteファイルからの読み込みが違うバージョンのバイナリ形式だった場合に担当するクラスです。
    /// </summary>
    internal class BinaryFavoriteAccessorVersFuture : AbsFavoriteAccessorVersFuture
    {
        protected override Definition.FormatType GetFormatType() {
            return(Definition.FormatType.Binary);
        }

        public BinaryFavoriteAccessorVersFuture()
        {
        }
    }
}
