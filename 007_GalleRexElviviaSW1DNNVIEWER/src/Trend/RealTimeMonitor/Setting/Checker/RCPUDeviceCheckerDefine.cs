namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Checker
{
    /// <summary>
    /// RCPUデバイスチェッカ規定値クラス
    /// </summary>
    public class RCPUDeviceCheckerDefine
    {
        /// <summary>
        /// Only static upper bounds for R-series device numbers; each value is an inclusive
        /// maximum, and the range starts at 0.
        /// </summary>
        public RCPUDeviceCheckerDefine()
        {
        }
        /// <summary>
        /// L、F、V参照範囲上限値。
        /// </summary>
        public static readonly uint L_F_V_MAX = 32767;

        /// <summary>
        /// TS、TC、CS、CC、STS、STC参照範囲上限値。
        /// </summary>
        public static readonly uint TS_TC_CS_CC_STS_STC_MAX = 8993439;

        /// <summary>
        /// LTS、LTC、LSTS、LSTC参照範囲上限値。（0～2529407）
        /// </summary>
        public static readonly uint LTS_LTC_LSTS_LSTC_MAX = 2529407;

        /// <summary>
        /// LCS、LCC参照範囲上限値。
        /// </summary>
        public static readonly uint LCS_LCC_MAX = 4761215;

        /// <summary>
        /// SM参照範囲上限値。
        /// </summary>
        public static readonly uint SM_MAX = 4095;

        /// <summary>
        /// M参照範囲上限値。
        /// </summary>
        public static readonly uint M_MAX = 161882111;

        /// <summary>
        /// X/Y/DX/DY参照範囲上限値。
        /// </summary>
        public static readonly uint X_Y_DX_DY_MAX = 12287;

        /// <summary>
        /// DX/DY参照範囲上限値。
        /// </summary>
        public static readonly uint DX_DY_MAX = 4095;

        /// <summary>
        /// SB参照範囲上限値。
        /// </summary>
        public static readonly uint SB_MAX = 161882111;

        /// <summary>
        /// B参照範囲上限値。
        /// </summary>
        public static readonly uint B_MAX = 161882111;

        /// <summary>
        /// FX/FY参照範囲上限値。
        /// </summary>
        public static readonly uint FX_FY_MAX = 15;

        /// <summary>
        /// BLS参照範囲上限値。
        /// </summary>
        public static readonly uint BLS_MAX = 511;
        /// <summary>
        /// BLS[設定可能な素子番号指定の誤り]中の換算用参照範囲下限値
        /// </summary>
        public static readonly uint BLS_INDEX_MIN = 0;
        /// <summary>
        /// BLS[設定可能な素子番号指定の誤り]中の換算用参照範囲上限値
        /// </summary>
        public static readonly uint BLS_INDEX_MAX = 319;

        /// <summary>
        /// JX/JY参照範囲上限値。
        /// </summary>
        public static readonly uint JX_JY_MAX = 16383;
        /// <summary>
        /// JX/JY[設定可能な素子番号指定の誤り]中の換算用参照範囲下限値
        /// </summary>
        public static readonly uint JX_JY_INDEX_MIN = 1;
        /// <summary>
        /// JX/JY[設定可能な素子番号指定の誤り]中の換算用参照範囲上限値
        /// </summary>
        public static readonly uint JX_JY_INDEX_MAX = 239;

        /// <summary>
        /// JSB参照範囲上限値。
        /// </summary>
        public static readonly uint JSB_MAX = 511;
        /// <summary>
        /// JSB[設定可能な素子番号指定の誤り]中の換算用参照範囲下限値
        /// </summary>
        public static readonly uint JSB_INDEX_MIN = 1;
        /// <summary>
        /// JSB[設定可能な素子番号指定の誤り]中の換算用参照範囲上限値
        /// </summary>
        public static readonly uint JSB_INDEX_MAX = 239;

        /// <summary>
        /// JB参照範囲上限値。
        /// </summary>
        public static readonly uint JB_MAX = 32767;
        /// <summary>
        /// JB[設定可能な素子番号指定の誤り]中の換算用参照範囲下限値
        /// </summary>
        public static readonly uint JB_INDEX_MIN = 1;
        /// <summary>
        /// JB[設定可能な素子番号指定の誤り]中の換算用参照範囲上限値
        /// </summary>
        public static readonly uint JB_INDEX_MAX = 239;

        /// <summary>
        /// JW参照範囲上限値。
        /// </summary>
        public static readonly uint JW_MAX = 131071;
        /// <summary>
        /// JW[設定可能な素子番号指定の誤り]中の換算用参照範囲下限値
        /// </summary>
        public static readonly uint JW_INDEX_MIN = 1;
        /// <summary>
        /// JW[設定可能な素子番号指定の誤り]中の換算用参照範囲上限値
        /// </summary>
        public static readonly uint JW_INDEX_MAX = 239;

        /// <summary>
        /// JSW参照範囲上限値。
        /// </summary>
        public static readonly uint JSW_MAX = 511;
        /// <summary>
        /// JSW[設定可能な素子番号指定の誤り]中の換算用参照範囲下限値
        /// </summary>
        public static readonly uint JSW_INDEX_MIN = 1;
        /// <summary>
        /// JSW[設定可能な素子番号指定の誤り]中の換算用参照範囲上限値
        /// </summary>
        public static readonly uint JSW_INDEX_MAX = 239;

        /// <summary>
        /// D参照範囲上限値。
        /// </summary>
        public static readonly uint D_MAX = 10117631;

        /// <summary>
        /// R参照範囲上限値。
        /// </summary>
        public static readonly uint R_MAX = 32767;

        /// <summary>
        /// TN,CN,STN参照範囲上限値。
        /// </summary>
        public static readonly uint TN_CN_STN_MAX = 8993439;

        /// <summary>
        /// T\C\ST参照範囲上限値。
        /// </summary>
        public static readonly uint T_C_ST_MAX = 8993439;

        /// <summary>
        /// LTN,LSTN参照範囲上限値。
        /// </summary>
        public static readonly uint LTN_LSTN_MAX = 2529407;

        /// <summary>
        /// LCN参照範囲上限値。
        /// </summary>
        public static readonly uint LCN_MAX = 4761215;

        /// <summary>
        /// LT、LST参照範囲上限値。
        /// </summary>
        public static readonly uint LT_LST_MAX = 2529407;

        /// <summary>
        /// LC参照範囲上限値。
        /// </summary>
        public static readonly uint LC_MAX = 4761215;

        /// <summary>
        /// SD参照範囲上限値。
        /// </summary>
        public static readonly uint SD_MAX = 4095;

        /// <summary>
        /// W参照範囲上限値。
        /// </summary>
        public static readonly uint W_MAX = 10117631;

        /// <summary>
        /// SW参照範囲上限値。
        /// </summary>
        public static readonly uint SW_MAX = 10117631;

        /// <summary>
        /// Z参照範囲上限値。
        /// </summary>
        public static readonly uint Z_MAX = 23;

        /// <summary>
        /// LZ参照範囲上限値。
        /// </summary>
        public static readonly uint LZ_MAX = 11;

        /// <summary>
        /// FD参照範囲上限値。
        /// </summary>
        public static readonly uint FD_MAX = 4;

        /// <summary>
        /// ZR参照範囲上限値。
        /// </summary>
        public static readonly uint ZR_MAX = 10027007;

        /// <summary>
        /// UG参照範囲上限値。
        /// </summary>
        public static readonly uint UG_MAX = 268435455;
        /// <summary>
        /// UG[設定可能な素子番号指定の誤り]中の換算用参照範囲下限値
        /// </summary>
        public static readonly uint UG_INDEX_MIN = 0x00;        //0
        /// <summary>
        /// UG[設定可能な素子番号指定の誤り]中の換算用参照範囲上限値
        /// </summary>
        public static readonly uint UG_INDEX_MAX = 0xFF;       //255

        /// <summary>
        /// U3E\G参照範囲上限値。
        /// </summary>
        public static readonly uint U3EG_MAX = 268435455;
        /// <summary>
        /// U3E\G[設定可能な素子番号指定の誤り]中の換算用参照範囲下限値
        /// </summary>
        public static readonly uint U3EG_INDEX_MIN = 0x3E0;     //992
        /// <summary>
        /// U3E\G[設定可能な素子番号指定の誤り]中の換算用参照範囲上限値
        /// </summary>
        public static readonly uint U3EG_INDEX_MAX = 0x3E3;    //995

        /// <summary>
        /// U3E\H参照範囲上限値。
        /// </summary>
        public static readonly uint U3EHG_MAX = 12287;
        /// <summary>
        /// U3E\H[設定可能な素子番号指定の誤り]中の換算用参照範囲下限値
        /// </summary>
        public static readonly uint U3EHG_INDEX_MIN = 0x3E0;    //992
        /// <summary>
        /// U3E\H[設定可能な素子番号指定の誤り]中の換算用参照範囲上限値
        /// </summary>
        public static readonly uint U3EHG_INDEX_MAX = 0x3E3;   //995

        /// <summary>
        /// RD参照範囲上限値。
        /// </summary>
        public static readonly uint RD_MAX = 1048575;
    }
}
