using GalleRex.Elvivia.FileConverter.App;
using System;
using System.Collections.Generic;

namespace GalleRex.Elvivia.FileConverter.Info
{
  /// <summary>
  /// EventLogging Record
  /// </summary>
  public class EventLoggingRecordInfo : ICloneable
  {
    private uint _dateTimeSecond;
    private uint _dateTimeNanoSecond;
    private ushort _eventNo;
    private ushort _eventStatus;
    private TriggerType _triggerType;
    /// <summary>
    /// The list is created once here and has no setter, so callers fill it in place and it is never
    /// null.
    /// </summary>
    private List<EventLoggingDeviceInfo> _eventDeviceDataList = new List<EventLoggingDeviceInfo>();
    /// <summary>
    /// Name and comment start as empty strings so that formatting code does not meet null on a new
    /// record.
    /// </summary>
    private string _eventName = string.Empty;
    private string _comment = string.Empty;

    /// <summary>
    /// Instances are created by this constructor.
    /// </summary>
    public EventLoggingRecordInfo()
    {
    }

    /// <summary>
    /// Event DeviceData List
    /// </summary>
    public List<EventLoggingDeviceInfo> EventDeviceDataList
    {
      get
      {
        return _eventDeviceDataList;
      }
    }


    /// <summary>
    /// Event Date Time Second
    /// </summary>
    public uint DateTimeSecond
    {
      get
      {
        return _dateTimeSecond;
      }
      set
      {
        _dateTimeSecond = value;
      }
    }

    /// <summary>
    /// Event Date Time NanoSecond
    /// </summary>
    public uint DateTimeNanoSecond
    {
      get
      {
        return _dateTimeNanoSecond;
      }
      set
      {
        _dateTimeNanoSecond = value;
      }
    }

    /// <summary>
    /// Event No
    /// </summary>
    public ushort EventNo
    {
      get
      {
        return _eventNo;
      }
      set
      {
        _eventNo = value;
      }
    }

    /// <summary>
    /// Event Status
    /// </summary>
    public ushort EventStatus
    {
      get
      {
        return _eventStatus;
      }
      set
      {
        _eventStatus = value;
      }
    }

    /// <summary>
    /// Event Name
    /// </summary>
    public string EventName
    {
      get
      {
        return _eventName;
      }
      set
      {
        _eventName = value;
      }
    }

    /// <summary>
    /// Comment
    /// </summary>
    public string Comment
    {
      get
      {
        return _comment;
      }
      set
      {
        _comment = value;
      }
    }

    /// <summary>
    /// TriggerType
    /// </summary>
    public TriggerType TriggerType
    {
      get
      {
        return _triggerType;
      }
      set
      {
        _triggerType = value;
      }
    }

    /// <summary>
    /// Create a new object that is a copy of the current instance.
    /// </summary>
    /// <returns>copy of the current instance</returns>
    public Object Clone()
    {
      EventLoggingRecordInfo info = new EventLoggingRecordInfo();

      //Copy in order EventDeviceData in EventLoggingRecord(#8158, #23041 2014.11.13) BugNo.M12-021
      info.EventDeviceDataList.Clear();
      // Each device entry is cloned, not shared, so a copy can be edited without changing the
      // source record; entries must clone to EventLoggingDeviceInfo or null is added.
      foreach (EventLoggingDeviceInfo eventDevice in this._eventDeviceDataList)
      {
        info.EventDeviceDataList.Add(eventDevice.Clone() as EventLoggingDeviceInfo);
      }

      // The remaining fields are value types or strings, which cannot be changed in place, so
      // copying them directly keeps the clone independent.
      info.DateTimeSecond = this._dateTimeSecond;
      info.DateTimeNanoSecond = this._dateTimeNanoSecond;
      info.EventNo = this._eventNo;
      info.EventStatus = this._eventStatus;
      info.EventName = this._eventName;
      info.Comment = this._comment;
      info.TriggerType = this._triggerType;

      return info;
    }
  }
}
