/*
 * Cdecl delegate types for each callback that the native mirroring engine invokes, plus the
 * connection status struct it passes by reference. The delegate signatures must match the native
 * declarations exactly, because a wrong parameter or return type corrupts the stack. Several
 * callbacks take a ulong uniqueid, so one handler can tell apart the calls it receives.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenvitor.AirPlayer
{
	/// <summary>
	/// Two ints in declaration order, the layout the native side reads through the ref parameter.
	/// </summary>
	public struct ConnectStatusStruct
	{
		public int eConnectStatus;
		public int iConnectType;
	}
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int CallBackNeedConvertVideoData();
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int CallBackRecordMode();
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate string CallBackRecordOutputFile();
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int CallBackGetParentWindow(ulong uniqueid);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int CallBackCheckWindowExist(ulong uniqueid);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int CallBackGetMaxDevNum();
	/// <summary>
	/// Both window and connection reports take their struct by ref, so the native side passes a
	/// pointer.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void CallBackReportWindowChange(ref WindowShowStruct winShowStruct, ulong uniqueid);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void CallBackReportBmpData(IntPtr bmpdata, int length);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int CallBackReprotConnectInfo(ref ConnectStatusStruct connectStatusStruct, ulong uniqueid);
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate WindowPixel CallBackWindowPixel();
	/// <summary>
	/// Gives the frame as a raw pointer with its width and height, and the handler reads the pixels
	/// through that pointer.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate int CallBackReportFrameData(IntPtr dataptr, int width, int height, ulong uniqueid);
}
