using System;
using System.Text;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	/// <summary>
	/// 信号情報クラス: number, name, comment, data type and size of one logged signal. Names and
	/// comments are kept as raw bytes and decoded through the group's current encoding.
	/// </summary>
	public class SignalConfig
	{
		public delegate string CurrentEncoderDelegate(byte[] data);
		public delegate Encoding CurrentEncodingGetDelegate();

		/// <summary>Set by GroupSetting.Add: decodes raw strings with the group's encoding.</summary>
		public CurrentEncoderDelegate currentEncoder;
		/// <summary>Set by GroupSetting.Add: gives the group's encoding.</summary>
		public CurrentEncodingGetDelegate currentEncodingGet;

		public int No { get; set; }
		public byte[] RawName { get; set; } = new byte[0];
		public byte[] RawComment { get; set; } = new byte[0];
		public bool IsOutputComment { get; set; }
		public DATA_TYPE DataType { get; set; } = DATA_TYPE.UNDEF;
		public int DataSize { get; set; }

		public string Name
		{
			get { return Decode(RawName); }
			set { RawName = Encode(value); }
		}

		public string Comment
		{
			get { return Decode(RawComment); }
			set { RawComment = Encode(value); }
		}

		protected string Decode(byte[] data)
		{
			if (data == null)
			{
				return string.Empty;
			}
			return currentEncoder != null ? currentEncoder(data) : Encoding.GetEncoding(externalEncoding).GetString(data);
		}

		protected byte[] Encode(string value)
		{
			Encoding enc = currentEncodingGet != null ? currentEncodingGet() : Encoding.GetEncoding(externalEncoding);
			return enc.GetBytes(value ?? string.Empty);
		}

		public virtual void Copy(SignalConfig org)
		{
			if (org == null)
			{
				return;
			}
			No = org.No;
			RawName = org.RawName;
			RawComment = org.RawComment;
			IsOutputComment = org.IsOutputComment;
			DataType = org.DataType;
			DataSize = org.DataSize;
		}
	}
}
