using System.Globalization;
using System.Text.RegularExpressions;

namespace C1FlexExtensions
{
	/// <summary>
	/// Date formats of the filter row and its date-range dialog, built on the culture's short date
	/// pattern.
	/// </summary>
	public static class DateUtil
	{
		private static string _DatePattern;

		/// <summary>
		/// The short date pattern of the culture current at the first read; it is kept from then on.
		/// </summary>
		public static string DatePattern
		{
			get { return _DatePattern ?? (_DatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern); }
		}

		/// <summary>
		/// Shown in place of a date with milliseconds that cannot be had: the pattern with every
		/// field letter as a dash.
		/// </summary>
		public static string InvalidDateTimeStringWithMillisecond
		{
			get { return Regex.Replace(DatePattern + " HH:mm:ss.fff", "[a-zA-Z]", "-"); }
		}

		public static string MakeDateTimeStringWithMillisecond(System.DateTime dt)
		{
			return dt.ToString(DatePattern + " HH:mm:ss.fff");
		}

		/// <summary>
		/// A filter bound, to the minute as the date-range dialog sets it.
		/// </summary>
		public static string MakeDateTimeStringForFilter(System.DateTime dt)
		{
			return dt.ToString(DatePattern + " HH:mm");
		}
	}
}
