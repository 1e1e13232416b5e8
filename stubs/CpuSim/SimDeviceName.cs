// Stand-in for the device-name <-> device-code conversion of the native DZ client library (LCPU / QCPU
// codes) and of the native ES objects (RCPU / FX5CPU codes), with the code tables of the viewer's
// device checkers. Forms: [Kn]NAME<number>[.bit][Zn], number in hexadecimal for X, Y, B, W, ….
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

public class SimDeviceName
{
	private static readonly string[] names = { "M", "SM", "L", "F", "V", "S", "X", "Y", "FX", "FY", "B", "SB", "DX", "DY",
		"D", "SD", "FD", "G", "R", "ZR", "W", "SW", "TC", "TS", "T", "CC", "CS", "C", "SC", "SS", "ST", "Z", "U", "BL", "J",
		"RD", "HG", "STC", "STS", "LTC", "LTS", "LT", "LCC", "LCS", "LC", "LSTC", "LSTS", "LST", "LZ" };
	private static readonly int[] lcpuCodes = { 0x90, 0x91, 0x92, 0x93, 0x94, 0x98, 0x9C, 0x9D, 0x9E, 0x9F, 0xA0, 0xA1, 0xA2, 0xA3,
		0xA8, 0xA9, 0xAA, 0xAB, 0xAF, 0xB0, 0xB4, 0xB5, 0xC0, 0xC1, 0xC2, 0xC3, 0xC4, 0xC5, 0xC6, 0xC7, 0xC8, 0xCC, 0xD8, 0xDC, 0xE0 };
	private static readonly int[] esCodes = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x08, 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17,
		0x20, 0x21, 0x22, 0x23, 0x27, 0x28, 0x30, 0x31, 0x40, 0x41, 0x42, 0x44, 0x45, 0x46, -1, -1, 0x4A, 0x60, 0x70, 0x72, 0x71,
		0x2C, 0x2E, 0x48, 0x49, 0x50, 0x51, 0x52, 0x54, 0x55, 0x56, 0x58, 0x59, 0x5A, 0x62 };
	private static readonly string hexNames = " X Y FX FY B SB DX DY W SW U ";

	public string Name;
	public int Number;
	public byte DevCode;
	public byte ExtCode;
	public ushort DevNo;
	public ushort ExtNo;
	public ushort DevMod;
	public ushort DevModInfo;

	/// <summary>ES codes serve the RCPU (0x40) and FX5CPU (0x50) types, the others the LCPU / QCPU ones.</summary>
	public static bool IsEs(uint plcType)
	{
		return plcType >= 0x40;
	}

	/// <summary>Null when the name is no device of the table.</summary>
	public static SimDeviceName Parse(string text, bool es)
	{
		Match m = Regex.Match((text ?? "").ToUpperInvariant(), @"^(?:K([1-8]))?([A-Z]+?)([0-9A-F]+)(?:\.([0-9A-F]))?(?:Z([0-9]{1,2}))?$");
		if (!m.Success) return null;
		int i = Array.IndexOf(names, m.Groups[2].Value);
		int[] codes = es ? esCodes : lcpuCodes;
		if (i < 0 || i >= codes.Length || codes[i] < 0) return null;
		bool hex = hexNames.Contains(" " + names[i] + " ");
		int number;
		if (!int.TryParse(m.Groups[3].Value, hex ? NumberStyles.HexNumber : NumberStyles.None, null, out number) || number > 0xFFFFFF) return null;
		SimDeviceName d = new SimDeviceName { Name = names[i], Number = number, DevCode = (byte)codes[i], DevNo = (ushort)number };
		if (number > 0xFFFF)
		{
			d.ExtCode = d.DevCode;
			d.ExtNo = (ushort)(number >> 16);
		}
		int digit = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 0;
		int bit = m.Groups[4].Success ? int.Parse(m.Groups[4].Value, NumberStyles.HexNumber) : -1;
		int z = m.Groups[5].Success ? int.Parse(m.Groups[5].Value) : -1;
		if (z > 19 || (bit >= 0 && (digit > 0 || z >= 0)) || (digit > 0 && z >= 0)) return null;
		if (es)
		{
			if (digit > 0) { d.DevMod |= 0x30; d.DevModInfo |= (ushort)((digit - 1) << 6); }
			if (bit >= 0) { d.DevMod |= 0x0C; d.DevModInfo |= (ushort)bit; }
			if (z >= 0) { d.DevMod |= 0x0100; d.DevModInfo |= (ushort)(z << 10); }
		}
		else
		{
			if (digit > 0) d.DevMod = (ushort)(0x2000 | ((digit - 1) << 8));
			if (bit >= 0) d.DevMod = (ushort)(0x1000 | bit);
			if (z >= 0) d.DevMod = (ushort)(0x4000 | z);
		}
		return d;
	}

	/// <summary>The name back from the codes; null for a code not in the table.</summary>
	public static string Format(bool es, byte devCode, byte extCode, ushort devNo, ushort extNo, ushort devMod, ushort devModInfo)
	{
		int i = Array.IndexOf(es ? esCodes : lcpuCodes, (int)devCode);
		if (i < 0 || (extCode != 0 && extCode != devCode)) return null;
		int number = (extCode == devCode ? extNo << 16 : 0) | devNo;
		string s = names[i] + number.ToString(hexNames.Contains(" " + names[i] + " ") ? "X" : "D");
		int digit = es ? ((devMod & 0x30) != 0 ? ((devModInfo >> 6) & 0xF) + 1 : 0) : ((devMod & 0x2000) != 0 ? ((devMod >> 8) & 7) + 1 : 0);
		int bit = es ? ((devMod & 0x0C) != 0 ? devModInfo & 0x3F : -1) : ((devMod & 0x1000) != 0 ? devMod & 0xFF : -1);
		int z = es ? ((devMod & 0x0300) != 0 ? devModInfo >> 10 : -1) : ((devMod & 0xC000) == 0x4000 ? devMod & 0xFF : -1);
		return (digit > 0 ? "K" + digit : "") + s + (bit >= 0 ? "." + bit.ToString("X") : "") + (z >= 0 ? "Z" + z : "");
	}

	/// <summary>True for the bit devices, whose value is 0 or 1.</summary>
	public bool IsBit
	{
		get { return new[] { "M", "SM", "L", "F", "V", "S", "X", "Y", "FX", "FY", "B", "SB", "DX", "DY", "TC", "TS", "CC", "CS", "SC", "SS", "STC", "STS", "LTC", "LTS", "LCC", "LCS", "LSTC", "LSTS" }.Contains(Name); }
	}
}
