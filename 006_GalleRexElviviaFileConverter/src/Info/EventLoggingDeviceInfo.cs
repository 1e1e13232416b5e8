/*
 * Holds one event-logging entry: a number, a device or label name, and a value kept as text. Clone
 * gives a separate instance with the same three values.
 */
using System;

namespace GalleRex.Elvivia.FileConverter.Info
{
    /// <summary>
    /// イベントロギング デバイス/値情報クラス
    /// </summary>
    public class EventLoggingDeviceInfo : ICloneable
    {
        #region 変数

        /// <summary>
        /// No 変数
        /// </summary>
        private ushort _dataNumber = ushort.MinValue;

        /// <summary>
        /// デバイス/ラベル名 変数
        /// </summary>
        private string _dataName = string.Empty;

        /// <summary>
        /// 値 変数
        /// </summary>
        private string _value = "0";
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public EventLoggingDeviceInfo()
        {
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// No プロパティ
        /// </summary>
        public ushort DataNumber
        {
            // DataNumber is a ushort, so its range is 0 to 65535; it starts at 0.
            get
            {
                return _dataNumber;
            }
            set
            {
                _dataNumber = value;
            }
        }

        /// <summary>
        /// データ名 プロパティ
        /// </summary>
        public string DataName
        {
            get
            {
                return _dataName;
            }
            set
            {
                // Setters store what they are given with no check, so DataName and Value can
                // become null even though they start as empty and "0".
                _dataName = value;
            }
        }

        /// <summary>
        /// 値 プロパティ
        /// </summary>
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// クローンを作成します。
        /// </summary>
        public object Clone()
        {
            // Copies go through the property setters; sharing the string references is harmless
            // because strings are immutable, so changing one instance's properties never alters
            // the other's.
            return new EventLoggingDeviceInfo()
            {
                DataNumber = _dataNumber,
                DataName = _dataName,
                Value = _value
            };
        }

        #endregion
    }
}
