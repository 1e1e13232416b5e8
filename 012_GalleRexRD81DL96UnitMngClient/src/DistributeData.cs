/*
 * Carries either a raw byte payload or a unit status with its option value; Type records which
 * constructor ran, and so which fields are set.
 */
using System;

namespace GalleRex.RD81DL96.UnitMngClient {
	internal class DistributeData {
		public const int TYPE_NORMAL = 1;
		public const int TYPE_UNIT_STATUS = 2;
		
		public int Type;
		public byte[] Data;
		public ushort UnitStatus;
		public int StatusOption;

		public DistributeData(byte[] data) {
			Type = TYPE_NORMAL;
			Data = data;
		}

		public DistributeData(ushort unitStatus, int statusOption) {
			Type = TYPE_UNIT_STATUS;
			UnitStatus = unitStatus;
			StatusOption = statusOption;
		}
	}
}
