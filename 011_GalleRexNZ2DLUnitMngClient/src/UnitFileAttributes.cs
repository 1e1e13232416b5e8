using System;

namespace GalleRex.NZ2DL.UnitMngClient {

    /// <summary>
    /// ファイル属性. The values are those of part 012's UnitFileAttributes, so its attributes
    /// carry over by a cast.
    /// </summary>
    [Flags]
    public enum UnitFileAttributes {
        Directory = 0x08,
    }
}
