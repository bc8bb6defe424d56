/*
 * Screenshots of a window into the output folder. GetWindowImage copies the window's pixels
 * through GDI: the window's DC is blitted into a 32-bit top-down DIB section selected in a
 * compatible memory DC, using Win32.cs's safe handle classes, and the DIB's bits become a Bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer
{
	public static class ScreenshotHelper
	{
		/// <summary>
		/// A path in AppConfig.OutputAutoSaveDir named by the time, e.g. 20240131_142501.png, with
		/// the lower-cased AppConfig.OutputImageFileFormat as extension when it names a format that
		/// GetOutputImageFormat knows, else png.
		/// </summary>
		public static string GetOutputFilePath()
		{
			DateTime dt = DateTime.Now;
			string fileName = String.Format("{0:d4}{1:d2}{2:d2}_{3:d2}{4:d2}{5:d2}.{6}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, OutputFormatName);
			return Path.Combine(AppConfig.OutputAutoSaveDir, fileName);
		}

		/// <summary>
		/// The image format that AppConfig.OutputImageFileFormat names (PNG, JPG or JPEG, BMP, GIF,
		/// TIF or TIFF, in any case), so a screenshot's bytes match its extension; PNG, the
		/// setting's default, for anything else.
		/// </summary>
		public static ImageFormat GetOutputImageFormat()
		{
			return ImageFormats[OutputFormatName];
		}

		/// <summary>
		/// AppConfig.OutputImageFileFormat lower-cased when ImageFormats knows it, else png.
		/// </summary>
		private static string OutputFormatName
		{
			get
			{
				string format = (AppConfig.OutputImageFileFormat ?? "").Trim().ToLowerInvariant();
				return ImageFormats.ContainsKey(format) ? format : "png";
			}
		}

		private static readonly Dictionary<string, ImageFormat> ImageFormats = new Dictionary<string, ImageFormat>
		{
			{ "png", ImageFormat.Png },
			{ "jpg", ImageFormat.Jpeg },
			{ "jpeg", ImageFormat.Jpeg },
			{ "bmp", ImageFormat.Bmp },
			{ "gif", ImageFormat.Gif },
			{ "tif", ImageFormat.Tiff },
			{ "tiff", ImageFormat.Tiff },
		};

		/// <summary>
		/// The window's client area as a 32bpp bitmap, or null when the window is not a control of
		/// this process, is empty, or the copy fails.
		/// </summary>
		public static Bitmap GetWindowImage(IntPtr hwnd)
		{
			try
			{
				Control control = Control.FromHandle(hwnd);
				if (control == null)
				{
					return null;
				}
				int width = control.ClientSize.Width;
				int height = control.ClientSize.Height;
				if (width <= 0 || height <= 0)
				{
					return null;
				}
				using (SafeWindowDCHandle windowDC = SafeWindowDCHandle.FromWindow(hwnd))
				using (SafeCompatibleDCHandle memDC = GDI32.CreateCompatibleDC(windowDC))
				{
					if (windowDC.IsInvalid || memDC.IsInvalid)
					{
						return null;
					}
					// A negative height makes the DIB top-down, the row order of a Bitmap.
					BitmapInfoHeader bi = new BitmapInfoHeader(width, -height, 32);
					IntPtr bits;
					using (SafeDibSectionHandle dib = GDI32.CreateDIBSection(memDC, ref bi, BitmapInfoHeader.DIB_RGB_COLORS, out bits, IntPtr.Zero, 0))
					{
						if (dib.IsInvalid || bits == IntPtr.Zero)
						{
							return null;
						}
						using (memDC.SelectObject(dib))
						{
							if (!GDI32.BitBlt(memDC, 0, 0, width, height, windowDC, 0, 0, CopyPixelOperation.SourceCopy))
							{
								return null;
							}
						}
						return ToBitmap(bits, width, height);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Error("Failed in getting window image, " + ex.Message);
				return null;
			}
		}

		private static Bitmap ToBitmap(IntPtr bits, int width, int height)
		{
			Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppRgb);
			BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
			try
			{
				byte[] row = new byte[width * 4];
				for (int y = 0; y < height; y++)
				{
					Marshal.Copy(new IntPtr(bits.ToInt64() + (long)y * width * 4), row, 0, row.Length);
					Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row.Length);
				}
			}
			finally
			{
				bmp.UnlockBits(data);
			}
			return bmp;
		}
	}
}
