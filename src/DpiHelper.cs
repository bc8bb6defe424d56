/*
 * Reads the screen's logical DPI once, in the static constructor, through a screen device context
 * and turns it into X and Y factors relative to 96 DPI. At 144 DPI both factors are 1.5. Every
 * scaling method multiplies ints, floats, points, sizes or paddings by those factors and casts to
 * int where needed, which truncates. They do this only when Scaled is true and otherwise return
 * the input unchanged. Scaled depends only on horizontal DPI being above 96. NeedDpiAdjust checks
 * whether either factor differs from 1, so at, say, 72 DPI NeedDpiAdjust is true while the scaling
 * methods still return raw values.
 */
using System;
using System.Windows.Forms;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// DPI 缩放辅助类，根据系统 DPI 计算界面元素的缩放比例
    /// </summary>
    public class DpiHelper
    {
        /// <summary>
        /// Written only by GetSystemDpi. It stays false if the device context can't be obtained.
        /// </summary>
        public static bool Scaled { private set; get; } = false;

        private static float dpiX = 96.0f;
        private static float dpiY = 96.0f;

        /// <summary>
        /// Only a flag. SetDpiAware sets it and makes no system call, and nothing shown reads it
        /// apart from the checks in this class.
        /// </summary>
        private static bool dpiAware = false;

        private static float dpiScaleFactorX = 1.0f;
        private static float dpiScaleFactorY = 1.0f;

        static DpiHelper()
        {
            if (!dpiAware)
            {
                SetDpiAware();
            }

            // If GetDC fails, the defaults of 96 DPI and factor 1.0 remain and no scaling takes
            // place.
            GetSystemDpi();
        }

        public static float DpiScaleFactorX
        {
            get { return dpiScaleFactorX; }
            private set { dpiScaleFactorX = value; }
        }

        public static float DpiScaleFactorY
        {
            get { return dpiScaleFactorY; }
            private set { dpiScaleFactorY = value; }
        }

        public static bool NeedDpiAdjust
        {
            get { return DpiScaleFactorX != 1.0f || DpiScaleFactorY != 1.0f; }
        }

        /// <summary>
        /// 标记为已设定DPI AWARE
        /// </summary>
        public static void SetDpiAware()
        {
            if (!dpiAware)
            {
                dpiAware = true;
            }
        }

        /// <summary>
        /// The cast truncates rather than rounds. For example, 15 at factor 1.25 gives 18.75, which
        /// becomes 18. Any value other than ScaleXY.X uses the vertical factor.
        /// </summary>
        public static int GetScaledValue(int val, ScaleXY scaleXY)
        {
            if(!Scaled)
            {
                return val;
            }

            if (scaleXY == ScaleXY.X)
            {
                return (int)(val * DpiScaleFactorX);
            }
            else
            {
                return (int)(val * DpiScaleFactorY);
            }
        }

        public static float GetScaledValue(float val, ScaleXY scaleXY)
        {
            if (!Scaled)
            {
                return val;
            }

            if (scaleXY == ScaleXY.X)
            {
                return val * DpiScaleFactorX;
            }
            else
            {
                return val * DpiScaleFactorY;
            }
        }

        public static System.Drawing.Point GetScaledPoint(System.Drawing.Point pt)
        {
            if (!Scaled)
            {
                return pt;
            }

            // Each axis uses its own factor. At 120 DPI, (10, 7) becomes (12, 8), since 8.75
            // truncates to 8.
            return new System.Drawing.Point((int)(pt.X * DpiScaleFactorX), (int)(pt.Y * DpiScaleFactorY));
        }

        public static System.Drawing.Point GetScaledPoint(int x, int y)
        {
            if (!Scaled)
            {
                return new System.Drawing.Point(x, y);
            }

            return new System.Drawing.Point((int)(x * DpiScaleFactorX), (int)(y * DpiScaleFactorY));
        }

        public static System.Drawing.Size GetScaledSize(System.Drawing.Size val)
        {
            if (!Scaled)
            {
                return val;
            }

            return new System.Drawing.Size((int)(val.Width * DpiScaleFactorX), (int)(val.Height * DpiScaleFactorY));
        }

        public static System.Drawing.Size GetScaledSize(int width, int height)
        {
            if (!Scaled)
            {
                return new System.Drawing.Size(width, height);
            }

            return new System.Drawing.Size((int)(width * DpiScaleFactorX), (int)(height * DpiScaleFactorY));
        }

        public static Padding GetScaledPadding(Padding val)
        {
            if (!Scaled)
            {
                return val;
            }

            // Left and right use the horizontal factor, top and bottom the vertical one.
            return new Padding((int)(val.Left * DpiScaleFactorX), (int)(val.Top * DpiScaleFactorY),
                 (int)(val.Right * DpiScaleFactorX), (int)(val.Bottom * DpiScaleFactorY));
        }

        public static Padding GetScaledPadding(int left, int top, int right, int bottom)
        {
            if (!Scaled)
            {
                return new Padding(left, top, right, bottom);
            }

            return new Padding((int)(left * DpiScaleFactorX), (int)(top * DpiScaleFactorY),
                 (int)(right * DpiScaleFactorX), (int)(bottom * DpiScaleFactorY));
        }

        private static void GetSystemDpi()
        {
            // A zero handle asks for the device context of the whole screen. LOGPIXELSX and
            // LOGPIXELSY give the logical DPI per axis.
            IntPtr hdc = User32.GetDC(IntPtr.Zero);
            if (hdc != IntPtr.Zero)
            {
                try
                {
                    dpiX = User32.GetDeviceCaps(hdc, (int)DeviceCap.LOGPIXELSX);
                    dpiY = User32.GetDeviceCaps(hdc, (int)DeviceCap.LOGPIXELSY);

                    DpiScaleFactorX = dpiX / 96.0f;
                    DpiScaleFactorY = dpiY / 96.0f;

                    // Only horizontal DPI decides whether scaling is turned on, even though both
                    // factors are stored.
                    Scaled = dpiX > 96.0f;
                }
                finally
                {
                    // Runs in finally so the screen device context is released even if
                    // GetDeviceCaps throws.
                    User32.ReleaseDC(IntPtr.Zero, hdc);
                }
            }
        }
    }
}
