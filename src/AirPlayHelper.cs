/*
 * Holds fixed lookup data for the AirPlay player: view quality names, render mode names keyed 0 to
 * 5 (filled by the static constructor), and a server name built on first read. AirPlaySvrName
 * takes a prefix chosen by App.IsVelreDexVersion and adds the user name in square brackets,
 * falling back to the machine name and then to "AirPlay". For example, user "Dev" on the Zenvitor
 * build gives "Zenvitor[Dev]".
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// airplay的一些辅助功能
    /// </summary>
    public static class AirPlayHelper
    {
        public static readonly string[] ViewQualities = { "720P", "1080P", "IPHONE6", "IPHONE6PLUS" };

        /// <summary>
        /// Empty at declaration. The static constructor adds exactly keys 0 to 5, so a lookup
        /// outside that range throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<int, String> RenderModes = new Dictionary<int, string>();

        private static string airPlaySvrName = "";
        /// <summary>
        /// 前缀 + [UserName]
        /// </summary>
        public static string AirPlaySvrName
        {
            get
            {
                // The empty string doubles as "not built yet", so the name is worked out once and
                // then returned from the cache.
                if (string.IsNullOrEmpty(airPlaySvrName))
                {
                    string prefix = App.IsVelreDexVersion ? "VelreDex" : "Zenvitor";

                    try
                    {
                        string userName = Environment.UserName;
                        if (string.IsNullOrEmpty(userName))
                        {
                            userName = Environment.MachineName;
                        }
                        if (string.IsNullOrEmpty(userName))
                        {
                            userName = "AirPlay";
                        }

                        airPlaySvrName = string.Format("{0}[{1}]", prefix, userName);
                    }
                    catch
                    {
                        // If reading the environment throws, the prefix is kept with a fixed
                        // "[AirPlay]" suffix, so the property never returns empty.
                        airPlaySvrName = prefix + "[AirPlay]";
                    }
                }

                return airPlaySvrName;
            }
        }

        static AirPlayHelper()
        {
            RenderModes.Add(0, "D3D");
            RenderModes.Add(1, "GDI");
            RenderModes.Add(2, "EVR");
            RenderModes.Add(3, "D3DX");
            RenderModes.Add(4, "VMR9");
            RenderModes.Add(5, "OPENGL");
        }
    }
}
