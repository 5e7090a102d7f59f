// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// appends fatal errors to <AppData>/<application name>/fatal.log, next to the settings file.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace VXNFramework.Logging
{
    public static class VXNLog
    {
        /// <summary>When false, each entry is also written to standard error.</summary>
        public static bool SilentMode { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Fatal(Exception exception, string message)
        {
            Assembly app = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            string entry = string.Format("{0:yyyy-MM-dd HH:mm:ss} FATAL {1}{2}{3}{2}",
                DateTime.Now, message, Environment.NewLine, exception);
            // Logging runs while the program is already failing, so it must never throw itself.
            try
            {
                if (!SilentMode)
                {
                    Console.Error.Write(entry);
                }
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), app.GetName().Name);
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "fatal.log"), entry);
            }
            catch (Exception) { }
        }
    }
}
