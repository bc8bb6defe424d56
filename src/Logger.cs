/*
 * Static front for the Log class. Initialize creates the Log from Config.LogFile and App.Version,
 * and before that every method does nothing. Each logging method looks up its caller's class and
 * method name from the stack and passes them with the message to log.i, log.w or log.e. The Format
 * overloads run string.Format first. Debug writes through the info channel, and the DebugFormat
 * overloads have empty bodies.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// 日志输出的代理类
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Null until Initialize runs. Calling Initialize again replaces the instance.
        /// </summary>
        private static Log log;

        public static void Initialize()
        {
            log = new Log(Config.LogFile, App.Version);
        }

        #region Info

        public static void Info(string content)
        {
            if (log != null)
            {
                string className;
                string funcName;
                // GetClassFunc reads stack frame 2: frame 0 is GetClassFunc, frame 1 this method,
                // frame 2 the caller. Every public method must call it directly, because an extra
                // wrapper layer would make every entry name the wrapper.
                GetClassFunc(out className, out funcName);

                log.i(className, funcName, content);
            }
        }


        public static void InfoFormat(string format, object arg0)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                // string.Format is not guarded. A malformed format string or a missing argument
                // throws FormatException out to the caller, not just out of the logging.
                log.i(className, funcName, string.Format(format, arg0));
            }
        }

        public static void InfoFormat(string format, object arg0, object arg1)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                log.i(className, funcName, string.Format(format, arg0, arg1));
            }
        }

        public static void InfoFormat(string format, object arg0, object arg1, object arg2)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                log.i(className, funcName, string.Format(format, arg0, arg1, arg2));
            }
        }

        /// <summary>
        /// Calls with one to three arguments bind to the fixed overloads above, which avoids
        /// allocating an array. More arguments arrive here.
        /// </summary>
        public static void InfoFormat(string format, params object[] args)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                log.i(className, funcName, string.Format(format, args));
            }
        }

        #endregion

        #region Warn

        public static void Warn(string content)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                // Same caller lookup as Info, written at warning level through log.w.
                log.w(className, funcName, content);
            }
        }

        public static void WarnFormat(string format, object arg0)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                log.w(className, funcName, string.Format(format, arg0));
            }
        }

        public static void WarnFormat(string format, object arg0, object arg1)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                log.w(className, funcName, string.Format(format, arg0, arg1));
            }
        }

        public static void WarnFormat(string format, object arg0, object arg1, object arg2)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                log.w(className, funcName, string.Format(format, arg0, arg1, arg2));
            }
        }

        public static void WarnFormat(string format, params object[] args)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                log.w(className, funcName, string.Format(format, args));
            }
        }

        #endregion

        #region Error

        public static void Error(string content)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                // Same caller lookup as Info, written at error level through log.e.
                log.e(className, funcName, content);
            }
        }

        public static void ErrorFormat(string format, object arg0)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                log.e(className, funcName, string.Format(format, arg0));
            }
        }

        public static void ErrorFormat(string format, object arg0, object arg1)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                log.e(className, funcName, string.Format(format, arg0, arg1));
            }
        }

        public static void ErrorFormat(string format, object arg0, object arg1, object arg2)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                log.e(className, funcName, string.Format(format, arg0, arg1, arg2));
            }
        }

        public static void ErrorFormat(string format, params object[] args)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                log.e(className, funcName, string.Format(format, args));
            }
        }

        #endregion

        public static void Debug(string content)
        {
            if (log != null)
            {
                string className;
                string funcName;
                GetClassFunc(out className, out funcName);

                // Written through log.i, so debug lines look the same as info lines in the log.
                log.i(className, funcName, content);
            }
        }

        /// <summary>
        /// These bodies are empty, so nothing is formatted or written. The arguments are still
        /// evaluated at the call site.
        /// </summary>
        public static void DebugFormat(string format, object arg0)
        {
        }

        public static void DebugFormat(string format, object arg0, object arg1)
        {
        }

        public static void DebugFormat(string format, object arg0, object arg1, object arg2)
        {
        }

        public static void DebugFormat(string format, params object[] args)
        {
        }

        /// <summary>
        /// 获取调用log的类名和方法名
        /// </summary>
        /// <param name="className">类名</param>
        /// <param name="funcName">方法名</param>
        private static void GetClassFunc(out string className, out string funcName)
        {
            try
            {
                StackTrace stackTrace = new StackTrace();
                // If the stack is shallower than three frames, the next line throws
                // NullReferenceException, which the catch turns into "UNKNOWN".
                StackFrame stackFrame = stackTrace.GetFrame(2);
                MethodBase metheBase = stackFrame.GetMethod();

                funcName = metheBase.Name;
                // Uses the short type name without namespace, from the type the method was looked
                // up on.
                className = metheBase.ReflectedType.Name;
            }
            catch
            {
                /*
                 * 记录log时不应该影响主流程，所以把这个异常捕获掉,
                 * Array<Array<int>> 类型会因为ReflectedType为null导致异常：
                 * Object reference not set to an instance of an object.
                 * occur in Logger.GetClassFunc
                 * 遇到这种情况就直接写为"UNKNOWN"
                 */

                className = funcName = "UNKNOWN";
            }
        }
    }

}
