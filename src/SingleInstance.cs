/*
 * Detects whether another copy of the program is already running, through a named mutex that the
 * first instance owns.
 */
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

namespace Zenvitor.AirPlayer
{
    public static class SingleInstance
    {
        #region Fields

        private static Mutex mutex;

        #endregion

        #region Public static methods

        static SingleInstance()
        {
        }

        public static bool CreateMutex()
        {
            bool isFirstRun = false;
            try
            {
                // The name is the entry assembly's full name, so copies of the same assembly share
                // one mutex; isFirstRun is true only when this call created it, and any exception
                // leaves it false.
                mutex = new Mutex(true, Assembly.GetEntryAssembly().FullName, out isFirstRun);
            }
            catch { }

            return isFirstRun;
        }

        public static void ReleaseMutex()
        {
            try
            {
                if (mutex != null)
                {
                    // Closing the handle lets a later instance create the mutex anew when no other
                    // handle holds it.
                    mutex.Close();
                }
            }
            catch { }
        }
        #endregion // Public static methods
    }
}
