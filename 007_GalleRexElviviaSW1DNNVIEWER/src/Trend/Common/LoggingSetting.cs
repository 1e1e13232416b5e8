/*
 * Adds the logging graph's three region colours (trigger on, trigger off, error data) to the group
 * settings, each read from the registry when the object is built. The five-argument SetParameter
 * sets these together with the inherited background and grid colours, while the inherited
 * two-argument overload still changes only the base pair. Copy copies the region colours first,
 * then hands over to the group copy for the rest.
 */
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	/// <summary>
	/// 蓄積グラフ用のグループ設定
	/// </summary>
	public class LoggingSetting : GroupSetting
	{
		/// <summary>
		/// トリガオン領域色
		/// </summary>
		private int triggerOnColorNum = RegistryAccessor.GetTriggerOnColor();

		/// <summary>
		/// トリガオフ領域色
		/// </summary>
		private int triggerOffColorNum = RegistryAccessor.GetTriggerOffColor();

		/// <summary>
		/// エラーデータ領域色
		/// </summary>
		private int errorDetectionColorNum = RegistryAccessor.GetErroDetectionColor();

		/// <summary>
		/// トリガオン領域色取得と設定を行うプロパティ
		/// </summary>
		public int TriggerOnColorNum
		{
			get
			{
				return triggerOnColorNum;
			}
			set
			{
				this.triggerOnColorNum = value;
			}
		}
		/// <summary>
		/// トリガオフ領域色
		/// </summary>
		public int TriggerOffColorNum
		{
			get
			{
				return triggerOffColorNum;
			}
			set
			{
				this.triggerOffColorNum = value;
			}
		}
		/// <summary>
		/// エラーデータ領域色取得と設定を行うプロパティ
		/// </summary>
		public int ErrorDetectionColorNum
		{
			get
			{
				return errorDetectionColorNum;
			}
			set
			{
				this.errorDetectionColorNum = value;
			}
		}

		/// <summary>
		/// 背景、グリッド、トリガオン領域、トリガオフ領域、エラーデータ領域の設定を設定します
		/// </summary>
		/// <param name="backColorNum">背景色</param>
		/// <param name="gridColorNum">グリッド色</param>
		/// <param name="triggerOnColorNum">トリガオン領域色</param>
		/// <param name="triggerOffColorNum">トリガオフ領域色</param>
		/// <param name="errorDetectionColorNum">エラーデータ領域色</param>
		public void SetParameter(int backColorNum, int gridColorNum, int triggerOnColorNum, int triggerOffColorNum, int errorDetectionColorNum)
		{
			this.backColorNum = backColorNum;
			this.gridColorNum = gridColorNum;
			this.triggerOnColorNum = triggerOnColorNum;
			this.triggerOffColorNum = triggerOffColorNum;
			this.errorDetectionColorNum = errorDetectionColorNum;
		}

		/// <summary>
		/// 全般編、コンフィグ定義からのグループ設定をコピー
		/// </summary>
		/// <param name="org">コピー元データ</param>
		public override void Copy(GroupSetting org)
		{
			// When the source is a plain GroupSetting the three region colours keep their current
			// values, but base.Copy still runs and copies everything else.
			LoggingSetting ls = org as LoggingSetting;
			if(ls != null)
			{
				this.triggerOffColorNum = ls.TriggerOffColorNum;
				this.triggerOnColorNum = ls.TriggerOnColorNum;
				this.errorDetectionColorNum = ls.ErrorDetectionColorNum;
			}
			base.Copy(org);
		}

	}
}
