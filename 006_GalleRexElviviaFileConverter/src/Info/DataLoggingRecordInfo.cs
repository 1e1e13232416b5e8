using System;
using System.Collections.Generic;

using GalleRex.Elvivia.FileConverter.App;

namespace GalleRex.Elvivia.FileConverter.Info
{
	/// <summary>
	/// データロギング(*.LG3)のレコード情報を保持するクラスです。
	/// </summary>
	public class DataLoggingRecordInfo : ICloneable
	{
		#region フィールド

		/// <summary>データリスト</summary>
		private List<byte[]> _dataList = new List<byte[]>();

		/// <summary>データ取得日時（秒部）</summary>
		private uint _dateTimeSecond;

		/// <summary>データ取得日時（ナノ秒部）</summary>
		/// <remarks>※ミリ秒に変換する途中でオーバーフローするため、数値+文字列で設定する。</remarks>
		private uint _dateTimeNanoSecond;

		/// <summary>データ取得日時（ミリ秒部）</summary>
		/// <remarks>※ミリ秒単位にする。</remarks>
		private DateTime _dateTimeMiliSecond = DateTime.MinValue;

		/// <summary>データ取得 CPUサイクル</summary>
		private ulong _cycle;

		/// <summary>データ取得 CPU[O]サイクル</summary>
		private uint _stepNo;

		/// <summary>データ取得 プログラムNO</summary>
		private uint _programNo;

		/// <summary>データ取得 プログラム名</summary>
		private string _programName = string.Empty;

		/// <summary>トリガーパターン番号</summary>
		private uint _index;

		/// <summary>トリガーパターン</summary>
		private TriggerType _triggerType;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// DataLoggingRecordInfo クラスの新しいインスタンスを初期化します。
		/// </summary>
		public DataLoggingRecordInfo()
		{

		}
		#endregion

		#region プロパティ

		/// <summary>
		/// データリストを取得します。
		/// </summary>
		public List<byte[]> DataList
		{
			get
			{
				return this._dataList;
			}
		}

		/// <summary>
		///  データ取得日時（秒部）のプロパティ
		/// </summary>
		public uint DateTimeSecond
		{
			set
			{
				this._dateTimeSecond = value;
			}
			get
			{
				return this._dateTimeSecond;
			}
		}

		/// <summary>
		///  データ取得日時（ナノ秒部）のプロパティ
		/// </summary>
		public uint DateTimeNanoSecond
		{
			set
			{
				this._dateTimeNanoSecond = value;
			}
			get
			{
				return this._dateTimeNanoSecond;
			}
		}

		/// <summary>
		///  データ取得日時（ミリ秒部）のプロパティ
		/// </summary>
		public DateTime DateTimeMiliSecond
		{
			set
			{
				this._dateTimeMiliSecond = value;
			}
			get
			{
				return this._dateTimeMiliSecond;
			}
		}

		/// <summary>
		///  データ取得 CPUサイクルのプロパティ
		/// </summary>
		public ulong Cycle
		{
			set
			{
				this._cycle = value;
			}
			get
			{
				return this._cycle;
			}
		}

		/// <summary>
		///  データ取得 CPU[O]サイクルのプロパティ
		/// </summary>
		public uint StepNo
		{
			set
			{
				this._stepNo = value;
			}
			get
			{
				return this._stepNo;
			}
		}

		/// <summary>
		///  データ取得 プログラムNOのプロパティ
		/// </summary>
		public uint ProgramNo
		{
			set
			{
				this._programNo = value;
			}
			get
			{
				return this._programNo;
			}
		}

		/// <summary>
		///  データ取得 プログラム名のプロパティ
		/// </summary>
		public string ProgramName
		{
			set
			{
				this._programName = value;
			}
			get
			{
				return this._programName;
			}
		}

		/// <summary>
		///  パターン番号のプロパティ
		/// </summary>
		public uint Index
		{
			set
			{
				this._index = value;
			}
			get
			{
				return this._index;
			}
		}

		/// <summary>
		///  トリガーパターンのプロパティ
		/// </summary>
		public TriggerType TriggerType
		{
			set
			{
				this._triggerType = value;
			}
			get
			{
				return this._triggerType;
			}
		}
		#endregion

		/// <summary>
		/// コピー
		/// </summary>
		/// <returns>引数に対するコピー（ハードコピー）</returns>
		public object Clone()
		{
			// A fresh instance already starts with its own empty list, so the Clear below has
			// nothing to remove.
			DataLoggingRecordInfo refrecord = new DataLoggingRecordInfo();
			// DataList has no setter, so each byte array of the source list is copied into the
			// clone's own list.
			refrecord.DataList.Clear();							// リストのクリア
			foreach (byte[] data in this._dataList)
			{
				refrecord.DataList.Add(data == null ? null : (byte[])data.Clone());
			}
			// The value fields and the string are copied by assignment; strings are immutable, so
			// sharing the reference is harmless.
			refrecord.DateTimeSecond = this._dateTimeSecond;
			refrecord.DateTimeNanoSecond = this._dateTimeNanoSecond;
			// The millisecond time is a separate DateTime and is not derived from the second and
			// nanosecond parts, so all three must be copied to keep them consistent.
			refrecord.DateTimeMiliSecond = this._dateTimeMiliSecond;
			refrecord.Cycle = this._cycle;
			refrecord.StepNo = this._stepNo;
			refrecord.ProgramNo = this._programNo;
			refrecord.ProgramName = this._programName;
			refrecord.Index = this._index;
			refrecord.TriggerType = this._triggerType;

			return refrecord;
		}
 	}
}
