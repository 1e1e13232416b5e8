/*
 * Holds fixed upper limits, as static read-only unsigned values, for the device kinds named in
 * each field, and contains no checking logic itself. Every field is static, so no instance is
 * needed to read them.
 */
using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker
{
	public class FX5CPUDeviceCheckerDefine
	{
		public FX5CPUDeviceCheckerDefine()
		{
		}

		/// <summary>
		/// A name that joins several prefixes with underscores carries one shared limit for all of
		/// them.
		/// </summary>
		public static readonly UInt32 X_Y_DX_DY_MAX_FX5CPU = 1023;
		public static readonly UInt32 LC_LCS_LCC_MAX_FX5CPU = 1023;
		public static readonly UInt32 SM_MAX_FX5CPU = 9999;
		public static readonly UInt32 M_MAX_FX5CPU = 32767;
		public static readonly UInt32 B_MAX_FX5CPU = 32767;
		public static readonly UInt32 SB_MAX_FX5CPU = 32767;
		public static readonly UInt32 TS_TC_CS_CC_STS_STC_MAX_FX5CPU = 1023;
		public static readonly UInt32 T_C_ST_MAX_FX5CPU = 1023;
		public static readonly UInt32 D_MAX_FX5CPU = 7999;
		public static readonly UInt32 SD_MAX_FX5CPU = 11999;
		public static readonly UInt32 W_MAX_FX5CPU = 32767;
		public static readonly UInt32 SW_MAX_FX5CPU = 32767;
		public static readonly UInt32 R_MAX_FX5CPU = 32767;

		public static readonly UInt32 UG_MAX_FX5CPU = 262142;
		/// <summary>
		/// Only this kind has its index bounds stored as a minimum and maximum pair, 1 to 16. All
		/// other entries give just a maximum.
		/// </summary>
		public static readonly UInt32 UG_INDEX_MIN_FX5CPU = 1;
		public static readonly UInt32 UG_INDEX_MAX_FX5CPU = 16;

		public static readonly UInt32 L_F_V_MAX_FX5CPU = 32767;
		public static readonly UInt32 TN_CN_STN_MAX_FX5CPU = 1023;
		public static readonly UInt32 LCN_MAX_FX5CPU = 1023;
	}
}
