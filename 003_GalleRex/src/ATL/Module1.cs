/*
 * Gives two native structures copy helpers: a 48-byte object ID copies through
 * Module1.CopyObjectId after being reinterpreted as stObjID, and a 4-byte handle copies or
 * releases through Module1 routines.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48)]
public struct STOBJECTID
{
	[SpecialName]
	public static unsafe void CopyFrom(STOBJECTID* target, STOBJECTID* source)
	{
		Module1.CopyObjectId(target, (stObjID*)source);
	}
}

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct NativeHandle
	{
		[SpecialName]
		public static unsafe void CopyFrom(NativeHandle* target, NativeHandle* source)
		{
			Module1.CopyNativeHandle(target, source);
		}

		[SpecialName]
		public static unsafe void Release(NativeHandle* handle)
		{
			Module1.ReleaseNativeHandle(handle);
		}
	}
}
