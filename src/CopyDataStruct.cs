/*
 * Pointer-and-length record whose Dispose frees lpData with LocalFree and zeroes it, so a second
 * Dispose on the same value does nothing.
 */
using System;

namespace Zenvitor.AirPlayer
{
    public struct CopyDataStruct : IDisposable
    {
        public IntPtr dwData;
        public int cbData;
        public IntPtr lpData;

        public void Dispose()
        {
            if (this.lpData != IntPtr.Zero)
            {
                Kernel32.LocalFree(this.lpData);
                this.lpData = IntPtr.Zero;
            }
        }
    }
}
