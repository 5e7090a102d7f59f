/*
 * Gives the tests one STA thread with a running message loop, plus a hidden control whose Invoke
 * runs delegates on that thread. It also sets a per-run settings folder as XDG_CONFIG_HOME. The
 * static constructor runs on first use of Ui, so the loop exists before any FormDriver builds the
 * main form there. FormDriver then reaches the form's private fields, methods and nested types by
 * reflection. Parallel test runs are turned off, so all tests share that one thread and folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace HTMLminify.Tests
{
    /// <summary>
    /// One UI thread with a running message loop, as the program has, and a per-user settings
    /// folder of the tests' own.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so each test run gets a fresh folder
        /// under the temp path.
        /// </summary>
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "htmlminify-tests-" + Guid.NewGuid().ToString("N"));
        private static Control marshal;

        static Ui()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            // The UI thread must not touch this class's statics while this constructor runs.
            var ready = new ManualResetEvent(false);
            // These locals carry the result back from the lambda, and the event tells the
            // constructor when they are set.
            Control control = null;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    control = new Control();
                    // Forcing the handle into existence on this thread binds every later Invoke on
                    // the control to this loop.
                    control.CreateControl();
                }
                catch (Exception e)
                {
                    failure = e;
                    return;
                }
                finally
                {
                    // The event is set on success and on failure alike, so WaitOne never hangs;
                    // after a failure the early return skips the loop.
                    ready.Set();
                }
                // Application.Run with no form keeps pumping messages until the thread ends, and
                // the background flag keeps it from holding the process open.
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            if (failure != null)
            {
                // An exception from a static constructor comes back as TypeInitializationException
                // on every later use of Ui.
                throw failure;
            }
            marshal = control;
        }

        public static T Run<T>(Func<T> func)
        {
            // Invoke blocks until the delegate has run on the UI thread, then returns its result.
            return (T)marshal.Invoke(func);
        }

        public static void Run(Action action)
        {
            marshal.Invoke(action);
        }

        public static void WaitFor(Func<bool> condition)
        {
            // The condition is checked on the UI thread every 25 ms for up to 20 seconds, and the
            // sleep happens on the test thread so the loop keeps running.
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!Run(condition))
            {
                if (DateTime.Now > deadline)
                {
                    throw new TimeoutException("condition not met");
                }
                Thread.Sleep(25);
            }
        }

        public static string TempFile(string name, string content)
        {
            // A new GUID folder per call lets tests reuse the same file name without collisions.
            string dir = Path.Combine(Home, "files", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, content);
            return path;
        }
    }

    /// <summary>
    /// The real main window, created and shown as Program does, with its private members by name.
    /// </summary>
    internal sealed class FormDriver : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        public readonly HTMLminifyForm Form;

        public FormDriver()
        {
            // The form is built and shown on the UI thread, so its handles belong to the running
            // loop.
            Form = Ui.Run(() =>
            {
                var form = new HTMLminifyForm();
                form.Show();
                return form;
            });
            // the intro ends with the footer, and the start-up work with the menu's items
            Ui.WaitFor(() => Get<Control>("footerLabel").Visible && MenuRows().Count >= 2);
        }

        public System.Collections.IList MenuRows()
        {
            object menu = Get<object>("slideMenu");
            // Reads the menu object's private rows field by reflection.
            return (System.Collections.IList)menu.GetType().GetField("rows", Private).GetValue(menu);
        }

        public static void Click(Control control)
        {
            // OnClick is protected; invoking it raises Click on the UI thread without any mouse
            // input.
            Ui.Run(() => typeof(Control).GetMethod("OnClick", Private).Invoke(control, new object[] { EventArgs.Empty }));
        }

        /// <summary>Lists a file as ProcessPath and FileListContext do once a path passes the file-type pattern.</summary>
        public void ListFile(string path)
        {
            // The objects are built on the test thread, then AddRow and FinishLoading run in that
            // order on the UI thread.
            object holder = New("FileInfoHolder", "Form", Form, "SourceName", path);
            object category = New("CategoryHolder", "Category", "HTML");
            object item = New("FileItem", "Categories", category, "FileHolder", holder,
                "FileName", Path.GetFileName(path), "FileSize", new FileInfo(path).Length);
            object list = New("FileListContext", "Owner", Form);
            Ui.Run(() => item.GetType().GetMethod("AddRow").Invoke(item, null));
            Ui.Run(() => list.GetType().GetMethod("FinishLoading", Private).Invoke(list, null));
        }

        public object New(string nestedClass, params object[] fieldsAndValues)
        {
            // Passing true lets Activator use a non-public constructor; the arguments alternate
            // field name and value.
            object instance = Activator.CreateInstance(typeof(HTMLminifyForm).GetNestedType(nestedClass, BindingFlags.NonPublic), true);
            for (int i = 0; i < fieldsAndValues.Length; i += 2)
            {
                // GetField without binding flags finds only public fields.
                instance.GetType().GetField((string)fieldsAndValues[i]).SetValue(instance, fieldsAndValues[i + 1]);
            }
            return instance;
        }

        public T Get<T>(string field)
        {
            // Reads the field on whichever thread calls, without marshalling.
            return (T)typeof(HTMLminifyForm).GetField(field, Private).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            return Ui.Run(() => typeof(HTMLminifyForm).GetMethod(method, Private).Invoke(Form, args));
        }

        public void Dispose()
        {
            Ui.Run(() => Form.Close());
        }
    }
}
