/*
 * P/Invoke bindings to the native AirPlay engine (AirplayerCore.dll), with the window report
 * struct and pixel types its callbacks use. StartAirplayEx bundles the names and callbacks into
 * an AirplayManagerStruct and hands it to the engine; the caller keeps the delegates alive.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenvitor.AirPlayer
{
	/// <summary>
	/// The device's window status (0 landscape, 1 portrait) and screen size, as the engine reports
	/// them.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct WindowShowStruct
	{
		public int eWindowStatus;
		public int iScreenW;
		public int iScreenH;
	}

	/// <summary>
	/// The picture size the engine is asked to render.
	/// </summary>
	public enum WindowPixel
	{
		TYPE_720P,
		TYPE_1080P,
		TYPE_IPHONE6,
		TYPE_IPHONE6PLUS
	}

	public static class AirPlayLib
	{
		private const string DllName = "AirplayerCore.dll";

		/// <summary>
		/// The Windows service name of Bonjour, which the engine needs running.
		/// </summary>
		public const string BonjourService = "Bonjour Service";

		/// <summary>
		/// Returns 0 when the engine started, 1 when its service is not running.
		/// </summary>
		public static int StartAirplayEx(string appName, string logName,
			CallBackReportWindowChange callBackWindowStatus,
			CallBackReportBmpData callBackBmpData,
			CallBackReprotConnectInfo callBackConnectInfo,
			CallBackWindowPixel callBackWindowPixel,
			CallBackReportFrameData callBackReportFrameData,
			CallBackNeedConvertVideoData callBackNeedConvertVideoData,
			CallBackGetParentWindow callBackGetParentWindow,
			CallBackGetMaxDevNum callBackGetMaxDevNum,
			CallBackCheckWindowExist callBackCheckWindowExist)
		{
			AirplayManagerStruct manager = new AirplayManagerStruct();
			manager.m_arcAppName = appName;
			manager.m_arcLogName = logName;
			manager.m_CallBackWindowStatus = callBackWindowStatus;
			manager.m_CallBackBmpData = callBackBmpData;
			manager.m_CallBackConnectInfo = callBackConnectInfo;
			manager.m_CallBackWindowPixel = callBackWindowPixel;
			manager.m_CallBackReportFrameData = callBackReportFrameData;
			manager.m_CallBackNeedConvertVideoData = callBackNeedConvertVideoData;
			manager.m_CallBackGetParentWindow = callBackGetParentWindow;
			manager.m_CallBackGetMaxDevNum = callBackGetMaxDevNum;
			manager.m_CallBackCheckWindowExist = callBackCheckWindowExist;
			return NativeStartAirplayEx(ref manager);
		}

		[DllImport(DllName, EntryPoint = "StartAirplayEx", CallingConvention = CallingConvention.Cdecl)]
		private static extern int NativeStartAirplayEx([In] ref AirplayManagerStruct manager);

		[DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void StopAirplayEx();

		[DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetDisplayModeEx(int mode);

		[DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void DisconnectAirplayEx(ulong uniqueid);

		[DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void DisconnectAirplayMirrorEx(ulong uniqueid);

		/// <summary>
		/// 1 turns recording on for the session, 0 off.
		/// </summary>
		[DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetRecordingEx(int recording, ulong uniqueid);

		[DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetRecordWidthEx(ulong uniqueid);

		[DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetRecordHeightEx(ulong uniqueid);

		/// <summary>
		/// Holds the engine's renderer while the picture window is resized; UnLockSDLEx releases it.
		/// </summary>
		[DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void LockSDLEx();

		[DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
		public static extern void UnLockSDLEx();
	}
}
