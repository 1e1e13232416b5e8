/*
 * Holds one row of event log data: the collection time, event number, state and spare field as
 * text, and the event name, comment and read data as raw byte arrays.
 */
using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Event
{
    /// <summary>
    /// データ列情報のstructクラス
    /// </summary>
    public struct DataColumnInfo
    {
        public DateTime DataColumnLogTime;            // 収集時刻
        public string DataColumnEventNum;             // イベント番号
        public byte[] DataColumnEventName;            // イベント名称
        public string DataColumnStaus;                // 状態
        public byte[] DataColumnComment;              // コメント
        public byte[] DataColumnReadData;             // 読込データ
        public string DataColumnTemp;                 // 予備
    }
}
