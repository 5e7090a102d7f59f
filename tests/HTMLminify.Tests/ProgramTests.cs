/*
 * Checks two start-up behaviours of the program: which label the current UI culture resolves to,
 * and that a run with no display writes a fatal-error log. The second test starts the built
 * program as a separate process and reads the log from a settings folder it chose itself.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using App.Resources;
using Xunit;

namespace HTMLminify.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void ResolveLabelMatchesRegionalSpanishOnly()
        {
            // CurrentUICulture is state of the test thread, so it is put back in the finally block
            // even when an assertion fails, and later tests see the culture they started with.
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-MX");
                Assert.Equal("ES_ES", CultureLabels.ResolveLabel());
                // The neutral culture "es" is expected to give EN_US, so only a regional Spanish
                // culture such as es-MX maps to ES_ES.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("es");
                Assert.Equal("EN_US", CultureLabels.ResolveLabel());
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                Assert.Equal("EN_US", CultureLabels.ResolveLabel());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }

        [Fact]
        public void FatalErrorIsLoggedWhenTheWindowCannotOpen()
        {
            string home = Path.Combine(Ui.Home, "fatal");
            // The program runs under mono in its own process, so its failure cannot take down the
            // test runner.
            var start = new ProcessStartInfo("mono", "\"" + typeof(HTMLminifyForm).Assembly.Location + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            start.RedirectStandardOutput = true;
            // With DISPLAY removed the window cannot open, and XDG_CONFIG_HOME sends the program's
            // settings to a folder under the test home, which is where the log is read from
            // afterwards.
            start.EnvironmentVariables.Remove("DISPLAY");
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = home;

            using (Process process = Process.Start(start))
            {
                // Both redirected streams are drained before waiting, so the child cannot block on
                // a full pipe; the wait allows 60000 ms, which is one minute.
                process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
            }

            string log = File.ReadAllText(Path.Combine(home, "HTMLminify", "fatal.log"));
            Assert.Contains(ResourceStrings.LookupString(36259), log);
        }
    }
}
