/*
 * Holds header values: two hashtables created with the object and exposed without setters, a
 * module description, a model name, and a set of presence flags. BinaryExtendedInformation decodes
 * those flags from one 16-bit value, and its constructor is the only way to set them.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.HistFileAccessor;
using System.Collections;


namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event.Hisotrical
{
    public class BinaryHeader
	{
        public Hashtable EventList
        {
            get
            {
                return  eventList;
            }
        }

        public Hashtable LogData
        {
            get
            {
                return  logData;
            }
        }
		
		/// <summary>
		/// Both tables exist from construction and are never replaced, so callers fill them through
		/// the getters. Keys and values are untyped.
		/// </summary>
		private Hashtable eventList = new Hashtable();
		private Hashtable logData = new Hashtable();
		private ModuleInfo module;
        public ModuleInfo Module
        {
            get
            {
                return module;
            }
            set
            {
                module = value;
            }
        }
		
		private string modelName;
        public string ModelName
        {
            get
            {
                return modelName;
            }
            set
            {
                modelName = value;
            }
        }

        private BinaryExtendedInformation extendedInformation;
        public BinaryExtendedInformation Extra
        {
            get
            {
                return extendedInformation;
            }
            set
            {
                extendedInformation = value;
            }
        }
	}
	
	/// <summary>
	/// Presence flags with private setters, so their values are fixed once the constructor has
	/// decoded them.
	/// </summary>
	public class BinaryExtendedInformation
	{
        private bool isInsidedEventList;
        public bool IsInsidedEventList
        {
            get
            {
                return isInsidedEventList;
            }
            private set
            {
                isInsidedEventList = value;
            }
        }

        private bool isInsidedDataList;
        public bool IsInsidedDataList
        {
            get
            {
                return isInsidedDataList;
            }
            private set
            {
                isInsidedDataList = value;
            }
        }

        private bool isInsidedLogTime;
        public bool IsInsidedLogTime
        {
            get
            {
                return isInsidedLogTime;
            }
            private set
            {
                isInsidedLogTime = value;
            }
        }

        private bool isInsidedNanoTime;
        public bool IsInsidedNanoTime
        {
            get
            {
                return isInsidedNanoTime;
            }
            private set
            {
                isInsidedNanoTime = value;
            }
        }

        private bool isInsidedEventName;
        public bool IsInsidedEventName
        {
            get
            {
                return isInsidedEventName;
            }
            private set
            {
                isInsidedEventName = value;
            }
        }

        private bool isInsidedComment;
        public bool IsInsidedComment
        {
            get
            {
                return isInsidedComment;
            }
            private set
            {
                isInsidedComment = value;
            }
        }

        /// <summary>
        /// Each flag tests one bit: 0x8000 data list, 0x4000 event list, 0x10 comment, 0x8 event
        /// name, 0x2 nano time. Other bits are ignored, and the log time flag is true whatever the
        /// value. Example: 0xC002 sets data list, event list and nano time to true, and comment and
        /// event name to false.
        /// </summary>
        public BinaryExtendedInformation(ushort extendedValue)
        {
            IsInsidedDataList = ((extendedValue & 0x8000) != 0x0);
            IsInsidedEventList = ((extendedValue & 0x4000) != 0x0);
            IsInsidedComment = ((extendedValue & 0x10) != 0x0);
            IsInsidedEventName = ((extendedValue & 0x8) != 0x0);
            IsInsidedNanoTime = ((extendedValue & 0x2) != 0x0);

			//常時True
            IsInsidedLogTime = true;
        }
	}
}
