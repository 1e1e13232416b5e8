/*
 * Holds the settings of one group as plain properties: number, name, logging object, sampling type
 * and cycle, distribution type and cycle, record count, label group info and real-time monitor
 * settings. No setter validates or derives anything, so each value is exactly what the caller last
 * assigned. Copy moves only a subset of these settings from another instance into this one and
 * relies on this instance still holding a monitor settings object.
 */
using System;
using static GalleRex.Elvivia.SW1DNN_VIEWER.Common.Define;
using GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common
{
	/// -------------------------------------------------------------
	/// <summary>
	/// グループ情報クラス
	/// </summary>
	/// <remarks>
	/// @date 2007/11/19 SQL Server対応のため、日付型を変更する
	/// @date 2008/07/18 グループ、レポートの移行コマンド対応
	/// @date 2010/08/04 共用DC データロギング周期と取得周期を同時編集するように修正
	/// </remarks>
	/// -------------------------------------------------------------
	public class GroupConfig
	{
		#region Constructor and Destructor
		/// <summary>
		/// A new instance has an empty name, loggingObject Unknown, every numeric field zero,
		/// groupInfo null and its own fresh RealTimeMonitorSettingInfo.
		/// </summary>
		public GroupConfig() { }
		#endregion

		#region Variable
		/// <summary>
		/// 案番
		/// </summary>
		protected Int64 no;
		/// <summary>
		/// グループ名
		/// </summary>
		protected String name = String.Empty;
		/// <summary>
		/// パソコン扱いか、ユニット扱いを意味するユニット
		/// </summary>
		protected LOGGING_OBJECT loggingObject = LOGGING_OBJECT.Unknown;
		/// <summary>
		/// サンプリング種別
		/// </summary>
		protected Int32 samplingType;
		/// <summary>
		/// サンプリング周期
		/// </summary>
		protected UInt32 samplingCycle;
		/// <summary>
		/// サンプリング周期1000000000で割られる余数分ナノ秒
		/// </summary>
		protected UInt32 samplingCycleNano = 0;
		/// <summary>
		/// 分配種別
		/// </summary>
		protected UInt32 distributionType;
		/// <summary>
		/// 分配周期
		/// </summary>
		protected UInt32 distributionCycle;
		/// <summary>
		/// レコード数
		/// </summary>
		protected UInt32 recordNumber;
		/// <summary>
		/// グループ情報
		/// </summary>
		protected LabelGroupInfo groupInfo;
		/// <summary>
		/// リアルタイムモニタ設定情報
		/// </summary>
		protected RealTimeMonitorSettingInfo realTimeMonitorSettingInfo = new RealTimeMonitorSettingInfo();
		#endregion Variable

		#region Property
		/// -------------------------------------------------------------
		/// <summary>
		/// 案番の取得,設定
		/// </summary>
		/// -------------------------------------------------------------
		public Int64 No
		{
			// The number is returned as stored; no range or uniqueness check happens here.
			get { return this.no; }
			set { this.no = value; }
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// グループ名の取得,設定
		/// </summary>
		/// -------------------------------------------------------------
		public String Name
		{
			get { return this.name; }
			// The setter accepts null, so Name is only guaranteed non-null until a caller assigns
			// it.
			set { this.name = value; }
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// 対象の取得
		/// </summary>
		/// -------------------------------------------------------------
		public LOGGING_OBJECT LoggingObject
		{
			// Stays Unknown until a caller assigns it; Copy never changes it.
			get { return this.loggingObject; }
			set { this.loggingObject = value; }
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// サンプリング種別の取得,設定
		/// </summary>
		/// -------------------------------------------------------------
		public Int32 SamplingType
		{
			get { return this.samplingType; }
			set { this.samplingType = value; }
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// サンプリング周期の取得,設定
		/// </summary>
		/// -------------------------------------------------------------
		public UInt32 SamplingCycle
		{
			// Kept independently of SamplingCycleNano; setting one does not adjust the other.
			get { return this.samplingCycle; }
			set { this.samplingCycle = value; }
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// サンプリング周期1000000000で割られる余数分ナノ秒の取得,設定
		/// </summary>
		/// -------------------------------------------------------------
		public UInt32 SamplingCycleNano
		{
			// Starts at zero on a new instance and is changed only through this setter.
			get { return this.samplingCycleNano; }
			set { this.samplingCycleNano = value; }
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// 分配種別
		/// </summary>
		/// -------------------------------------------------------------
		public UInt32 DistributionType
		{
			get { return this.distributionType; }
			set { this.distributionType = value; }
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// 分配周期
		/// </summary>
		/// -------------------------------------------------------------
		public UInt32 DistributionCycle
		{
			get { return this.distributionCycle; }
			set { this.distributionCycle = value; }
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// レコード数の取得,設定
		/// </summary>
		/// -------------------------------------------------------------
		public UInt32 RecordNumber
		{
			get { return this.recordNumber; }
			set { this.recordNumber = value; }
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// グループ情報の取得,設定
		/// </summary>
		/// -------------------------------------------------------------
		public LabelGroupInfo GroupInfo
		{
			// Null on a new instance until assigned, and Copy does not fill it, so readers must
			// check for null.
			get { return this.groupInfo; }
			set { this.groupInfo = value; }
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// リアルタイムモニタ設定情報の取得、設定
		/// </summary>
		/// -------------------------------------------------------------
		public RealTimeMonitorSettingInfo RealTimeMonitorSettingInfo
		{
			// The getter hands out the held object itself, so changes made through it alter this
			// group's settings.
			get { return this.realTimeMonitorSettingInfo; }
			// Stores the given reference as is; if null is assigned, a later Copy on this instance
			// throws NullReferenceException at its monitor settings step.
			set { this.realTimeMonitorSettingInfo = value; }
		}

		/// -------------------------------------------------------------
		/// <summary>
		/// 詳細な情報のコピー
		/// </summary>
		/// <param name="org">コピー元</param>
		/// -------------------------------------------------------------
		public virtual void Copy(GroupConfig org)
		{
			// A null source is ignored and leaves every field of this instance unchanged.
			if (org == null)
			{
				return;
			}

			// Only Name and No are assigned; logging object, sampling, distribution, record count
			// and group info keep this instance's values. The method is virtual, so derived
			// classes may copy more.
			this.Name = org.Name;
			this.No = org.No;
			// Calls the held settings object's own Copy instead of taking the source's reference,
			// so the two groups do not end up sharing one settings object.
			this.realTimeMonitorSettingInfo.Copy(org.RealTimeMonitorSettingInfo);
		}
		#endregion Property
	}
}
