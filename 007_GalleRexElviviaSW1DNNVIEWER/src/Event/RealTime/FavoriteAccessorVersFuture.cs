using System.Windows.Forms;
using System.Xml;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common.Forms;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime
{
    /// <summary>
    /// お気に入りの取り込みクラス(リアルタイムイベント用、違うバージョンのお気に入り)
    /// </summary>
    class FavoriteAccessorVersFuture : FavoriteAccessor
    {
        /// <summary>
        /// 最初の子が type がリアルタイムイベントの "event" なら一致とする(バージョンは問わない。
        /// 同じバージョンのものは先に FavoriteAccessor が受け持つ)
        /// </summary>
        public override bool IsMath(XmlNode monitorNode)
        {
            // A missing first child or a missing "type" attribute throws NullReferenceException,
            // which the catch turns into "no match".
            try
            {
                return monitorNode.FirstChild.Name.Equals("event")
                    && monitorNode.FirstChild.Attributes["type"].Value.Equals(Definition.EventType);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ウィンドウは復元せず、違うバージョンのお気に入りであることを知らせる
        /// </summary>
        public override AbsMonitorWindow RecoverWindow(Control ownerForm, XmlNode monitorNode, out bool isCancel)
        {
            // isCancel stays false and null is returned: no window is restored, but loading is not
            // treated as cancelled.
            isCancel = false;
            MessageBoxEx.Show(Program.ThisApplication, Resources.MessageThisComesFromFuture, Define.VIEWER_TITLE,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            return null;
        }
    }
}
