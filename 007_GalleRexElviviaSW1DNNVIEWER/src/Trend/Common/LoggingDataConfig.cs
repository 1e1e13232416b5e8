using System.Text;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	/// <summary>
	/// ロギングデータの信号情報: a signal config that also keeps the texts a bit signal's on and off
	/// states are written with.
	/// </summary>
	public class LoggingDataConfig : SignalConfig
	{
		public byte[] RawBitOnStr { get; set; }
		public byte[] RawBitOffStr { get; set; }

		public string BitOnStr
		{
			get { return RawBitOnStr == null ? null : Decode(RawBitOnStr); }
			set { RawBitOnStr = value == null ? null : Encode(value); }
		}

		public string BitOffStr
		{
			get { return RawBitOffStr == null ? null : Decode(RawBitOffStr); }
			set { RawBitOffStr = value == null ? null : Encode(value); }
		}

		public override void Copy(SignalConfig org)
		{
			base.Copy(org);
			LoggingDataConfig d = org as LoggingDataConfig;
			if (d != null)
			{
				RawBitOnStr = d.RawBitOnStr;
				RawBitOffStr = d.RawBitOffStr;
			}
		}
	}
}
