// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// tells the language of the current UI culture.
using System.Globalization;

namespace VXNFramework.Utilities
{
    public static class VXNGlobalizationUtil
    {
        /// <summary>What getLangCd returns for Japanese.</summary>
        public const string LANG_JP = "ja";

        /// <summary>The two-letter ISO language code of the current UI culture, e.g. "ja" or "en".</summary>
        public static string getLangCd()
        {
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        }
    }
}
