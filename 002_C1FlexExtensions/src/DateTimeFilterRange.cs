/*
 * Holds a date-time range for one grid column's filter: a begin value, an end value and a flag for
 * each saying whether that bound is applied. FilterRow stores an instance in a DateTime column's
 * UserData, draws it in the filter row and turns each flagged bound into a row-filter condition. A
 * bound whose flag is false is ignored, so Begin and End can hold values that filter nothing.
 */
using System;

namespace C1FlexExtensions
{
	/// <summary>
	/// FlexGridの日時フィルター検索用クラス
	/// </summary>
	public class DateTimeFilterRange
	{
		#region フィールド
		private DateTime _BeginDateTime;
		private DateTime _EndDateTIme;
		private bool _FlgBeginFilterOn;
		private bool _FlgEndFilterOn;
		#endregion

		
		#region プロパティ
		/// <summary>
		/// 開始日時
		/// </summary>
		public DateTime Begin
		{
			get { return _BeginDateTime; }
			set { _BeginDateTime = value; }
		}
		/// <summary>
		/// 終了日時
		/// </summary>
		public DateTime End
		{
			get { return _EndDateTIme; }
			set { _EndDateTIme = value; }
		}
		/// <summary>
		/// 開始日時検索フラグ。trueで有効
		/// </summary>
		public bool IsBeginFilter
		{
			get { return _FlgBeginFilterOn; }
			set { _FlgBeginFilterOn = value; }
		}
		/// <summary>
		/// 終了日時検索フラグ。trueで有効
		/// </summary>
		public bool IsEndFilter
		{
			get { return _FlgEndFilterOn; }
			set { _FlgEndFilterOn = value; }
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// Copies all four values from another range, and a null argument throws a
		/// NullReferenceException.
		/// </summary>
		public DateTimeFilterRange(DateTimeFilterRange range)
		{
			this.Begin = range.Begin;
			this.End = range.End;
			this.IsBeginFilter = range.IsBeginFilter;
			this.IsEndFilter = range.IsEndFilter;
		}

		public DateTimeFilterRange(DateTime begin, DateTime end, bool isBeginFilter,bool isEndFilter)
		{
			this.Begin = begin;
			this.End = end;
			this.IsBeginFilter = isBeginFilter;
			this.IsEndFilter = isEndFilter;
		}

		public DateTimeFilterRange(DateTime begin, DateTime end, bool isFilter)
		{
			this.Begin = begin;
			this.End = end;
			this.IsBeginFilter = isFilter;
			this.IsEndFilter = isFilter;
		}
		public DateTimeFilterRange(DateTime begin, DateTime end)
		{
			this.Begin = begin;
			this.End = end;
			this.IsBeginFilter = false;
			this.IsEndFilter = false;
		}
		/// <summary>
		/// Both bounds start at the current time with both flags off, so a new range filters
		/// nothing.
		/// </summary>
		public DateTimeFilterRange()
		{
			this.Begin = DateTime.Now;
			this.End = DateTime.Now;
			this.IsBeginFilter = false;
			this.IsEndFilter = false;
		}
		#endregion
	}
}
