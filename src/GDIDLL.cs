/*
 * Declares the GDI calls used to copy pixels between device contexts, and the BITMAPINFOHEADER
 * layout that describes a DIB. CreateCompatibleDC and CreateDIBSection return SafeHandle
 * subclasses, so the marshaler wraps the new DC and bitmap, and disposing them frees them with
 * DeleteDC and DeleteObject. The two BitBlt overloads accept either those wrappers or raw IntPtr
 * handles.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Zenvitor.AirPlayer
{
	public class GDI32
	{
		[DllImport("gdi32", SetLastError = true)]
		public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
		[DllImport("gdi32", SetLastError = true)]
		public static extern bool DeleteObject(IntPtr hObject);
		[DllImport("gdi32", SetLastError = true)]
		public static extern bool DeleteDC(IntPtr hDC);

		/// <summary>
		/// The marshaler keeps the passed hDC alive for the duration of the call; only the returned
		/// wrapper owns the new DC.
		/// </summary>
		[DllImport("gdi32", SetLastError = true)]
		public static extern SafeCompatibleDCHandle CreateCompatibleDC(SafeHandle hDC);
		/// <summary>
		/// bits receives the address of the bitmap's pixel memory, which stays valid only until the
		/// returned handle is disposed.
		/// </summary>
		[DllImport("gdi32", SetLastError = true)]
		public static extern SafeDibSectionHandle CreateDIBSection(
            SafeHandle hdc, ref BitmapInfoHeader bmi, uint Usage,
            out IntPtr bits, IntPtr hSection, uint dwOffset
        );
        [DllImport("gdi32", SetLastError = true)]
        public static extern bool BitBlt(SafeHandle hdcDest, int nXDest, int nYDest, 
            int nWidth, int nHeight, SafeHandle hdcSrc, int nXSrc, int nYSrc, 
            System.Drawing.CopyPixelOperation dwRop
        );
		[DllImport("gdi32", SetLastError = true)]
		public static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest,
            int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc,
            System.Drawing.CopyPixelOperation dwRop
        );
	}

	/// <summary>
	/// Sequential layout must match the native field order and sizes, giving 40 bytes: three 4-byte
	/// fields, two 2-byte fields, then six 4-byte fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct BitmapInfoHeader
	{
		/// <summary>
		/// 当前结构体所占的字节数 sizeof(BITMAPINFOHEADER))
		/// </summary>
		public uint biSize;                 /* DWORD */

		/// <summary>
		/// 当前位图的宽度，以像素为单位
		/// </summary>
		public int biWidth;                 /* LONG */

		/// <summary>
		/// 当前位图的高度，以像素为单位，如果大于0说明位图为底（左下角是原点）
		/// 否则为顶（左上角是原点）
		/// </summary>
		public int biHeight;                /* LONG */

		/// <summary>
		/// 终端所使用的颜色平面数 (必须设为1).
		/// </summary>
		public short biPlanes;              /* WORD */

		/// <summary>
		/// 当前色深，1时为黑白，4时为有16个颜色，8时为256色，16，24，32都为真彩色
		/// </summary>
		public short biBitCount;            /* WORD */

		/// <summary>
		/// 压缩类型，一般为0，表示不压缩
		/// </summary>
		public uint biCompression;          /* DWORD */

		/// <summary>
		/// 当前位图的字节数
		/// </summary>
		public uint biSizeImage;            /* DWORD */

		/// <summary>
		/// 水平分辨率，每个像素所代表的距离，用像素/米表示
		/// </summary>
		public int biXPelsPerMeter;         /* LONG */

		/// <summary>
		/// 垂直分辨率，每个像素所代表的距离
		/// </summary>
		public int biYPelsPerMeter;         /* LONG */

		/// <summary>
		/// 调色板中的颜色数为2的biBitCount次幂，一般可设为0
		/// </summary>
		public uint biClrUsed;              /* DWORD */

		/// <summary>
		/// 表示重要的颜色数，当该域的值等于颜色数时（或者等于0时），表示所有颜色都一样重要
		/// </summary>
		public int biClrImportant;          /* DWORD */
        
        /// <summary>
        /// Constants are not instance fields, so they add nothing to the marshaled size.
        /// </summary>
        private const int BI_RGB = 0;
        private const int BI_RLE8 = 1;
        private const int BI_RLE4 = 2;
        private const int BI_BITFIELDS = 3;


        public const int DIB_RGB_COLORS = 0; /* color table in RGBs */

		/// <summary>
		/// 初始化结构体
		/// </summary>
		/// <param name="width">当前位图的宽度</param>
		/// <param name="height">当前位图的高度</param>
		/// <param name="bpp">当前色深（黑白，16，24，32...）</param>
		public BitmapInfoHeader(int width, int height, short bpp)
		{
			// Marshal.SizeOf yields the 40 bytes above, which GDI reads to recognise the header
			// type.
			biSize = (uint)Marshal.SizeOf(typeof(BitmapInfoHeader));
			biPlanes = 1;
			biCompression = BI_RGB;
			this.biWidth = width;
			this.biHeight = height;
			this.biBitCount = bpp;
			// With BI_RGB compression a zero image size is allowed, and GDI computes the size from
			// width, height and bit count.
			biSizeImage = 0;
			biXPelsPerMeter = 0;
			biYPelsPerMeter = 0;
			biClrUsed = 0;
			biClrImportant = 0;
		}
	}
}
