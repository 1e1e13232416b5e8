/*
 * Holds the settings for exporting data-logging results: switches for which optional columns to
 * write, the column and record lists, and a comment. Clone copies the switches and comment and
 * fills the new lists with clones of each column and record, so the copy can be edited without
 * touching the original's entries.
 */
using System;
using System.Collections.Generic;

namespace GalleRex.Elvivia.FileConverter.Info
{
  /// <summary>
  /// データロギングの情報クラスです。
  /// </summary>
  public class DataLoggingInfo: ICloneable
  {
    /// <summary>
    /// Every output switch starts false, so a new instance requests none of the optional columns.
    /// </summary>
    private bool _isOutputDateTimeSecond = false;
    private bool _isOutputDateTimeNanoSecond = false;
    private bool _isOutputIndex = false;
    private bool _isOutputTrigger = false;
    private bool _isOutputCycle = false;
    private bool _isOutputComment = false;
    private bool _isOutputDeviceComment = false;
    private bool _isOutputStepNo = false;
    private bool _isOutputProgramNameAndNo = false;
    /// <summary>
    /// Both lists exist from construction and have getters only. Callers change their contents but
    /// cannot replace them or set them to null.
    /// </summary>
    private List<DataLoggingColInfo> _colDataList = new List<DataLoggingColInfo>();
    private List<DataLoggingRecordInfo> _recordDataList = new List<DataLoggingRecordInfo>();
    /// <summary>
    /// Starts as an empty string rather than null.
    /// </summary>
    private string _comment = string.Empty;

    /// <summary>
    /// インスタンスを初期化します．
    /// </summary>
    public DataLoggingInfo()
    {
    }

    #region プロパティ

    /// <summary>
    /// 秒出力プロパティです。
    /// </summary>
    public bool IsOutputDateTimeSecond
    {
      get { return this._isOutputDateTimeSecond; }
      set { this._isOutputDateTimeSecond = value; }
    }
    /// <summary>
    /// ナノ秒出力プロパティです。
    /// </summary>
    public bool IsOutputDateTimeNanoSecond
    {
      get { return this._isOutputDateTimeNanoSecond; }
      set { this._isOutputDateTimeNanoSecond = value; }
    }
    /// <summary>
    /// インデックス出力プロパティです。
    /// </summary>
    public bool IsOutputIndex
    {
      get { return this._isOutputIndex; }
      set { this._isOutputIndex = value; }
    }
    /// <summary>
    /// トリガ出力プロパティです。
    /// </summary>
    public bool IsOutputTrigger
    {
      get { return this._isOutputTrigger; }
      set { this._isOutputTrigger = value; }
    }
    /// <summary>
    /// サイクル出力プロパティです。
    /// </summary>
    public bool IsOutputCycle
    {
      get { return this._isOutputCycle; }
      set { this._isOutputCycle = value; }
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
    /// デバイスコメント出力プロパティです。
    /// </summary>
    public bool IsOutputDeviceComment
    {
      get { return this._isOutputDeviceComment; }
      set { this._isOutputDeviceComment = value; }
    }
    /// <summary>
    /// ステップ番号出力プロパティです。
    /// </summary>
    public bool IsOutputStepNo
    {
      get { return this._isOutputStepNo; }
      set { this._isOutputStepNo = value; }
    }

    /// <summary>
    /// プログラム名/番号出力プロパティです。
    /// </summary>
    public bool IsOutputProgramNameAndNo
    {
      get { return this._isOutputProgramNameAndNo; }
      set { this._isOutputProgramNameAndNo = value; }
    }

    /// <summary>
    /// 列情報リストプロパティです。
    /// </summary>
    public List<DataLoggingColInfo> ColDataList
    {
      // Returns the live list, not a copy. Changes made through it apply to this instance.
      get { return this._colDataList; }
    }
    /// <summary>
    /// レコード情報リストプロパティです。
    /// </summary>
    public List<DataLoggingRecordInfo> RecordDataList
    {
      get { return this._recordDataList; ; }
    }
    /// <summary>
    /// コメントプロパティです。
    /// </summary>
    public string Comment
    {
      get { return this._comment; }
      set { this._comment = value; }
    }
    #endregion
    #region インターフェイスの実装
    /// <summary>
    /// データロギングの情報をコピーしたインスタンスを生成するメソッドです。
    /// </summary>
    /// <returns>コピーしたインスタンス</returns>
    public object Clone()
    {
      // The new instance already has empty lists, so the Clear calls below leave it unchanged and
      // only the Add loops fill it.
      DataLoggingInfo cloneInstance = new DataLoggingInfo();

      cloneInstance.IsOutputDateTimeSecond = this._isOutputDateTimeSecond;
      cloneInstance.IsOutputDateTimeNanoSecond = this._isOutputDateTimeNanoSecond;
      cloneInstance.IsOutputIndex = this._isOutputIndex;
      cloneInstance.IsOutputTrigger = this._isOutputTrigger;
      cloneInstance.IsOutputCycle = this._isOutputCycle;
      // The switches are copied through the public setters. The two comment switches are assigned
      // in the opposite order to their declaration, which has no effect.
      cloneInstance.IsOutputDeviceComment = this._isOutputDeviceComment;
      cloneInstance.IsOutputComment = this._isOutputComment;
      cloneInstance.IsOutputStepNo = this._isOutputStepNo;
      cloneInstance.IsOutputProgramNameAndNo = this._isOutputProgramNameAndNo;

      cloneInstance.ColDataList.Clear();
      foreach (DataLoggingColInfo colData in this._colDataList)
      {
        // Each column entry is cloned rather than shared, so later edits to the copy's entries
        // leave this instance's entries as they are.
        cloneInstance.ColDataList.Add(colData.Clone() as DataLoggingColInfo);
      }
      cloneInstance.RecordDataList.Clear();
      foreach (DataLoggingRecordInfo recordData in this._recordDataList)
      {
        // Records are cloned one by one in the same way and keep their order.
        cloneInstance.RecordDataList.Add(recordData.Clone() as DataLoggingRecordInfo);
      }
      // Strings cannot be changed in place, so sharing the comment reference is enough.
      cloneInstance.Comment = this._comment;

      return cloneInstance;
    }
    #endregion
  }
}
