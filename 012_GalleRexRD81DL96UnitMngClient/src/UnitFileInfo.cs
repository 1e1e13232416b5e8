/*
 * Holds one file's name, size, last write time and attributes as passed to the constructor, and
 * returns them unchanged through read-only properties that no member here changes after
 * construction.
 */
using System;

namespace GalleRex.RD81DL96.UnitMngClient {

    /// <summary>
    /// ファイル情報。
    /// </summary>
    public class UnitFileInfo {

        private string PropName;

        /// <summary>
        /// Held as a long, so sizes beyond the int range fit.
        /// </summary>
        private long PropLength;

        private DateTime PropLastWriteTime;

        private UnitFileAttributes PropAttributes;

        /// <summary>
        /// コンストラクトする。
        /// </summary>
        /// <param name="name">ファイル名。</param>
        /// <param name="length">ファイルサイズ。</param>
        /// <param name="lastWriteTime">更新時刻。</param>
        /// <param name="attributes">属性。</param>
        public UnitFileInfo(string name, long length, DateTime lastWriteTime, UnitFileAttributes attributes) {
            // Each value is stored as given, with no checks: a null name or a negative length is
            // kept and returned later.
            PropName = name;
            PropLength = length;
            PropLastWriteTime = lastWriteTime;
            PropAttributes = attributes;
        }

        /// <summary>
        /// ファイル名。
        /// </summary>
        public string Name {
            get {
                return PropName;
            }
        }

        /// <summary>
        /// ファイルサイズ。
        /// </summary>
        public long Length {
            get {
                return PropLength;
            }
        }

        /// <summary>
        /// 更新時刻。
        /// </summary>
        public DateTime LastWriteTime {
            get {
                // Returned with the Kind the caller gave it; no conversion to local or UTC time is
                // made here.
                return PropLastWriteTime;
            }
        }

        /// <summary>
        /// 属性。
        /// </summary>
        public UnitFileAttributes Attributes {
            get {
                return PropAttributes;
            }
        }
    }
}
