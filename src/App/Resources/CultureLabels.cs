/*
 * Maps the current thread's UI culture name to one of two label strings.
 */
using System.Threading;

namespace App.Resources
{
    internal sealed class CultureLabels
    {
        public static string FallbackLabel = "EN_US";
        public static string AlternateLabel = "ES_ES";

        public static string ResolveLabel()
        {
            var SppLang = Thread.CurrentThread.CurrentUICulture.Name;

            // Matches culture names such as "es-MX", but a bare neutral "es" has no dash and falls
            // back.
            if (SppLang.StartsWith("es-"))
            {
                return AlternateLabel;
            }

            return FallbackLabel;
        }
    }
}
