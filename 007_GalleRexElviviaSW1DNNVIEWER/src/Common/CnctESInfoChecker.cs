/*
 * Checks a 32-element array of hexadecimal and decimal strings, ordered as argsOrder, against
 * fixed per-unit-type rules for connecting to a target CPU. Check first rejects an array of the
 * wrong length. GetCheckTable then builds a one-table DataSet whose columns follow argsOrder, and
 * SetValue fills it with six rows keyed by the hex UnitType string. Each cell holds an exact
 * string, a dictionary of allowed values or an inclusive [min, max] pair. GetCheckPattern picks
 * the row whose UnitType equals the argument at index 7, and Check walks every index, choosing the
 * test from the runtime type of that row's cell. The table is rebuilt on every call, so nothing is
 * shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
	/// <summary>
	/// CnctESInfoClass
	/// 接続先CPU情報判定用
	/// </summary>
	public class CnctESInfoChecker : IDisposable
	{
		#region enum宣言

		/// <summary>
		/// enum ユニットタイプ
		/// </summary>
		private enum ConstEnumUnitType : int 
		{
			/// <summary>USB</summary>
			USB = 0x1004,
			/// <summary>Ethernet</summary>
			Ethernet = 0x1003,
			/// <summary>EthernetIP</summary>
			EthernetIP = 0x1002,
			/// <summary>FX5CPUSerial</summary>
			FX5CPUSerial = 0x2000,
			/// <summary>FX5CPUEthernet</summary>
			FX5CPUEthernet = 0x2002,
			/// <summary>FX5CPUEthernetIP</summary>
			FX5CPUEthernetIP = 0x2001
		}

		/// <summary>
		/// enum BaudRate
		/// </summary>
		private enum EnumFX5CPUSerialBaudRate : int
		{
			/// <summary>9600 STRING[9600]</summary>
			BPS_9600 = 9600,
			/// <summary>19200 STRING[19200]</summary>
			BPS_19200 = 19200,
			/// <summary>38400 STRING[38400]</summary>
			BPS_38400 = 38400,
			/// <summary>57600 STRING[57600]</summary>
			BPS_57600 = 57600,
			/// <summary>115200 STRING[115200</summary>
			BPS_115200 = 115200
		}

		/// <summary>
		/// enum CpuType
		/// </summary>
		private enum ConstEnumCpuType : int
		{
			/// <summary>R00CPU STRING[01001]</summary>
			R00CPU = 0x1201,
			/// <summary>R01CPU STRING[01002]</summary>
			R01CPU = 0x1202,
			/// <summary>R02CPU STRING[01101]</summary>
			R02CPU = 0x1203,
			/// <summary>R04CPU STRING[02001]</summary>
			R04CPU = 0x1001,
			/// <summary>R08CPU STRING[02002]</summary>
			R08CPU = 0x1002,
			/// <summary>R16CPU STRING[02003]</summary>
			R16CPU = 0x1003,
			/// <summary>R32CPU STRING[02004]</summary>
			R32CPU = 0x1004,
			/// <summary>R120CPU STRING[03901]</summary>
			R120CPU = 0x1005,
			/// <summary>R08PCPU STRING[02A01]</summary>
			R08PCPU = 0x1102,
			/// <summary>R16PCPU STRING[02A02]</summary>
			R16PCPU = 0x1103,
			/// <summary>R32PCPU STRING[02A03]</summary>
			R32PCPU = 0x1104,
			/// <summary>R120PCPU STRING[03C01]</summary>
			R120PCPU = 0x1105,
			/// <summary>R08SFCPU STRING[02A22]</summary>
			R08SFCPU = 0x1122,
			/// <summary>R16SFCPU STRING[02A23]</summary>
			R16SFCPU = 0x1123,
			/// <summary>R32SFCPU STRING[02A24]</summary>
			R32SFCPU = 0x1124,
			/// <summary>R120SFCPU STRING[03F30]</summary>
			R120SFCPU = 0x1125,
			/// <summary>R04ENCPU STRING[02021]</summary>
			R04ENCPU = 0x1008,
			/// <summary>R08ENCPU STRING[02022]</summary>
			R08ENCPU = 0x1009,
			/// <summary>R16ENCPU STRING[02023]</summary>
			R16ENCPU = 0x100A,
			/// <summary>R32ENCPU STRING[02024]</summary>
			R32ENCPU = 0x100B,
			/// <summary>R120ENCPU STRING[03E01]</summary>
			R120ENCPU = 0x100C
		}

		/// <summary>
		/// enum IONumber  
		/// </summary>
		public enum ConstEnumIONumber : int
		{
			/// <summary>PATH_CONTROL</summary>
			PATH_CONTROL = 0x3D0,
			/// <summary>PATH_STANDBY</summary>
			PATH_STANDBY = 0x3D1,
			/// <summary>PATH_ASYSTEM</summary>
			PATH_ASYSTEM = 0x3D2,
			/// <summary>PATH_BSYSTEM</summary>
			PATH_BSYSTEM = 0x3D3,
			/// <summary>PATH_DIRECT</summary>
			PATH_DIRECT = 0x3FF,
			/// <summary>PATH_OTHER</summary>
			PATH_OTHER = 0x3D4
		}

		/// <summary>
		/// enum パス情報[先IO番号]  
		/// </summary>
		public enum ConstEnumDestinationIONumber : int
		{
			/// <summary>PATH_CONTROL</summary>
			PATH_CONTROL = 0x3D0,
			/// <summary>PATH_STANDBY</summary>
			PATH_STANDBY = 0x3D1,
			/// <summary>PATH_ASYSTEM</summary>
			PATH_ASYSTEM = 0x3D2,
			/// <summary>PATH_BSYSTEM</summary>
			PATH_BSYSTEM = 0x3D3,
			/// <summary>PATH_DIRECT</summary>
			PATH_DIRECT = 0x3FF,
			/// <summary>PATH_OTHER</summary>
			PATH_OTHER = 0x3D4,
			/// <summary>PATH_NONE</summary>
			PATH_NONE = 0x000
		}

		/// <summary>
		/// enum TimeOut  
		/// </summary>
		private enum ConstEnumTimeOut : int
		{
			/// <summary>STRING[00000]</summary>
			MIN = 0,
			/// <summary>STRING[24855000]</summary>
			MAX = 9999000
		}

		/// <summary>
		/// enum SuratimuRSV  
		/// </summary>
		private enum SystemRSV : int
		{
			/// <summary>STRING[00000]</summary>
			MIN = 0,
			/// <summary>STRING[2147483647]</summary>
			MAX = 2147483647
		}

		/// <summary>
		/// enum ProtocolType Ethernet  
		/// </summary>
		private enum EnumEthernetIPProtocolType : int
		{
			/// <summary>UDP</summary>
			UDP = 8,
			/// <summary>TCP</summary>
      TCP = 5 
    }

		/// <summary>
		/// enum ポート情報Ethernet  
		/// </summary>
		private enum EnumEthernetIPDestinationPortNumber : int
		{
			/// <summary>UDP</summary>
			UDP = 0x138E,
			/// <summary>TCP</summary>
			TCP = 0x138F
		}

		/// <summary>
		/// enm スループットネットワーク種別  
		/// </summary>
		private enum EnumThroughNetworkType : int
		{
			/// <summary>MIN</summary>
			MIN = 0x000,
			/// <summary>MAX</summary>
			MAX = 0x001
		}

		/// <summary>
		/// enum [FX5CPU][RCPU] PortNumber
		/// </summary>
		private enum EnumFX5CPUSerialPortNumber : int
		{
			/// <summary>NONE</summary>
			NONE = 0,
			/// <summary>min</summary>
			MIN = 0x01,
			/// <summary>MAX</summary>
			MAX = 0x63
		}

		/// <summary>
		/// enum ポートNoRCPU
		/// </summary>
		private enum EnumRCPUPortNumber : int
		{
			/// <summary>1</summary>
			MIN = 0x00,
			/// <summary>2</summary>
			MAX = 0x01
		}

		/// <summary>
		/// argsOrderデータ順
		/// </summary>
		public enum argsOrder
		{
			/// <summary>StrutSize</summary>
			StrutSize = 0,
			/// <summary>NetworkNumber</summary>
			NetworkNumber = 1,
			/// <summary>StationNumber</summary>
			StationNumber = 2,
			/// <summary>UnitNumber</summary>
			UnitNumber = 3,
			/// <summary>ConnectUnitNumber</summary>
			ConnectUnitNumber = 4,
			/// <summary>IONumber</summary>
			IONumber = 5,
			/// <summary>CpuType</summary>
			CpuType = 6,
			/// <summary>UnitType</summary>
			UnitType = 7,
			/// <summary>PacketType</summary>
			PacketType = 8,
			/// <summary>ProtocolType</summary>
			ProtocolType = 9,
			/// <summary>PortNumber</summary>
			PortNumber = 10,
			/// <summary>BaudRate</summary>
			BaudRate = 11,
			/// <summary>DataBits</summary>
			DataBits = 12,
			/// <summary>Parity</summary>
			Parity = 13,
			/// <summary>StopBits</summary>
			StopBits = 14,
			/// <summary>Control</summary>
			Control = 15,
			/// <summary>HostAddress</summary>
			HostAddress = 16,
			/// <summary>CpuTimeOut</summary>
			CpuTimeOut = 17,
			/// <summary>TimeOut</summary>
			TimeOut = 18,
			/// <summary>BufferSize</summary>
			BufferSize = 19,
			/// <summary>SumCheck</summary>
			SumCheck = 20,
			/// <summary>DeviceSet</summary>
			DeviceSet = 21,
			/// <summary>SourceNetworkNumber</summary>
			SourceNetworkNumber = 22,
			/// <summary>SourceStationNumber</summary>
			SourceStationNumber = 23,
			/// <summary>DestinationPortNumber</summary>
			DestinationPortNumber = 24,
			/// <summary>DestinationIONumber</summary>
			DestinationIONumber = 25,
			/// <summary>ConnectChannelNumber</summary>
			ConnectChannelNumber = 26,
			/// <summary>MultiDropChannelNumber</summary>
			MultiDropChannelNumber = 27,
			/// <summary>ThroughNetworkType</summary>
			ThroughNetworkType = 28,
			/// <summary>IntelligentPreferenceBit</summary>
			IntelligentPreferenceBit = 29,
			/// <summary>DidPropertyBit</summary>
			DidPropertyBit = 30,
			/// <summary>DsidPropertyBit</summary>
			DsidPropertyBit = 31
		}

		#endregion

		#region 定数定義

		/// <summary>
		/// Openの引数の数
		/// </summary>
		private const int OpenArgsLength = 32;
		/// <summary>
		/// ボーレート初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstBaudRate = "0";
		/// <summary>
		/// バッファーサイズ初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstBufferSize = "0";
		/// <summary>
		/// チャネル初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstConnectChannelNumber = "0";
		/// <summary>
		/// 接続先ユニット初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstConnectUnitNumber = "0";
		/// <summary>
		/// 制御方式初期値（USB）
		/// </summary>
		private const string ConstControl = "0";
		/// <summary>
		/// タイムアウト初期値（USB/EthernetIP）
		/// </summary>
		private const string ConstCpuTimeOut = "0";
		/// <summary>
		/// データビット初期値（USB）
		/// </summary>
		private const string ConstDataBits = "0";
		/// <summary>
		/// ポート番号初期値()
		/// </summary>
		private const string ConstDestinationIONumber = "0";
		/// <summary>
		/// DIDプロパティビット
		/// </summary>
		private const string ConstDidPropertyBit = "1";
		/// <summary>
		/// DSIDプロパティビット
		/// </summary>
		private const string ConstDsidPropertyBit = "1";
		/// <summary>
		/// インテリジェント機能優先ビット
		/// </summary>
		private const string ConstIntelligentPreferenceBit = "0";
		/// <summary>
		/// マルチドロップ局番初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstMultiDropChannelNumber = "0";
		/// <summary>
		/// ネットワーク番号初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstNetworkNumber = "0";
		/// <summary>
		/// 測定データ転送方式初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstPacketType = "1";
		/// <summary>
		/// ピリティ初期値（USB）
		/// </summary>
		private const string ConstParity = "0";
		/// <summary>
		/// 要求先ネットワーク番号初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstSourceNetworkNumber = "0";
		/// <summary>
		/// 要求先局番号初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstSourceStationNumber = "0";
		/// <summary>
		/// 局番号初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstStationNumber = "ff";
		/// <summary>
		/// ストップビット初期値（USB）
		/// </summary>
		private const string ConstStopBits = "0";
		/// <summary>
		/// 構造体サイズ（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstStructSize = "80";
		/// <summary>
		/// サム　チェック初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstSumCheck = "0";
		/// <summary>
		/// スループットネット種別初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstThroughNetworkType = "0";
		/// <summary>
		/// ユニット初期値（USB/Ethernet/EthernetIP）
		/// </summary>
		private const string ConstUnitNumber = "0";
    /// <summary>
    /// デバイス設定(FX5)
    /// </summary>
    private const string ConstDeviceSet = "00000000";

		#region ユニットタイプ毎の固定値

		/// <summary>
		/// A)USBユニット用固定値
		/// </summary>
		private const string USBDestinationPortNumber = "0";

		/// <summary>
		/// B)Ethernetユニット用固定値
		/// </summary>
		private const string EthernetDestinationPortNumber = "1390";

    /// <summary>
    /// C)FX5CPUユニット(RS-422時用)用固定値
    /// </summary>
    private const string FX5CPUSerialDestinationPortNumber = "0";

    /// <summary>
    /// D)FX5CPUユニット(Ethernet時)用固定値
    /// </summary>
    private const string FX5CPUEthernetDestinationPortNumber = "15b8";

    /// <summary>
    /// E)FX5CPUユニット(Ethernet/IP時)用固定値
    /// </summary>
    private const string FX5CPUEthernetIPDestinationPortNumber = "15ba";

		/// <summary>
		/// A)USBユニット用固定値
		/// </summary>
		private const string USBProtocolType = "d";

		/// <summary>
		/// B)Ethernetユニット用固定値
		/// </summary>
		private const string EthernetProtocolType = "8";

    /// <summary>
    /// C)FX5CPUユニット(RS-422時用)用固定値
    /// </summary>
    private const string FX5CPUSerialProtocolType = "4";

    /// <summary>
    /// D)FX5CPUユニット(Ethernet時用)用固定値
    /// </summary>
    private const string FX5CPUEthernetProtocolType = "8";

    /// <summary>
    /// E)FX5CPUユニット(Ethernet/IP時)用固定値
    /// </summary>
    private const string FX5CPUEthernetIPProtocolType = "5";

		/// <summary>
		/// B)Ethernetユニット用固定値
		/// </summary>
		private const string ConstHostAddress = "255.255.255.255";

    /// <summary>
    /// CPUタイプ FX5CPU
    /// </summary>
    private const string CPUTypeForFX5CPU = "210";

    /// <summary>
    /// プロパティ FX5CPU[RS-422]
    /// </summary>
    private const string DidPropertyBitForFX5CPUSerial = "1";

    /// <summary>
    /// 制御方式FX5CPU[RS-422]
    /// </summary>
    private const string ControlFX5CPUSerial = "8";

    /// <summary>
    /// 先プロパティFX5CPU[RS-422]
    /// </summary>
    private const string DsidPropertyBitForFX5CPUSerial = "1";

    /// <summary>
    /// 先IONoFX5CPU
    /// </summary>
    private const string IONumberForFX5CPU = "3FF";

    /// <summary>
    /// データビットFX5CPU[RS-422]
    /// </summary>
    private const string DataBitsForFX5CPUSerial = "8";

    /// <summary>
    /// ピリティFX5CPU[RS-422]
    /// </summary>
    private const string ParityForFX5CPUSerial = "1";

    /// <summary>
    /// 通信形式FX5CPU[Ethernet]
    /// </summary>
    private const string ThroughNetworkTypeForFX5CPUEthernet = "1";

    /// <summary>
    /// 通信形式FX5CPU[Ethernet/IP]
    /// </summary>
    private const string ThroughNetworkTypeForFX5CPUEthernetIP = "1";

		#endregion

		#endregion

    /// <summary>
    /// コンストラクタ
    /// </summary>
		public CnctESInfoChecker()
		{ 
		}

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    { 
    }


    /// <summary>
    /// 接続先CPUの情報を定義に沿ってチェックを行う。
    /// </summary>
    /// <param name="strGXWorks3Args">Openの引数配列</param>
    /// <returns>true:値が適正、false:値が不正</returns>
    public bool Check(string[] strGXWorks3Args)
    { 
      // The flag starts true and is combined with & rather than &&. Every later field is therefore
      // still parsed and tested after a failure, and a parse exception in a later field propagates
      // even when an earlier field has already failed.
      bool isCheck = true;   //  判定Flg

      // 引数の配列長をチェック
      if (CheckStrArgsLength(strGXWorks3Args) == false)
      {
        // A wrong length returns before any indexing, so every later access by argsOrder index
        // stays within 0..31. The array itself must be non-null, because the length check reads
        // Length.
        return false;
      }

      //CheckTableを取得
      DataSet dataSet = GetCheckTable();
      // Selects the rule row by exact string match on the UnitType argument. For example, "1004"
      // picks the USB row, while "01004" or "0x1004" match no row, so GetCheckPattern throws
      // instead of Check returning false.
      DataRow dataRow = GetCheckPattern(dataSet, strGXWorks3Args[(int)argsOrder.UnitType]);

      // Open引数分のTableを取得
      for (int i = 0; i < OpenArgsLength; i++)
      {
        // バッファサイズは判定無しのためスキップ
        if (i == (int)argsOrder.BufferSize)
        {
          // Position 19 is never tested, whatever its row cell holds, so any BufferSize string
          // passes.
          continue;
        }

        // デバイス設定は判定無しのためスキップ
        if (i == (int)argsOrder.DeviceSet)
        {
          // Position 21 is likewise never tested, so an FX5 row's eight-character device setting
          // is never compared with the argument.
          continue;
        }

        // CPUタイムアウト以外を判定
        if (i != (int)argsOrder.CpuTimeOut)
        {
          // CpuTimeOut (17) falls past this block without a test. Cells are read by position, so
          // the column order in GetCheckTable must stay identical to argsOrder; a reordering would
          // test arguments against the wrong rule. A cell of any type other than the three handled
          // below adds no test.
          object obj = dataRow.ItemArray.GetValue(i);

          // Passを取得
          if (obj.GetType() == typeof(string))
          {
            // ホストアドレスの場合
            if (i == (int)argsOrder.HostAddress)
            {
              // The host address cell is a string, but it gets a format test instead of an
              // equality test. The unit type is parsed again from hex into ConstEnumUnitType, and
              // Enum.ToObject accepts numbers that are not members, which then reach the default
              // branch.
              ConstEnumUnitType unitType = (ConstEnumUnitType)this.EnumSelect(typeof(ConstEnumUnitType), strGXWorks3Args[(int)argsOrder.UnitType]);
              // The branch chosen here decides whether the host address test runs or the whole
              // check ends.
              switch (unitType)
              {
                // The four unit types listed here run the IP format test. The continue then skips
                // the StringEqualsCheck below, so the host address position is never compared for
                // equality.
                case ConstEnumUnitType.Ethernet:
                case ConstEnumUnitType.USB:
                case ConstEnumUnitType.FX5CPUSerial:
                case ConstEnumUnitType.FX5CPUEthernet:
                  isCheck = isCheck & IPAddressFormatCheck((string)obj);
                  continue;
                // The two Ethernet/IP variants have their own case labels but run the same test
                // with the same continue.
                case ConstEnumUnitType.EthernetIP:
                case ConstEnumUnitType.FX5CPUEthernetIP:
                  isCheck = isCheck & IPAddressFormatCheck((string)obj);
                  continue;
                default:
                  // Any value outside the six enum members ends Check at once with false,
                  // discarding the result gathered so far.
                  return false;
              }
            }
            // Every other string cell needs an exact, case-sensitive ordinal match. StationNumber
            // must be "ff", not "FF" or "255"; StructSize must be "80"; and the UnitType cell
            // matches the argument that selected the row.
            isCheck = isCheck & StringEqualsCheck((string)obj, strGXWorks3Args[i]);
          }
          else if (obj.GetType() == typeof(Dictionary<string, int>))
          {
            // Dictionary cells are sets of allowed integers. The argument is parsed as hex and
            // only the values, not the keys, are consulted. For example, CpuType "1201" parses to
            // 0x1201, which is R00CPU's value, so it passes in the USB row.
            isCheck = isCheck & DictionaryCheck((Dictionary<string, int>)obj, strGXWorks3Args[i]);
          }
          else if (obj.GetType() == typeof(int[]))
          {
            // Pair cells are inclusive bounds, with min at index 0 and max at index 1. Each row
            // builds them with two elements.
            int[] valueRange = (int[])obj;
            // Only TimeOut is read as decimal, so "9999000" passes and "10000000" fails.
            // PortNumber and ThroughNetworkType are read as hex.
            if (i == (int)argsOrder.TimeOut)
            {
              // With the 0..9999000 bounds used by every row, "0" also passes and "-1" fails.
              isCheck = isCheck & BetweenCheckDec(valueRange[0], valueRange[1], strGXWorks3Args[i]);
            }
            else
            {
              // Hex range test. In the FX5CPUSerial row, PortNumber "63" parses to 99 and passes
              // the 1..0x63 bound, while "64" (100) and "0" fail.
              isCheck = isCheck & BetweenCheck(valueRange[0], valueRange[1], strGXWorks3Args[i]);
            }
          }
        }
      }

      // The result is true only if every tested position passed; the positions skipped above never
      // affect it.
      return isCheck;
    }


    /// <summary>
    /// 文字列の比較
    /// </summary>
    /// <param name="constStr">文字列</param>
    /// <param name="targetStr">文字列</param>
    /// <returns>比較結果(true or false)</returns>
    private bool StringEqualsCheck(string constStr, string targetStr)
    {
      // String.Equals(string) is ordinal and case-sensitive. It is called on targetStr, so a null
      // argument throws rather than returning false.
      if (targetStr.Equals(constStr))
      {
        // An exact match passes, for example "80" against ConstStructSize.
        return true;
      }

      return false;
    }


    /// <summary>
    /// 指定された値が定義済みと一致するか調べる
    /// </summary>
    /// <param name="dic">Dictionaryに格納されたValue</param>
    /// <param name="targetStr">文字列</param>
    /// <returns>比較結果(true or false)</returns>
    private bool DictionaryCheck(Dictionary<string, int> dic, string targetStr)
    {
      // Parses the argument as base 16 and tests membership among the dictionary's values. A
      // non-hex string throws FormatException out of Check. Dictionaries built from a single
      // constant accept only that constant's parsed value; for example, "d" gives 13, which
      // matches USBProtocolType.
      return dic.ContainsValue(Convert.ToInt32(targetStr, 16));
    }


    /// <summary>
    /// 範囲チェック
    /// </summary>
    /// <param name="minValue">最小</param>
    /// <param name="maxValue">最大</param>
    /// <param name="targetValue">比較対象</param>
    /// <returns>比較結果(true or false)</returns>
    private bool BetweenCheckDec(int minValue, int maxValue, string targetValue)
    {
      // Decimal parse. Non-numeric text throws FormatException and values beyond Int32 throw
      // OverflowException; both escape Check.
      int value = Convert.ToInt32(targetValue);
      // Both bounds are inclusive, so a value equal to min or max passes.
      if (minValue <= value && value <= maxValue)
      {
        return true;
      }
      return false;
    }


    /// <summary>
    /// 範囲チェック
    /// </summary>
    /// <param name="minValue">最小</param>
    /// <param name="maxValue">最大</param>
    /// <param name="targetValue">比較対象</param>
    /// <returns>比較結果(true or false)</returns>
    private bool BetweenCheck(int minValue, int maxValue, string targetValue)
    {
      // Hex parse, so "ff" gives 255. Base-16 parsing reads eight-digit values as two's
      // complement, so "ffffffff" gives -1 and fails any 0 minimum.
      int value = Convert.ToInt32(targetValue, 16);
      // Both bounds are inclusive. In the Ethernet row PortNumber has 0..0, so only "0" (or "00")
      // passes.
      if (minValue <= value && value <= maxValue)
      {
        return true;
      }
      return false;
    }


    /// <summary>
    /// IPアドレス形式が定義に沿っているか比較
    /// </summary>
    /// <param name="Address">IPAddress</param>
    /// <returns>比較結果(true or false)</returns>
    private bool IPAddressFormatCheck(string Address)
    {
      string Param = Address.Replace("\t", "");
      if (System.Text.RegularExpressions.Regex.IsMatch(Param,
      @"[0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3}.[0-9]{1,3}"))
      {
        // A match anywhere in the text counts as a pass.
        return true;
      }

      return false;
    }


    /// <summary>
    /// 引数の配列長をチェック
    /// </summary>
    /// <param name="strGXWorks3Args">Openの引数配列</param>
    /// <returns>Openの引数の配列長</returns>
    private bool CheckStrArgsLength(string[] strGXWorks3Args)
    {
      // Exactly 32 entries are required, one per argsOrder member. Shorter or longer arrays are
      // rejected before any other test runs.
      return (strGXWorks3Args.Length == OpenArgsLength);
    }


    /// <summary>
    /// 入力された文字列に対応した値をEnumで返すメソッド
    /// </summary>
    /// <param name="constType">EnumのType</param>
    /// <param name="targetStr">文字列</param>
    /// <returns>Enum</returns>
    private object EnumSelect(Type constType, string targetStr)
    {
      // Parses as unsigned hex, so "1003" becomes 0x1003 and maps to Ethernet. The number is not
      // checked against the enum's members, so an undefined value yields an enum instance that
      // matches no case label.
      return Enum.ToObject(constType, Convert.ToUInt32(targetStr, 16));
    }


    /// <summary>
    /// 定義の取得
    /// </summary>
    /// <returns>定義</returns>
    private DataSet GetCheckTable()
    {
      // Columns created without a type default to string, and these hold the exact-value rules.
      // For columns later added by name with a Dictionary or int[] type, the DataColumn objects
      // here only supply the name.
      DataColumn unitType = new DataColumn();
      DataColumn baudRate = new DataColumn();
      DataColumn bufferSize = new DataColumn();
      DataColumn connectChannelNumber = new DataColumn();
      DataColumn connectUnitNumber = new DataColumn();
      DataColumn control = new DataColumn();
      DataColumn cpuTimeOut = new DataColumn();
      DataColumn cpuType = new DataColumn();
      DataColumn dataBits = new DataColumn();
      DataColumn destinationIONumber = new DataColumn();
      DataColumn destinationPortNumber = new DataColumn();
      DataColumn didPropertyBit = new DataColumn();
      DataColumn dsidPropertyBit = new DataColumn();
      DataColumn iONumber = new DataColumn();
      DataColumn intelligentPreferenceBit = new DataColumn();
      DataColumn multiDropChannelNumber = new DataColumn();
      DataColumn networkNumber = new DataColumn();
      DataColumn packetType = new DataColumn();
      DataColumn parity = new DataColumn();
      DataColumn portNumber = new DataColumn();
      DataColumn protocolType = new DataColumn();
      DataColumn sourceNetworkNumber = new DataColumn();
      DataColumn sourceStationNumber = new DataColumn();
      DataColumn stationNumber = new DataColumn();
      DataColumn stopBits = new DataColumn();
      DataColumn structSize = new DataColumn();
      DataColumn sumCheck = new DataColumn();
      DataColumn throughNetworkType = new DataColumn();
      DataColumn timeOut = new DataColumn();
      DataColumn unitNumber = new DataColumn();
      DataColumn hostAddress = new DataColumn();
      DataColumn deviceSet = new DataColumn();

      //Column名を指定してColumnを作成
      unitType.ColumnName = "UnitType";
      // Names give columns their identity and let GetCheckPattern filter on "UnitType". Index
      // order comes only from the Add sequence below.
      baudRate.ColumnName = "BaudRate";
      bufferSize.ColumnName = "BufferSize";
      connectChannelNumber.ColumnName = "ConnectChannelNumber";
      connectUnitNumber.ColumnName = "ConnectUnitNumber";
      control.ColumnName = "Control";
      cpuTimeOut.ColumnName = "CpuTimeOut";
      cpuType.ColumnName = "CpuType";
      dataBits.ColumnName = "DataBits";
      destinationIONumber.ColumnName = "DestinationIONumber";
      destinationPortNumber.ColumnName = "DestinationPortNumber";
      didPropertyBit.ColumnName = "DidPropertyBit";
      dsidPropertyBit.ColumnName = "DsidPropertyBit";
      iONumber.ColumnName = "IONumber";
      intelligentPreferenceBit.ColumnName = "IntelligentPreferenceBit";
      multiDropChannelNumber.ColumnName = "MultiDropChannelNumber";
      networkNumber.ColumnName = "NetworkNumber";
      packetType.ColumnName = "PacketType";
      parity.ColumnName = "Parity";
      portNumber.ColumnName = "PortNumber";
      protocolType.ColumnName = "ProtocolType";
      sourceNetworkNumber.ColumnName = "SourceNetworkNumber";
      sourceStationNumber.ColumnName = "SourceStationNumber";
      stationNumber.ColumnName = "StationNumber";
      stopBits.ColumnName = "StopBits";
      structSize.ColumnName = "StructSize";
      sumCheck.ColumnName = "SumCheck";
      throughNetworkType.ColumnName = "ThroughNetworkType";
      timeOut.ColumnName = "TimeOut";
      unitNumber.ColumnName = "UnitNumber";
      hostAddress.ColumnName = "HostAddress";
      deviceSet.ColumnName = "DeviceSet";


      //DataTable作成時に、Column情報をセットする
      DataTable t = new DataTable();

      // The Add order sets the column indices and must mirror argsOrder exactly, from StructSize
      // at 0 through DsidPropertyBit at 31. Check reads cells by position and SetValue supplies
      // row values positionally.
      t.Columns.Add(structSize);
      t.Columns.Add(networkNumber);
      t.Columns.Add(stationNumber);
      t.Columns.Add(unitNumber);
      t.Columns.Add(connectUnitNumber);
      // IONumber is added by name with an object type, so its cell keeps a Dictionary instance
      // that Check recognises by its runtime type.
      t.Columns.Add(iONumber.ColumnName, typeof(Dictionary<string, int>));
      t.Columns.Add(cpuType.ColumnName, typeof(Dictionary<string, int>));
      t.Columns.Add(unitType);
      t.Columns.Add(packetType);
      t.Columns.Add(protocolType.ColumnName, typeof(Dictionary<string, int>));
      // PortNumber, TimeOut and ThroughNetworkType are int[] columns, and each of their cells is a
      // two-element inclusive range.
      t.Columns.Add(portNumber.ColumnName, typeof(int[]));
      t.Columns.Add(baudRate.ColumnName, typeof(Dictionary<string, int>));
      t.Columns.Add(dataBits);
      t.Columns.Add(parity);
      t.Columns.Add(stopBits);
      t.Columns.Add(control);
      t.Columns.Add(hostAddress);
      t.Columns.Add(cpuTimeOut);
      t.Columns.Add(timeOut.ColumnName, typeof(int[]));
      // BufferSize and DeviceSet are plain columns whose cells Check never reads, because both
      // positions are skipped.
      t.Columns.Add(bufferSize);
      t.Columns.Add(sumCheck);
      t.Columns.Add(deviceSet);
      t.Columns.Add(sourceNetworkNumber);
      t.Columns.Add(sourceStationNumber);
      t.Columns.Add(destinationPortNumber.ColumnName, typeof(Dictionary<string, int>));
      t.Columns.Add(destinationIONumber.ColumnName, typeof(Dictionary<string, int>));
      t.Columns.Add(connectChannelNumber);
      t.Columns.Add(multiDropChannelNumber);
      t.Columns.Add(throughNetworkType.ColumnName, typeof(int[]));
      t.Columns.Add(intelligentPreferenceBit);
      t.Columns.Add(didPropertyBit);
      t.Columns.Add(dsidPropertyBit);

      // The single table is reached everywhere as Tables[0].
      DataSet dataSet = new DataSet();
      dataSet.Tables.Add(t);

      // プライマリキー設定
      DataColumn[] key = new DataColumn[1];
      // UnitType becomes the primary key before SetValue adds rows. A second row with the same
      // UnitType string would therefore throw a ConstraintException while the table is built.
      key[0] = unitType; // 主キーとする列
      dataSet.Tables[0].PrimaryKey = key;

      // 各UnitTypeの定義を追加
      SetValue(dataSet);
      // The returned DataSet holds the six unit-type rows in the one table.
      return dataSet;
    }


    /// <summary>
    /// DataSetに情報をセット
    /// </summary>
    /// <param name="ds">値を設定するデータセット</param>
    private void SetValue(DataSet ds)
    {
      // Each object array must give one value per column in argsOrder position, because values are
      // assigned positionally.
      DataRowCollection dataRowCollection = ds.Tables[0].Rows;
      // The USB row ("1004", from 0x1004 formatted with "x") allows PortNumber 0 or 1 and
      // ThroughNetworkType 0 only, since its range is MIN..MIN. BaudRate "0" and
      // DestinationPortNumber "0" come from single-entry dictionaries. Protocol must parse to 13
      // from "d". Any ConstEnumIONumber or ConstEnumCpuType value is accepted.
      object[] serialUSB = new object[] {
        ConstStructSize,
        ConstNetworkNumber,                 //  0
        ConstStationNumber,
        ConstUnitNumber,                    //  0
        ConstConnectUnitNumber,             //  0
        ConvertEnumDictionary(typeof(ConstEnumIONumber)),
        ConvertEnumDictionary(typeof(ConstEnumCpuType)),
        ((int)ConstEnumUnitType.USB).ToString("x"),
        ConstPacketType,
        ConvertEnumDictionary(USBProtocolType),
        new int[] { 0x0000, 0x0001 },
        ConvertEnumDictionary(ConstBaudRate),
        ConstDataBits,                      //  USBは0固定
        ConstParity,                        //  USBは0固定
        ConstStopBits,                      //  USBは0固定
        ConstControl,                       //  USBは0固定
        ConstHostAddress,
        ConstCpuTimeOut,
        new int[] {
          (int)ConstEnumTimeOut.MIN,
          (int)ConstEnumTimeOut.MAX},              //  推奨値
        new int[] {
          (int)SystemRSV.MIN,
          (int)SystemRSV.MAX},              //  現在未対応
        ConstSumCheck,
        new int[] {
          (int)SystemRSV.MIN,
          (int)SystemRSV.MAX},              //  現在未対応
        ConstSourceNetworkNumber,           //  0
        ConstSourceStationNumber,           //  0
        ConvertEnumDictionary(ConstDestinationIONumber),
        ConvertEnumDictionary(typeof(ConstEnumDestinationIONumber)),
        ConstConnectChannelNumber,          //  0
        ConstMultiDropChannelNumber,        //  0
        new int[] {
          (int)EnumThroughNetworkType.MIN,
          (int)EnumThroughNetworkType.MIN},
        ConstIntelligentPreferenceBit,
        ConstDidPropertyBit,
        ConstDsidPropertyBit
      };
      // Adding the row enforces the primary key on UnitType.
      dataRowCollection.Add(serialUSB);

      // This collection and the later ones all refer to the same Tables[0].Rows, so every row
      // lands in one table.
      DataRowCollection dataRowCollection2 = ds.Tables[0].Rows;
      // The Ethernet row ("1003") fixes PortNumber at 0 and requires protocol 8.
      // DestinationPortNumber must parse to 0x1390 (5008), and ThroughNetworkType may be 0 or 1.
      object[] serialEthernet = new object[] {
        ConstStructSize,
        ConstNetworkNumber,                     //  0
        ConstStationNumber,
        ConstUnitNumber,                        //  0
        ConstConnectUnitNumber,                 //  0
        ConvertEnumDictionary(typeof(ConstEnumIONumber)),
        ConvertEnumDictionary(typeof(ConstEnumCpuType)),
        ((int)ConstEnumUnitType.Ethernet).ToString("x"),
        ConstPacketType,
        ConvertEnumDictionary(EthernetProtocolType),
        new int[] { 0x0000, 0x0000 },            //  0
        ConvertEnumDictionary(ConstBaudRate),
        ConstDataBits,                          //  Ethernetは0固定
        ConstParity,                            //  Ethernetは0固定
        ConstStopBits,                          //  Ethernetは0固定
        ConstControl,                           //  Ethernetは0固定
        ConstHostAddress,
        ConstCpuTimeOut,
        new int[] {
          (int)ConstEnumTimeOut.MIN,
          (int)ConstEnumTimeOut.MAX},                  //  推奨値
        new int[] {
          (int)SystemRSV.MIN,
          (int)SystemRSV.MAX},                  //  現在未対応
        ConstSumCheck,
        new int[] {
          (int)SystemRSV.MIN,
          (int)SystemRSV.MAX},                  //  現在未対応
        ConstSourceNetworkNumber,               //  0
        ConstSourceStationNumber,               //  0
        ConvertEnumDictionary(EthernetDestinationPortNumber),
        ConvertEnumDictionary(typeof(ConstEnumDestinationIONumber)),
        ConstConnectChannelNumber,              //  0
        ConstMultiDropChannelNumber,            //  0
        new int[] {
          (int)EnumThroughNetworkType.MIN,
          (int)EnumThroughNetworkType.MAX},
        ConstIntelligentPreferenceBit,
        ConstDidPropertyBit,
        ConstDsidPropertyBit
      };
      // The second row is added under the same key rule.
      dataRowCollection2.Add(serialEthernet);

      DataRowCollection dataRowCollection3 = ds.Tables[0].Rows;
      // The EthernetIP row ("1002") builds its protocol set from EnumEthernetIPProtocolType, so 8
      // or 5 pass. Its destination ports come from EnumEthernetIPDestinationPortNumber, so "138e"
      // (5006) or "138f" (5007) pass, and hex parsing accepts either letter case.
      object[] serialEthernetIP = new object[] {
        ConstStructSize,
        ConstNetworkNumber,                     //  0
        ConstStationNumber,
        ConstUnitNumber,                        //  0
        ConstConnectUnitNumber,                 //  0
        ConvertEnumDictionary(typeof(ConstEnumIONumber)),
        ConvertEnumDictionary(typeof(ConstEnumCpuType)),
        ((int)ConstEnumUnitType.EthernetIP).ToString("x"),
        ConstPacketType,
        ConvertEnumDictionary(typeof(EnumEthernetIPProtocolType)),
        new int[] { 0x0000, 0x0000 },            //  0
        ConvertEnumDictionary(ConstBaudRate),
        ConstDataBits,                          //  Ethernet/Ethernet_IP・RDは0固定
        ConstParity,                            //  Ethernet/Ethernet_IP・RDは0固定
        ConstStopBits,                          //  Ethernet/Ethernet_IP・RDは0固定
        ConstControl,                           //  Ethernet/Ethernet_IPは0固定
        ConstHostAddress,
        ConstCpuTimeOut,
        new int[] {
          (int)ConstEnumTimeOut.MIN,
          (int)ConstEnumTimeOut.MAX},                  //  推奨値
        new int[] {
          (int)SystemRSV.MIN,
          (int)SystemRSV.MAX},                  //  現在未対応
        ConstSumCheck,
        new int[] {
          (int)SystemRSV.MIN,
          (int)SystemRSV.MAX},                  //  現在未対応
        ConstSourceNetworkNumber,               //  Ethernet/IP・RDは0(未対応)
        ConstSourceStationNumber,               //  Ethernet/IP・RDは0(未対応)
        ConvertEnumDictionary(typeof(EnumEthernetIPDestinationPortNumber)),
        ConvertEnumDictionary(typeof(ConstEnumDestinationIONumber)),
        ConstConnectChannelNumber,              //  Ethernet/IP・RDは0(未対応)
        ConstMultiDropChannelNumber,            //  Ethernet/IP・RDは0(未対応)
        new int[] {
          (int)EnumThroughNetworkType.MIN,
          (int)EnumThroughNetworkType.MAX},     //  Ethernet/Ethernet_IP・RDでは１
        ConstIntelligentPreferenceBit,
        ConstDidPropertyBit,
        ConstDsidPropertyBit
      };
      // The third row is added; its serial-line fields must still be "0".
      dataRowCollection3.Add(serialEthernetIP);

      DataRowCollection dataRowCollection4 = ds.Tables[0].Rows;
      // The FX5CPUSerial row ("2000") needs IONumber to parse to 0x3FF, CpuType to 0x210 and
      // protocol to 4, with PortNumber in 1..0x63. BaudRate values are the enum's decimal numbers
      // compared with a hex-parsed argument, so 9600 is written as "2580". DataBits "8", Parity
      // "1" and Control "8" are exact strings.
      object[] serialFX5CPUSerial = new object[] {
        ConstStructSize,
        ConstNetworkNumber,                                     //  0
        ConstStationNumber,
        ConstUnitNumber,                                        //  0
        ConstConnectUnitNumber,                                 //  0
        ConvertEnumDictionary(IONumberForFX5CPU),               //  3FF
        ConvertEnumDictionary(CPUTypeForFX5CPU),                //  210
        ((int)ConstEnumUnitType.FX5CPUSerial).ToString("x"),    //  2000
        ConstPacketType,                                        //  1
        ConvertEnumDictionary(FX5CPUSerialProtocolType),        //  4
        new int[] {
          (int)EnumFX5CPUSerialPortNumber.MIN,
          (int)EnumFX5CPUSerialPortNumber.MAX},                 //  COM1-99
        ConvertEnumDictionary(typeof(EnumFX5CPUSerialBaudRate)),
        DataBitsForFX5CPUSerial,                                // 8
        ParityForFX5CPUSerial,                                  // 1
        ConstStopBits,                                          // 0
        ControlFX5CPUSerial,                                    // 8
        ConstHostAddress,
        ConstCpuTimeOut,                                        // 0
        new int[] {
          (int)ConstEnumTimeOut.MIN,
          (int)ConstEnumTimeOut.MAX},                           // 推奨値
        ConstBufferSize,                                        // 0
        ConstSumCheck,                                          // 0
        ConstDeviceSet,
        ConstSourceNetworkNumber,                               //  0
        ConstSourceStationNumber,                               //  0
        ConvertEnumDictionary(FX5CPUSerialDestinationPortNumber),
        ConvertEnumDictionary(typeof(ConstEnumDestinationIONumber)),
        ConstConnectChannelNumber,                              // 0
        ConstMultiDropChannelNumber,                            // 0
        new int[] { 0x0000, 0x0001 },
        ConstIntelligentPreferenceBit,                          // 0
        DidPropertyBitForFX5CPUSerial,                          // 1
        DsidPropertyBitForFX5CPUSerial                          // 1
      };
      // The last two slots of every FX5 row use DidPropertyBitForFX5CPUSerial and
      // DsidPropertyBitForFX5CPUSerial, which are both "1".
      dataRowCollection4.Add(serialFX5CPUSerial);

      // #1.52a FX_GDS対応
      DataRowCollection dataRowCollection5 = ds.Tables[0].Rows;
      // The FX5CPUEthernet row ("2002") shares the fixed IONumber and CpuType of the serial row.
      // It needs PortNumber 0, protocol 8 and DestinationPortNumber 0x15b8 (5560). Its serial
      // fields and BaudRate must be "0", and ThroughNetworkType may be 0 or 1.
      object[] serialFX5CPUEthernet = new object[] {
        ConstStructSize,
        ConstNetworkNumber,                                     //  0
        ConstStationNumber,
        ConstUnitNumber,                                        //  0
        ConstConnectUnitNumber,                                 //  0
        ConvertEnumDictionary(IONumberForFX5CPU),               //  3FF
        ConvertEnumDictionary(CPUTypeForFX5CPU),                //  210
        ((int)ConstEnumUnitType.FX5CPUEthernet).ToString("x"),  //  2002
        ConstPacketType,                                        //  1
        ConvertEnumDictionary(FX5CPUEthernetProtocolType),      //  8
        new int[] { 0x0000, 0x0000 },                           //  0
        ConvertEnumDictionary(ConstBaudRate),
        ConstDataBits,                                          // 0
        ConstParity,                                            // 0              
        ConstStopBits,                                          // 0
        ConstControl,                                           // 0
        ConstHostAddress,
        ConstCpuTimeOut,                                        // 0
        new int[] {
          (int)ConstEnumTimeOut.MIN,
          (int)ConstEnumTimeOut.MAX},                           // 推奨値
        ConstBufferSize,                                        // 0
        ConstSumCheck,                                          // 0
        ConstDeviceSet,
        ConstSourceNetworkNumber,                               //  0
        ConstSourceStationNumber,                               //  0
        ConvertEnumDictionary(FX5CPUEthernetDestinationPortNumber),
        ConvertEnumDictionary(typeof(ConstEnumDestinationIONumber)),
        ConstConnectChannelNumber,                              // 0
        ConstMultiDropChannelNumber,                            // 0
        new int[] { 0x0000, 0x0001 },
        ConstIntelligentPreferenceBit,                          // 0
        DidPropertyBitForFX5CPUSerial,                          // 1
        DsidPropertyBitForFX5CPUSerial                          // 1
      };
      // The fifth row is added with UnitType "2002".
      dataRowCollection5.Add(serialFX5CPUEthernet);

      // #1.52a FX_GDS対応
      DataRowCollection dataRowCollection6 = ds.Tables[0].Rows;
      // The FX5CPUEthernetIP row ("2001") allows PortNumber 0..0x63 and needs protocol 5 and
      // DestinationPortNumber 0x15ba (5562). It otherwise matches the FX5CPUEthernet row.
      object[] serialFX5CPUEthernetIP = new object[] {
        ConstStructSize,
        ConstNetworkNumber,                                     //  0
        ConstStationNumber,
        ConstUnitNumber,                                        //  0
        ConstConnectUnitNumber,                                 //  0
        ConvertEnumDictionary(IONumberForFX5CPU),               //  3FF
        ConvertEnumDictionary(CPUTypeForFX5CPU),                //  210
        ((int)ConstEnumUnitType.FX5CPUEthernetIP).ToString("x"), //  2001
        ConstPacketType,                                        //  1
        ConvertEnumDictionary(FX5CPUEthernetIPProtocolType),    //  5
        new int[] { 0x0000, 0x0063 },
        ConvertEnumDictionary(ConstBaudRate),
        ConstDataBits,                                          // 0
        ConstParity,                                            // 0  
        ConstStopBits,                                          // 0
        ConstControl,                                           // 0
        ConstHostAddress,
        ConstCpuTimeOut,                                        // 0
        new int[] {
          (int)ConstEnumTimeOut.MIN,
          (int)ConstEnumTimeOut.MAX},                           // 推奨値
        ConstBufferSize,                                        // 0
        ConstSumCheck,                                          // 0
        ConstDeviceSet,
        ConstSourceNetworkNumber,                               //  0
        ConstSourceStationNumber,                               //  0
        ConvertEnumDictionary(FX5CPUEthernetIPDestinationPortNumber),
        ConvertEnumDictionary(typeof(ConstEnumDestinationIONumber)),
        ConstConnectChannelNumber,                              // 0
        ConstMultiDropChannelNumber,                            // 0
        new int[] { 0x0000, 0x0001 },
        ConstIntelligentPreferenceBit,                          // 0
        DidPropertyBitForFX5CPUSerial,                          // 1
        DsidPropertyBitForFX5CPUSerial                          // 1
      };
      // After this the table holds six rows, one per ConstEnumUnitType member.
      dataRowCollection6.Add(serialFX5CPUEthernetIP);
    }


    /// <summary>
    /// 列挙型をDictionaryに変換
    /// </summary>
    /// <param name="constEnumType">Enumのtype</param>
    /// <returns>Dictionary</returns>
    private Dictionary<string, int> ConvertEnumDictionary(Type constEnumType)
    {
      // Keys are member names and values are their integers. Check only uses the values.
      Dictionary<string, int> returnDictionary = new Dictionary<string, int>();
      // Iterating as int needs an int-backed enum, which every enum passed here is.
      foreach (int enumInt in Enum.GetValues(constEnumType))
      {
        // Two members sharing a value would produce the same name twice, and Add would throw
        // ArgumentException. Each enum passed here has distinct values.
        returnDictionary.Add(Enum.ToObject(constEnumType, enumInt).ToString(), enumInt);
      }
      // The dictionary is built fresh on every call, once for each row cell that uses it.
      return returnDictionary;
    }


    /// <summary>
    /// 文字列をDictionaryに変換
    /// </summary>
    /// <param name="constString">配列</param>
    /// <returns>Dictionary</returns>
    private Dictionary<string, int> ConvertEnumDictionary(string constString)
    {
      // Builds a single-entry set keyed by the constant text, with the hex parse as the value. For
      // example, "0" gives 0, "3FF" gives 1023 and "210" gives 528.
      return new Dictionary<string, int>() { { constString, Convert.ToInt32(constString, 16) } };
    }


    /// <summary>
    /// dataTableの中から選択したユニットタイプのDataRowを返す
    /// </summary>
    /// <param name="ds">CheckTable</param>
    /// <param name="unitType">ユニットType</param>
    /// <returns>DataRow</returns>
    private DataRow GetCheckPattern(DataSet ds, string unitType)
    {
      // The argument is placed inside a quoted filter expression and compared as a string with the
      // stored UnitType values.
      DataRow[] datarows = ds.Tables[0].Select("UnitType = '" + unitType + "'");
      // Takes the first match; with UnitType as the primary key there is at most one. If nothing
      // matches, indexing the empty array throws IndexOutOfRangeException, which propagates out of
      // Check.
      return datarows[0];
    }
  }
}
