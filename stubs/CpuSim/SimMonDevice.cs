// Stand-in for a device registered with the simulated CPU's real-time monitor (SimSession): its value
// changes scan by scan — bits toggle every 5 scans, numbers count up from the device number, floats
// follow a sine — and is packed little-endian into the size the registration gives.
using System;

public class SimMonDevice
{
	private readonly SimDeviceName device;
	private readonly ushort type;
	public readonly int Size;

	public SimMonDevice(SimDeviceName device, ushort type, ushort size)
	{
		this.device = device;
		this.type = type;
		this.Size = size;
	}

	public void Write(int scan, byte[] data, int pos)
	{
		long n = device.Number;
		byte[] value;
		if (type == 0 || device.IsBit)
			value = BitConverter.GetBytes((ushort)(((n + scan) / 5) % 2));
		else if (type == 5)
			value = BitConverter.GetBytes((float)(100 * Math.Sin((n + scan) / 10.0)));
		else if (type == 6)
			value = BitConverter.GetBytes(100 * Math.Sin((n + scan) / 10.0));
		else if (type == 2 || type == 4)
			value = BitConverter.GetBytes((int)(100000 + n * 1000 + scan));
		else
			value = BitConverter.GetBytes((short)(n + scan));
		Array.Copy(value, 0, data, pos, Math.Min(Size, value.Length));
	}
}
