/*
 * P/Invoke bindings to user32 (and gdi32's GetDeviceCaps) for the screen DC and its DPI, window
 * showing, WM_COPYDATA sending and the caret, with the Windows constants they take.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenvitor.AirPlayer
{
	public static class User32
	{
		/// <summary>
		/// A NULL window gives the DC of the whole screen. Release it with ReleaseDC.
		/// </summary>
		[DllImport("user32", ExactSpelling = true)]
		public static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("user32", ExactSpelling = true)]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		/// <summary>
		/// nIndex is a DeviceCap value.
		/// </summary>
		[DllImport("gdi32", ExactSpelling = true)]
		public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

		[DllImport("user32", ExactSpelling = true)]
		public static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommand nCmdShow);

		/// <summary>
		/// Sends WM_COPYDATA with the data block; returns what the receiver's window procedure
		/// returned.
		/// </summary>
		[DllImport("user32", CharSet = CharSet.Unicode)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref CopyDataStruct lParam);

		[DllImport("user32", ExactSpelling = true)]
		public static extern bool HideCaret(IntPtr hWnd);
	}

	/// <summary>
	/// GetDeviceCaps indexes.
	/// </summary>
	public enum DeviceCap
	{
		/// <summary>
		/// Logical pixels per inch across the screen.
		/// </summary>
		LOGPIXELSX = 88,
		/// <summary>
		/// Logical pixels per inch down the screen.
		/// </summary>
		LOGPIXELSY = 90
	}

	/// <summary>
	/// ShowWindow commands (SW_*).
	/// </summary>
	public enum ShowWindowCommand
	{
		ShowNoActivate = 4
	}
}
