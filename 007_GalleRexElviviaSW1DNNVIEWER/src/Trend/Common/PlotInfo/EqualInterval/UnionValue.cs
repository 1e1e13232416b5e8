/*
 * Lays integer, byte, float and double views over the same bytes starting at offset zero, so
 * writing one field and reading another reinterprets the same bits.
 */
using System;
using System.Runtime.InteropServices;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval
{
    /// <summary>
    /// 共用体の定義(for DevMem)
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct UnionValue
    {
        [FieldOffset(0)]
        public System.Int16 sType;
        [FieldOffset(0)]
        public System.UInt16 wType;
        [FieldOffset(0)]
        public System.Int32 lType;
        [FieldOffset(0)]
        public System.UInt32 dwType;
        [FieldOffset(0)]
        public System.Byte ucType;
        [FieldOffset(0)]
        public System.Single fType;
        [FieldOffset(0)]
        public System.Double dType;
        /// <summary>
        /// Starts at offset 7, the last byte of the 8-byte dType, so it overlaps only the double.
        /// </summary>
        [FieldOffset(7)]
        public System.Char cType;
    }
}
