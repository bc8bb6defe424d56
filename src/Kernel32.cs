/*
 * P/Invoke bindings to kernel32 for local heap allocation and freeing, and for loading a DLL by
 * path. SetLastError lets Marshal.GetLastWin32Error report why a call failed.
 */
using System;
using System.Runtime.InteropServices;

namespace Zenvitor.AirPlayer
{
	public static class Kernel32
	{
		[DllImport("kernel32.dll", EntryPoint = "LocalAlloc", SetLastError=true)]
		public static extern IntPtr LocalAlloc(int flag, int size);

		[DllImport("kernel32.dll", EntryPoint = "LocalFree", SetLastError=true)]
		public static extern IntPtr LocalFree(IntPtr p);

		/// <summary>
		/// Returns IntPtr.Zero if the library cannot be loaded.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr LoadLibrary(string lpFileName);
	}
}
