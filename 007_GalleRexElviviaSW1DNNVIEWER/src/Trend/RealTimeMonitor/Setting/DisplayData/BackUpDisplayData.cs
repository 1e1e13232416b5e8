/*
 * Keeps a backup of display settings: the selected tab, the device type chosen for timing and for
 * trigger, and four maps from device type to a formula index or data-type index. The constructor
 * seeds the two formula maps. Copy merges another instance into this one entry by entry, so the
 * two instances never share a dictionary. The map getters return the live dictionaries, so callers
 * that edit them change this instance directly.
 */
using System.Collections.Generic;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.DisplayData
{
    public class BackUpDisplayData
    {
        /// <summary>
        /// Starts at 0 because an int field defaults to 0; the constructor never sets it.
        /// </summary>
        private int backUpSelectTab;
        /// <summary>
        /// Both device types start as Bit, and Bit has a seeded index in each formula map, so the
        /// starting device type can be looked up in them at once.
        /// </summary>
        private DeviceInfo.deviceType backUpTimingDeviceType = DeviceInfo.deviceType.Bit;
        private DeviceInfo.deviceType backUpTriggerDeviceType = DeviceInfo.deviceType.Bit;
        /// <summary>
        /// One index per device type, kept apart for timing and trigger so each side holds its own
        /// choice for Bit and for Word.
        /// </summary>
        private Dictionary<DeviceInfo.deviceType, int> backUpTimingFormulaIndexMap = new Dictionary<DeviceInfo.deviceType, int>();
        private Dictionary<DeviceInfo.deviceType, int> backUpTriggerFormulaIndexMap = new Dictionary<DeviceInfo.deviceType, int>();
        private Dictionary<DeviceInfo.deviceType, int> backUpTimingDataTypeIndexMap = new Dictionary<DeviceInfo.deviceType, int>(); // Key=ﾃﾞﾊﾞｲｽ型、Value=ﾃﾞｰﾀﾀｲﾌﾟのｲﾝﾃﾞｯｸｽ
        private Dictionary<DeviceInfo.deviceType, int> backUpTriggerDataTypeIndexMap = new Dictionary<DeviceInfo.deviceType, int>(); // Key=ﾃﾞﾊﾞｲｽ型、Value=ﾃﾞｰﾀﾀｲﾌﾟのｲﾝﾃﾞｯｸｽ

        public BackUpDisplayData()
        {
            // The timing and trigger formula maps start with the same defaults, index 0 for Bit
            // and index 2 for Word. The data-type maps start with no entries, so callers must
            // check a key exists before reading it.
            backUpTimingFormulaIndexMap.Add(DeviceInfo.deviceType.Bit, 0); // 初期値
            // The property getter returns the same dictionary as the field, so these Adds fill the
            // same maps as the line above; on a fresh instance no key exists yet, so Add cannot
            // hit a duplicate.
            this.BackUpTimingFormulaIndexMap.Add(DeviceInfo.deviceType.Word, 2); // 初期値
            this.BackUpTriggerFormulaIndexMap.Add(DeviceInfo.deviceType.Bit, 0); // 初期値
            this.BackUpTriggerFormulaIndexMap.Add(DeviceInfo.deviceType.Word, 2); // 初期値
        }

        public int BackUpSelectTab
        {
            get { return this.backUpSelectTab; }
            set
            {
                // Setting an equal value leaves the field alone; no other side effect hangs on the
                // check.
                if (value != this.backUpSelectTab)
                {
                    this.backUpSelectTab = value;
                }
            }
        }
        public DeviceInfo.deviceType BackUpTimingDeviceType
        {
            get { return this.backUpTimingDeviceType; }
            set
            {
                if (value != this.backUpTimingDeviceType)
                {
                    this.backUpTimingDeviceType = value;
                }
            }
        }
        public DeviceInfo.deviceType BackUpTriggerDeviceType
        {
            get { return this.backUpTriggerDeviceType; }
            set
            {
                if (value != this.backUpTriggerDeviceType)
                {
                    this.backUpTriggerDeviceType = value;
                }
            }
        }
        public Dictionary<DeviceInfo.deviceType, int> BackUpTimingFormulaIndexMap
        {
            get { return this.backUpTimingFormulaIndexMap; }
            set
            {
                // For dictionaries != compares references, so a different object with the same
                // contents still replaces the map, and assigning the same object does nothing.
                if (value != this.backUpTimingFormulaIndexMap)
                {
                    this.backUpTimingFormulaIndexMap = value;
                }
            }
        }
        public Dictionary<DeviceInfo.deviceType, int> BackUpTriggerFormulaIndexMap
        {
            get { return this.backUpTriggerFormulaIndexMap; }
            set
            {
                if (value != this.backUpTriggerFormulaIndexMap)
                {
                    this.backUpTriggerFormulaIndexMap = value;
                }
            }
        }
        public Dictionary<DeviceInfo.deviceType, int> BackUpTimingDataTypeIndexMap
        {
            get { return this.backUpTimingDataTypeIndexMap; }
            set
            {
                if (value != this.backUpTimingDataTypeIndexMap)
                {
                    this.backUpTimingDataTypeIndexMap = value;
                }
            }
        }
        public Dictionary<DeviceInfo.deviceType, int> BackUpTriggerDataTypeIndexMap
        {
            get { return this.backUpTriggerDataTypeIndexMap; }
            set
            {
                if (value != this.backUpTriggerDataTypeIndexMap)
                {
                    this.backUpTriggerDataTypeIndexMap = value;
                }
            }
        }


        /// <summary>
        /// Every key of the source is taken over with the source's value, so a key this instance
        /// already holds, such as the Bit and Word entries the constructor seeds in both formula
        /// maps, gets the source's value. Keys that only this instance holds are kept.
        /// </summary>
        public void Copy(BackUpDisplayData backUpData)
        {
            // A null source throws here, before any field of this instance has changed.
            this.backUpSelectTab = backUpData.BackUpSelectTab;
            this.backUpTimingDeviceType = backUpData.BackUpTimingDeviceType;
            this.backUpTriggerDeviceType = backUpData.BackUpTriggerDeviceType;
            // Source {Bit:1} merged into the seeded {Bit:0, Word:2} gives {Bit:1, Word:2}; later
            // edits to the source's map do not reach this copy.
            foreach (KeyValuePair<DeviceInfo.deviceType, int> map in backUpData.BackUpTimingFormulaIndexMap)
            {
                this.backUpTimingFormulaIndexMap[map.Key] = map.Value;
            }
            foreach (KeyValuePair<DeviceInfo.deviceType, int> map in backUpData.BackUpTriggerFormulaIndexMap)
            {
                this.backUpTriggerFormulaIndexMap[map.Key] = map.Value;
            }
            // If the source data-type map is empty, this instance's map keeps its current entries
            // unchanged.
            foreach (KeyValuePair<DeviceInfo.deviceType, int> map in backUpData.BackUpTimingDataTypeIndexMap)
            {
                this.backUpTimingDataTypeIndexMap[map.Key] = map.Value;
            }
            foreach (KeyValuePair<DeviceInfo.deviceType, int> map in backUpData.BackUpTriggerDataTypeIndexMap)
            {
                this.backUpTriggerDataTypeIndexMap[map.Key] = map.Value;
            }
        }
    }
}
