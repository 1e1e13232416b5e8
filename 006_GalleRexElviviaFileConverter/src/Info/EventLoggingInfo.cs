/*
 * Holds the settings for exporting event-logging results: five output switches and a list of
 * records. Clone copies the switches and adds a clone of each record to the new instance's list,
 * so the copy's records are separate objects.
 */
using System;
using System.Collections.Generic;
using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Info
{
  /// <summary>
  /// イベントロギングの情報クラスです。
  /// </summary>
  public class EventLoggingInfo : ICloneable
  {
    /// <summary>
    /// All switches start false.
    /// </summary>
    private bool _isOutputDateTimeNanoSecond = false;
    private bool _isOutputEventName = false;
    private bool _isOutputComment = false;
    private bool _isOutputEventNameList = false;
    private bool _isOutputDataNameList = false;
    /// <summary>
    /// Created with the instance and exposed through a getter only. Callers fill it through
    /// RecordDataList.
    /// </summary>
    private List<EventLoggingRecordInfo> _recordDataList = new List<EventLoggingRecordInfo>();
    /// <summary>
    /// インスタンスを初期化します．
    /// </summary>
    public EventLoggingInfo()
    {
    }

    #region プロパティ
    /// <summary>
    /// ナノ秒出力プロパティです。
    /// </summary>
    public bool IsOutputDateTimeNanoSecond
    {
      get { return this._isOutputDateTimeNanoSecond; }
      set { this._isOutputDateTimeNanoSecond = value; }
    }
    /// <summary>
    /// イベント名出力プロパティです。
    /// </summary>
    public bool IsOutputEventName
    {
      get { return this._isOutputEventName; }
      set { this._isOutputEventName = value; }
    }
    /// <summary>
    /// コメント出力プロパティです。
    /// </summary>
    public bool IsOutputComment
    {
      get { return this._isOutputComment; }
      set { this._isOutputComment = value; }
    }
    /// <summary>
    /// イベント名出力プロパティです。
    /// </summary>
    public bool IsOutputEventNameList
    {
      get { return this._isOutputEventNameList; }
      set { this._isOutputEventNameList = value; }
    }
    /// <summary>
    /// データ名出力プロパティです。
    /// </summary>
    public bool IsOutputDataNameList
    {
      get { return this._isOutputDataNameList; }
      set { this._isOutputDataNameList = value; }
    }
    /// <summary>
    /// レコード情報リストプロパティです。
    /// </summary>
    public List<EventLoggingRecordInfo> RecordDataList
    {
      // Returns the live list, so additions made through it are kept by this instance.
      get { return this._recordDataList; ; }
    }
    #endregion

    #region インターフェイスの実装
    /// <summary>
    /// イベントロギングの情報をコピーしたインスタンスを生成するメソッドです。
    /// </summary>
    /// <returns>コピーしたインスタンス</returns>
    public object Clone()
    {
      // The new instance's list is already empty, so only the loop below adds to it.
      EventLoggingInfo cloneInstance = new EventLoggingInfo();

      cloneInstance.IsOutputDateTimeNanoSecond = this._isOutputDateTimeNanoSecond;
      cloneInstance.IsOutputEventName = this._isOutputEventName;
      cloneInstance.IsOutputComment = this._isOutputComment;
      cloneInstance.IsOutputEventNameList = this._isOutputEventNameList;
      cloneInstance.IsOutputDataNameList = this._isOutputDataNameList;
      
      cloneInstance.RecordDataList.Clear();
      foreach (EventLoggingRecordInfo recordData in this._recordDataList)
      {
        // Each record is cloned rather than shared, and the original order is kept.
        cloneInstance.RecordDataList.Add(recordData.Clone() as EventLoggingRecordInfo);
      }

      return cloneInstance;
    }
    #endregion
  }
}
