/*
 * Groups the Win32 pieces for sending a command string to another window with WM_COPYDATA and for
 * drawing a layered window from an alpha bitmap. It also defines SafeHandle wrappers that
 * guarantee device contexts, bitmaps and object selections are released. Each wrapper's
 * ReleaseHandle undoes how its handle was obtained: ReleaseDC for a window DC, DeleteDC for a
 * compatible DC, DeleteObject for a GDI object, and reselecting the previous object for a
 * selection.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Zenvitor.AirPlayer
{
	/// <summary>
	/// Win32 常量
	/// </summary>
	public static class Win32
	{
		/// <summary>
		/// WM_COPYDATA消息常量
		/// </summary>
		public const int WM_COPYDATA = 0x4A;

		/// <summary>
		/// 通过WM_COPYDATA消息向另一个窗体发送指令字符串
		/// </summary>
		/// <param name="targetHWnd">目标窗口句柄</param>
		/// <param name="args">命令内容</param>
		/// <returns>返回是否发送成功</returns>
		public static bool SendArgs(IntPtr targetHWnd, string args)
		{
			CopyDataStruct cds = new CopyDataStruct();
			try
			{
				// This is the size in bytes of the UTF-16 text plus a terminator: SHOW_MAIN_WINDOW
				// has 16 characters, so 17 × 2 = 34 bytes. Marshal.Copy writes only the 16
				// characters, leaving the last two bytes as the allocation made them.
				cds.cbData = (args.Length + 1) * 2;
				cds.lpData = Kernel32.LocalAlloc(0x40, cds.cbData);
				Marshal.Copy(args.ToCharArray(), 0, cds.lpData, args.Length);

				cds.dwData = new IntPtr(1);
				// SendMessage returns only after the target window has processed the message, so
				// the buffer stays in place for the whole read and can be released afterwards.
				User32.SendMessage(targetHWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
			}
			finally
			{
				// This runs even when the allocation or the send throws.
				cds.Dispose();
			}

			// The result of SendMessage is not examined; the method returns true whenever no
			// exception escapes.
			return true;
		}

		/// <summary>
		/// BLENDFUNCTION.BlendOp：源图叠加到目标上
		/// </summary>
		public const byte AC_SRC_OVER = 0x00;

		/// <summary>
		/// BLENDFUNCTION.AlphaFormat：源图带逐像素 alpha
		/// </summary>
		public const byte AC_SRC_ALPHA = 0x01;

		/// <summary>
		/// UpdateLayeredWindow 标志：按 BLENDFUNCTION 混合
		/// </summary>
		public const int ULW_ALPHA = 0x00000002;

		[StructLayout(LayoutKind.Sequential)]
		public struct Point
		{
			public int x;
			public int y;

			public Point(int x, int y)
			{
				this.x = x;
				this.y = y;
			}
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct Size
		{
			public int cx;
			public int cy;

			public Size(int cx, int cy)
			{
				this.cx = cx;
				this.cy = cy;
			}
		}

		/// <summary>
		/// Pack = 1 keeps the four bytes contiguous, matching the native 4-byte structure passed to
		/// UpdateLayeredWindow.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct BLENDFUNCTION
		{
			public byte BlendOp;
			public byte BlendFlags;
			public byte SourceConstantAlpha;
			public byte AlphaFormat;
		}

		[DllImport("user32", ExactSpelling = true, SetLastError = true)]
		public static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("user32", ExactSpelling = true)]
		public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("gdi32", ExactSpelling = true, SetLastError = true)]
		public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

		[DllImport("gdi32", ExactSpelling = true)]
		public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

		[DllImport("gdi32", ExactSpelling = true, SetLastError = true)]
		public static extern bool DeleteObject(IntPtr hObject);

		[DllImport("gdi32", ExactSpelling = true, SetLastError = true)]
		public static extern bool DeleteDC(IntPtr hdc);

		/// <summary>
		/// 用带 alpha 的位图更新分层窗口的位置、大小和外观
		/// </summary>
		[DllImport("user32", ExactSpelling = true, SetLastError = true)]
		public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize,
			IntPtr hdcSrc, ref Point pptSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);
	}

	/// <summary>
	/// SafeSelectObjectHandle accepts this type, so objects can be selected only into DC wrappers
	/// derived from it, such as SafeCompatibleDCHandle; SafeWindowDCHandle does not derive from it.
	/// </summary>
	public abstract class SafeDCHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		protected SafeDCHandle(bool ownsHandle) : base(ownsHandle)
		{

		}
	}

	public class SafeWindowDCHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		[DllImport("user32", SetLastError = true)]
		public static extern IntPtr GetWindowDC(IntPtr hWnd);
		[DllImport("user32", SetLastError = true)]
		public static extern bool ReleaseDC(IntPtr hWnd, IntPtr hDC);

		/// <summary>
		/// ReleaseDC needs the window the DC came from, so the window handle is kept alongside the
		/// DC.
		/// </summary>
		private IntPtr hWnd = IntPtr.Zero;

		/// <summary>
		/// This constructor leaves the handle at zero, which counts as invalid, so ReleaseHandle is
		/// never called; FromWindow returns such an instance when GetWindowDC throws.
		/// </summary>
		[System.Security.SecurityCritical]
		private SafeWindowDCHandle()
			: base(true)
		{
		}

		[System.Security.SecurityCritical]
		public SafeWindowDCHandle(IntPtr hWnd, IntPtr preexistingHandle)
			: base(true)
		{
			this.hWnd = hWnd;
			this.SetHandle(preexistingHandle);
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected override bool ReleaseHandle()
		{
			return ReleaseDC(hWnd, handle);
		}

		/// <summary>
		/// 获取焦点窗体DC
		/// </summary>
		/// <param name="winHandle">焦点窗口句柄</param>
		/// <returns>焦点窗口DC句柄</returns>
		public static SafeWindowDCHandle FromWindow(IntPtr winHandle)
		{
			try
			{
				// GetWindowDC returns zero on failure, which also produces an invalid handle
				// rather than an exception.
				IntPtr hDC = GetWindowDC(winHandle);
				return new SafeWindowDCHandle(winHandle, hDC);
			}
			catch
			{
				return new SafeWindowDCHandle();
			}
		}
	}

	/// <summary>
	/// Wraps one SelectObject call: the handle it holds is the previously selected object, and
	/// releasing puts that object back into the DC. Dispose this wrapper before the selected object
	/// and the DC, so the object is no longer selected when it is deleted.
	/// </summary>
	public class SafeSelectObjectHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		private SafeHandle hdc;

		[System.Security.SecurityCritical]
		private SafeSelectObjectHandle()
			: base(true)
		{
		}

		[System.Security.SecurityCritical]
		public SafeSelectObjectHandle(SafeDCHandle hdc, SafeHandle newHandle)
			: base(true)
		{
			this.hdc = hdc;
			this.SetHandle(GDI32.SelectObject(hdc.DangerousGetHandle(), 
                newHandle.DangerousGetHandle()));
		}

		protected override bool ReleaseHandle()
		{
			GDI32.SelectObject(hdc.DangerousGetHandle(), handle);
			// Returns true whether or not the reselect succeeded.
			return true;
		}
	}

	public class SafeCompatibleDCHandle : SafeDCHandle
	{
		/// <summary>
		/// The marshaler uses this parameterless constructor when CreateDIBSection's counterpart
		/// CreateCompatibleDC returns a new handle.
		/// </summary>
		[System.Security.SecurityCritical]
		private SafeCompatibleDCHandle()
			: base(true)
		{
		}

		[System.Security.SecurityCritical]
		public SafeCompatibleDCHandle(IntPtr preexistingHandle)
			: base(true)
		{
			this.SetHandle(preexistingHandle);
		}

		/// <summary>
		/// Returns a wrapper that restores the DC's previous selection when disposed.
		/// </summary>
		public SafeSelectObjectHandle SelectObject(SafeHandle newHandle)
		{
			return new SafeSelectObjectHandle(this, newHandle);
		}

		protected override bool ReleaseHandle()
		{
			return GDI32.DeleteDC(handle);
		}
	}

	public abstract class SafeObjectHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		protected SafeObjectHandle(bool ownsHandle)
			: base(ownsHandle)
		{
		}

		protected override bool ReleaseHandle()
		{
			return GDI32.DeleteObject(handle);
		}
	}

	public class SafeDibSectionHandle : SafeObjectHandle
	{
		/// <summary>
		/// The marshaler uses this parameterless constructor when CreateDIBSection returns a new
		/// handle.
		/// </summary>
		[System.Security.SecurityCritical]
		private SafeDibSectionHandle()
			: base(true)
		{
		}

		[System.Security.SecurityCritical]
		public SafeDibSectionHandle(IntPtr preexistingHandle)
			: base(true)
		{
			this.SetHandle(preexistingHandle);
		}
	}
}
