/*
 * Device code filled and read by CDZClientlib2's conversion methods; wDevModInfo packs bit number,
 * digit count minus one and index number.
 */
namespace GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib.DZStruct
{
    /// <summary>
    /// RCPU / FX5CPU のデバイスコード。wDevModInfo はビット番号(0-5)、桁数-1(6-9)、インデックス番号(10-15)。
    /// </summary>
    public class EDeviceName2
    {
        public byte cDevCode;
        public byte cExtCode;
        public ushort wDevNo;
        public uint wExtNo;
        public ushort wDevMod;
        public ushort wDevModInfo;
        public byte wExtMod;
        public byte wExtModInfo;
    }
}
