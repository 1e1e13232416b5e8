/*
 * Holds one received event record: an ID, a version, a bit-coded file type and a project name,
 * plus two Hashtables for events and log data and an optional BinaryExtendedInformation.
 * ResponseData only stores what callers assign. Its Hashtables are created with the object and
 * exposed without setters, so callers fill them in place. BinaryExtendedInformation decodes a
 * 16-bit flag word once, in its constructor, into read-only booleans.
 */
using System;


namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.RealTime
{
    /// <summary>
    /// 取得したイベントデータを保持するクラス。
    /// </summary>
    public class ResponseData
    {
        private string _Id = string.Empty;
        private int _Version;
        private int _FileType;

        private string _ModelName = string.Empty;

        /// <summary>
        /// These tables are created with the object and never replaced, so EventList and LogData
        /// never return null, and entries are added through the getters.
        /// </summary>
        private System.Collections.Hashtable _EventList = new System.Collections.Hashtable();
        private System.Collections.Hashtable _LogData = new System.Collections.Hashtable();
        /// <summary>
        /// Stays null until Extra is assigned, so readers must check it before use.
        /// </summary>
        private BinaryExtendedInformation _ExtendedInformation;

        /// <summary>
        /// Leaves Version and Type at 0, the strings empty and Extra null.
        /// </summary>
        public ResponseData()
        {
        }

        /// <summary>
        /// 受信イベントID
        /// </summary>
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// バージョン。
        /// </summary>
        public int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
        /// <summary>
        /// ファイルの形式。ビット列で判別。
        /// </summary>
        public int Type
        {
            // Stored as given; this class does not decode or check any of its bits.
            get { return _FileType; }
            set { _FileType = value; }
        }
        /// <summary>
        /// プロジェクト名称。
        /// </summary>
        public string ModelName
        {
            get { return _ModelName; }
            set { _ModelName = value; }
        }

        /// <summary>
        /// Unlike the flag properties, Extra has a public setter, so the whole information object
        /// can be replaced but its flags cannot be edited.
        /// </summary>
        public BinaryExtendedInformation Extra
        {
            get
            {
                return _ExtendedInformation;
            }
            set
            {
                _ExtendedInformation = value;
            }
        }

        /// <summary>
        /// イベント一覧。
        /// </summary>
        public System.Collections.Hashtable EventList
        {
            get { return _EventList; }
        }
        /// <summary>
        /// ログ情報。
        /// </summary>
        public System.Collections.Hashtable LogData
        {
            get { return _LogData; }
        }
    }

    public class BinaryExtendedInformation
    {
        private bool _IsInsidedEventList;
        private bool _IsInsidedDataList;
        private bool _IsInsidedLogTime;
        private bool _IsInsidedNanoTime;
        private bool _IsInsidedEventName;
        private bool _IsInsidedComment;

        public bool IsInsidedEventList
        {
            get
            {
                return _IsInsidedEventList;
            }
            // The setters are private, so the flags cannot change after construction.
            private set
            {
                _IsInsidedEventList = value;
            }
        }
        public bool IsInsidedDataList
        {
            get
            {
                return _IsInsidedDataList;
            }
            private set
            {
                _IsInsidedDataList = value;
            }
        }
        public bool IsInsidedLogTime
        {
            get
            {
                return _IsInsidedLogTime;
            }
            private set
            {
                _IsInsidedLogTime = value;
            }
        }
        public bool IsInsidedNanoTime
        {
            get
            {
                return _IsInsidedNanoTime;
            }
            private set
            {
                _IsInsidedNanoTime = value;
            }
        }
        public bool IsInsidedEventName
        {
            get
            {
                return _IsInsidedEventName;
            }
            private set
            {
                _IsInsidedEventName = value; ;
            }
        }
        public bool IsInsidedComment
        {
            get
            {
                return _IsInsidedComment;
            }
            private set
            {
                _IsInsidedComment = value;
            }
        }

        /// <summary>
        /// Each flag is one bit of extendedValue. For example, 0xC012 sets DataList (0x8000),
        /// EventList (0x4000), Comment (0x10) and NanoTime (0x2), and leaves EventName false. Other
        /// bits, such as 0x4 or 0x1, are ignored.
        /// </summary>
        public BinaryExtendedInformation(ushort extendedValue)
        {
            IsInsidedDataList = (((extendedValue & 0x8000) == 0) ? false : true);
            IsInsidedEventList = (((extendedValue & 0x4000) == 0) ? false : true);
            IsInsidedComment = (((extendedValue & 0x10) == 0) ? false : true);
            IsInsidedEventName = (((extendedValue & 0x8) == 0) ? false : true);
            IsInsidedNanoTime = (((extendedValue & 0x2) == 0) ? false : true);
            // This flag is not read from any bit, so log time is reported as present for every
            // value.
            IsInsidedLogTime = true;
        }
    }
}
