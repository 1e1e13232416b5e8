/*
 * Six flag words read in order by WorkDevice104Read: three for the direct side, three for the
 * other side.
 */
namespace GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib.DZStruct
{
    /// <summary>
    /// システム領域0x104番からの値：自系・他系の状態、エラー、動作フラグ
    /// </summary>
    public class STWORKDEVICE_NO104
    {
        public ushort wDirectStateFlg;
        public ushort wDirectErrFlg;
        public ushort wDirectMoveFlg;
        public ushort wOtherStateFlg;
        public ushort wOtherErrFlg;
        public ushort wOtherMoveFlg;
    }
}
