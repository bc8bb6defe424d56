/*
 * Maps numeric window, connect-type and connect-status codes to upper-case labels; any unmapped
 * code becomes "UNKNOWN " plus the number, such as "UNKNOWN 7".
 */
namespace Zenvitor.AirPlayer
{
	public static class DescHelper
	{
		public static string GetWindowStatusDesc(int windowStatusCode)
		{
			switch (windowStatusCode)
			{
				case 0:
					return "LANDSCAPE";

				case 1:
					return "PORTRAIT";

				default:
					return "UNKNOWN " + windowStatusCode;
			}
		}

		public static string GetConnectTypeDesc(int connectType)
		{
			switch (connectType)
			{
				case 0:
					return "PLAY";

				case 1:
					return "MIRROR";

				default:
					return "UNKNOWN " + connectType;
			}
		}

		/// <summary>
		/// Status codes run 0 to 3 in the order starting, connecting, connected, disconnect.
		/// </summary>
		public static string GetConnectStatusDesc(int connectStatus)
		{
			switch (connectStatus)
			{
				case 0:
					return "STARTING";

				case 1:
					return "CONNECTING";

				case 2:
					return "CONNECTED";

				case 3:
					return "DISCONNECT";

				default:
					return "UNKNOWN " + connectStatus;
			}
		}
	}
}
