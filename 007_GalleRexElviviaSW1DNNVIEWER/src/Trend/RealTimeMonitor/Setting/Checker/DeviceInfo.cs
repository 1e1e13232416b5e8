/*
 * Holds the result of taking apart one device name as a mutable record: the name in two forms,
 * flags for which notations the device allows, the number, bit, digit count, kind and maximum, the
 * text pieces cut from the name, and values handed on to code conversion and CF language
 * parameters. The class does no parsing or checking itself; other code fills every field through
 * plain properties. The constructor starts every string empty and every number, flag and kind at
 * zero, false or None. Clone builds a fresh instance through that constructor, then copies all 26
 * fields over.
 */
using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker
{
    public class DeviceInfo : ICloneable
    {
        /// <summary>
        /// デバイスの種類
        /// </summary>
        public enum deviceType : sbyte
        {
            /// <summary>
            /// デバイスなし
            /// </summary>
            None = 0,

            /// <summary>
            /// ビットデバイス
            /// </summary>
            Bit = 1,

            /// <summary>
            /// ワードデバイス
            /// </summary>
            Word = 2,

            /// <summary>
            /// ダブルワードデバイス
            /// </summary>
            DWord = 3
        }

        /// <summary>
        /// The two name fields are separate strings, and nothing in this class keeps them in step,
        /// so setting one leaves the other as it was.
        /// </summary>
        private string _strDevice;
        private string _strDeviceFormat;
        /// <summary>
        /// All five capability flags start false, so a fresh instance reports none of these
        /// notations as allowed until another part of the program sets them.
        /// </summary>
        private bool _bNormalOnly;
        private bool _bBitExpression;
        private bool _bIndexQualification;
        private bool _bDeviceDegit;
        private bool _bIndirectAssignment;

        //------------------------------
        private int _iDeviceNo;
        /// <summary>
        /// The documented ranges, bit 0-15 and digits 1-8, are not enforced by the setters, which
        /// store any int; a fresh instance holds 0 for both, and 0 lies outside the 1-8 digit
        /// range.
        /// </summary>
        private int _iDeviceBit;
        private int _iDeviceDegit;
        /// <summary>
        /// The enum is backed by sbyte and starts at None (0), the same value a default enum field
        /// would have.
        /// </summary>
        private deviceType _deviceType;
        /// <summary>
        /// Unsigned, so it cannot hold a negative maximum; it starts at 0.
        /// </summary>
        private uint _iDeviceMax;
        //*** ここまでは1文字目から最後までを解釈したもの ***
        private ushort _iExtensionDeviceNo;

        //*** ここからコード変換処理で引数にする変数 ***
        private byte _iIntermediateCodeDevice;
        /// <summary>
        /// The two intermediate code values are single bytes (0-255), while the two modification
        /// values below are ushort (0-65535).
        /// </summary>
        private byte _iIntermediateCodeExtension;
        private ushort _iDeviceModification;
        private ushort _iExtensionModification;

        //*** 取り出した文字列 ***
        private string _strDevicePartsLink;
        /// <summary>
        /// These strings are set independently of the numeric fields, so StrDevicePartsNo and
        /// IDeviceNo, for example, can disagree unless the caller sets both.
        /// </summary>
        private string _strDevicePartsDegit;
        private string _strDevicePartsNo;
        private string _strDevicePartsBit;

        //*** ここからCFランゲージパラメータの引数にする変数 ***
        private uint _iExtensionDeviceNo2;
        /// <summary>
        /// The CF parameter set uses other widths than the conversion set above: the extension
        /// number is uint rather than ushort, and the extension modification values are byte rather
        /// than ushort.
        /// </summary>
        private ushort _iDeviceModification2;
        private ushort _iDeviceModificationInfo2;
        /// <summary>
        /// As bytes these two hold only 0-255; assigning a wider value needs an explicit cast,
        /// which keeps only the low 8 bits.
        /// </summary>
        private byte _iExtensionModification2;
        private byte _iExtensionModificationInfo2;
        //------------------------------

        public DeviceInfo()
        {
            // Strings are set to "" rather than left at their null default, so a fresh instance
            // can be read, compared or concatenated without a null check.
            _strDevice = "";
            _strDeviceFormat = "";
            _bNormalOnly = false;
            _bBitExpression = false;
            _bIndexQualification = false;
            _bDeviceDegit = false;
            _bIndirectAssignment = false;
            _iDeviceNo = 0;
            _iDeviceBit = 0;
            _iDeviceDegit = 0;
            _deviceType = deviceType.None;
            _iDeviceMax = 0;
            _iExtensionDeviceNo = 0;
            _iIntermediateCodeDevice = 0;
            _iIntermediateCodeExtension = 0;
            _iDeviceModification = 0;
            _iExtensionModification = 0;
            _strDevicePartsLink = "";
            _strDevicePartsDegit = "";
            _strDevicePartsNo = "";
            _strDevicePartsBit = "";
            _iExtensionDeviceNo2 = 0;
            _iDeviceModification2 = 0;
            _iDeviceModificationInfo2 = 0;
            _iExtensionModification2 = 0;
            _iExtensionModificationInfo2 = 0;
        }

        /// <summary>
        /// デバイス名(大文字変換/連結演算子を除去のみ)
        /// </summary>
        public string StrDevice
        {
            get { return _strDevice; }
            set { _strDevice = value; }
        }

        /// <summary>
        /// デバイス名(明示的変更のみ変換)
        /// </summary>
        public string StrDeviceFormat
        {
            get { return _strDeviceFormat; }
            set { _strDeviceFormat = value; }
        }

        /// <summary>
        /// 標準デバイスのみ?
        /// </summary>
        public bool BNormalOnly
        {
            get { return _bNormalOnly; }
            set { _bNormalOnly = value; }
        }

        /// <summary>
        /// ワードデバイスのビット参照可能?
        /// </summary>
        public bool BBitExpression
        {
            get { return _bBitExpression; }
            set { _bBitExpression = value; }
        }

        /// <summary>
        /// 索引修飾可能?
        /// </summary>
        public bool BIndexQualification
        {
            get { return _bIndexQualification; }
            set { _bIndexQualification = value; }
        }

        /// <summary>
        /// デバイス桁数指定可能?
        /// </summary>
        public bool BDeviceDegit
        {
            get { return _bDeviceDegit; }
            set { _bDeviceDegit = value; }
        }

        /// <summary>
        /// 間接指定可能?
        /// </summary>
        public bool BIndirectAssignment
        {
            get { return _bIndirectAssignment; }
            set { _bIndirectAssignment = value; }
        }

        /// <summary>
        /// デバイス番号
        /// </summary>
        public int IDeviceNo
        {
            get { return _iDeviceNo; }
            set { _iDeviceNo = value; }
        }

        /// <summary>
        /// ビット位置(0-15)
        /// </summary>
        public int IDeviceBit
        {
            get { return _iDeviceBit; }
            set { _iDeviceBit = value; }
        }

        /// <summary>
        /// デバイス桁数(1-8)
        /// </summary>
        public int IDeviceDegit
        {
            get { return _iDeviceDegit; }
            set { _iDeviceDegit = value; }
        }

        /// <summary>
        /// デバイスの種類(Bit/Word/DWord)
        /// </summary>
        public deviceType DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        /// <summary>
        /// Stored and returned unchanged; no other member of this class compares IDeviceNo against
        /// it.
        /// </summary>
        public uint IDeviceMax
        {
            get { return _iDeviceMax; }
            set { _iDeviceMax = value; }
        }

        /// <summary>
        /// CFラダーの丸む（Macro拡張）のデバイス番号
        /// </summary>
        public ushort IExtensionDeviceNo
        {
            get { return _iExtensionDeviceNo; }
            set { _iExtensionDeviceNo = value; }
        }

        /// <summary>
        /// デバイス参照中間コードのデバイス種別No
        /// </summary>
        public byte IIntermediateCodeDevice
        {
            get { return _iIntermediateCodeDevice; }
            set { _iIntermediateCodeDevice = value; }
        }

        /// <summary>
        /// デバイス参照中間コードの拡張修飾No
        /// </summary>
        public byte IIntermediateCodeExtension
        {
            get { return _iIntermediateCodeExtension; }
            set { _iIntermediateCodeExtension = value; }
        }

        /// <summary>
        /// No range check: any ushort is kept as given and copied unchanged by Clone.
        /// </summary>
        public ushort IDeviceModification
        {
            get { return _iDeviceModification; }
            set { _iDeviceModification = value; }
        }

        public ushort IExtensionModification
        {
            get { return _iExtensionModification; }
            set { _iExtensionModification = value; }
        }

        /// <summary>
        /// The parts setters accept null, which replaces the empty default the constructor set;
        /// readers then see null instead of "".
        /// </summary>
        public string StrDevicePartsLink
        {
            get { return _strDevicePartsLink; }
            set { _strDevicePartsLink = value; }
        }

        public string StrDevicePartsDegit
        {
            get { return _strDevicePartsDegit; }
            set { _strDevicePartsDegit = value; }
        }

        public string StrDevicePartsNo
        {
            get { return _strDevicePartsNo; }
            set { _strDevicePartsNo = value; }
        }

        public string StrDevicePartsBit
        {
            get { return _strDevicePartsBit; }
            set { _strDevicePartsBit = value; }
        }

        /// <summary>
        /// A uint, so it can carry extension numbers above 65535, which IExtensionDeviceNo cannot.
        /// </summary>
        public uint IExtensionDeviceNo2
        {
            get { return _iExtensionDeviceNo2; }
            set { _iExtensionDeviceNo2 = value; }
        }

        public ushort IDeviceModification2
        {
            get { return _iDeviceModification2; }
            set { _iDeviceModification2 = value; }
        }

        public ushort IDeviceModificationInfo2
        {
            get { return _iDeviceModificationInfo2; }
            set { _iDeviceModificationInfo2 = value; }
        }

        public byte IExtensionModification2
        {
            get { return _iExtensionModification2; }
            set { _iExtensionModification2 = value; }
        }

        public byte IExtensionModificationInfo2
        {
            get { return _iExtensionModificationInfo2; }
            set { _iExtensionModificationInfo2 = value; }
        }

        /// <summary>
        /// Because every field is a value type or an immutable string, the copy shares no state
        /// that can change, so later setter calls on either instance do not affect the other.
        /// </summary>
        public object Clone()
        {
            // Every member is carried over, so the clone matches the original.
            return new DeviceInfo()
            {
                StrDevice = this._strDevice,
                StrDeviceFormat = this._strDeviceFormat,
                BNormalOnly = this._bNormalOnly,
                BBitExpression = this._bBitExpression,
                BIndexQualification = this._bIndexQualification,
                BDeviceDegit = this._bDeviceDegit,
                BIndirectAssignment = this._bIndirectAssignment,
                IExtensionDeviceNo = this._iExtensionDeviceNo,
                IIntermediateCodeDevice = this._iIntermediateCodeDevice,
                IIntermediateCodeExtension = this._iIntermediateCodeExtension,
                IDeviceModification = this._iDeviceModification,
                IExtensionModification = this._iExtensionModification,
                IExtensionDeviceNo2 = this._iExtensionDeviceNo2,
                IDeviceModification2 = this._iDeviceModification2,
                IDeviceModificationInfo2 = this._iDeviceModificationInfo2,
                IExtensionModification2 = this._iExtensionModification2,
                IExtensionModificationInfo2 = this._iExtensionModificationInfo2,
                IDeviceNo = this._iDeviceNo,
                IDeviceBit = this._iDeviceBit,
                IDeviceDegit = this._iDeviceDegit,
                DeviceType = this._deviceType,
                IDeviceMax = this._iDeviceMax,
                StrDevicePartsLink = this._strDevicePartsLink,
                StrDevicePartsDegit = this._strDevicePartsDegit,
                StrDevicePartsNo = this._strDevicePartsNo,
                StrDevicePartsBit = this._strDevicePartsBit
            };
        }
    }
}
