using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Zenvitor.CommUtilities;

namespace Zenvitor.AirPlayer.Tests
{
    /// <summary>
    /// Runs the program's forms in-process on one UI thread under the test's X display, with the
    /// settings folder in a temporary directory and the shipped language files loaded. Modal
    /// dialogs that open are recorded and answered.
    /// </summary>
    public static class Ui
    {
        private static readonly Control invoker;

        public static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "airplayer-ui-" + Guid.NewGuid().ToString("N"));

        static Ui()
        {
            Directory.CreateDirectory(ConfigHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
            ManualResetEvent ready = new ManualResetEvent(false);
            Control control = null;
            // As Program.Main does: an exception in a window's handler is logged and the loop goes on.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (s, e) => Console.WriteLine(e.Exception);
            Thread thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                IntPtr handle = control.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            invoker = control;
            Run(() => Lang.Init(Path.Combine(AppProcess.AppDir, "APLang"), true));
        }

        public static void Run(Action action)
        {
            invoker.Invoke(action);
        }

        public static T Run<T>(Func<T> func)
        {
            return (T)invoker.Invoke(func);
        }

        /// <summary>
        /// Runs show on the UI thread. Each modal form that opens meanwhile is recorded as its type
        /// name and the texts of its labels and buttons, then handed to answer, which closes it.
        /// Dialogs that open after show returns are waited for until there are waitFor of them.
        /// </summary>
        public static List<string> Answer(Action show, Action<Form> answer, int waitFor = 0)
        {
            List<string> seen = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            Run(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !handled.Contains(f));
                    if (form != null)
                    {
                        handled.Add(form);
                        seen.Add(form.GetType().Name + ": " + string.Join(" | ", Texts(form)));
                        invoker.BeginInvoke(new Action(() => answer(form)));
                    }
                };
                timer.Start();
                try
                {
                    show();
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (seen.Count < waitFor && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                }
                finally
                {
                    timer.Dispose();
                }
            });
            return seen;
        }

        public static IEnumerable<string> Texts(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if ((c is Label || c is ButtonBase || c is RichTextBox) && !string.IsNullOrEmpty(c.Text))
                {
                    yield return c.Text;
                }
                foreach (string text in Texts(c))
                {
                    yield return text;
                }
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            Type type = owner as Type ?? owner.GetType();
            MethodInfo method = null;
            for (Type t = type; method == null && t != null; t = t.BaseType)
            {
                method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            }
            return method.Invoke(owner is Type ? null : owner, args);
        }
    }
}
