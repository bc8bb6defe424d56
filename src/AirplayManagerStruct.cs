/*
 * Bundle of the application name, the log name and the callback delegates handed to the native
 * mirroring engine. Each delegate must stay referenced for as long as the native side may call it,
 * or the garbage collector can free it.
 */
namespace Zenvitor.AirPlayer
{
		public struct AirplayManagerStruct
		{
			public string m_arcAppName;
			public string m_arcLogName;
			public CallBackReportWindowChange m_CallBackWindowStatus;
			public CallBackReportBmpData m_CallBackBmpData;
			public CallBackReprotConnectInfo m_CallBackConnectInfo;
			public CallBackWindowPixel m_CallBackWindowPixel;
			public CallBackReportFrameData m_CallBackReportFrameData;
			public CallBackNeedConvertVideoData m_CallBackNeedConvertVideoData;
			public CallBackGetParentWindow m_CallBackGetParentWindow;
			public CallBackGetMaxDevNum m_CallBackGetMaxDevNum;
			public CallBackCheckWindowExist m_CallBackCheckWindowExist;
		}
}
