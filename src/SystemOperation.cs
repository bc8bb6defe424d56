/*
 * Reports Windows XP or older, meaning major version below 6.
 */
using System;

namespace Zenvitor.AirPlayer
{
    public static class SystemOperation
    {
        public static bool IsXPorOlder()
        {
            return Environment.OSVersion.Version.Major < 6;
        }
    }
}
