// Replacement for the maker's HTML compressor library, which no registry serves. It keeps the
// setters that HtmlMinifyEngine calls and hands the minifying to the NuGet package NUglify.
// Spans that match a preserve pattern are swapped for placeholders before NUglify runs and put
// back unchanged afterwards.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NUglify;
using NUglify.Html;
using NUglify.JavaScript;

namespace RomeolihgtHtmlCompressor.Internal
{
    public class HtmlCompressor
    {
        public static readonly Regex PHP_TAG_PATTERN = new Regex(@"<\?php.*?\?>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        public static readonly Regex SERVER_SCRIPT_TAG_PATTERN = new Regex(@"<%.*?%>", RegexOptions.Singleline);
        public static readonly Regex SERVER_SIDE_INCLUDE_PATTERN = new Regex(@"<!--\s*#.*?-->", RegexOptions.Singleline);

        private const string Placeholder = "htmlcompressorpreserved{0}x";

        private List<Regex> preservePatterns = new List<Regex>();
        private bool removeComments = true;
        private bool removeIntertagSpaces;
        private bool compressJavaScript;
        private bool preserveLineBreaks;
        private bool disableOptimizations;
        private bool obfuscate = true;
        private bool preserveAllSemiColons;
        private bool compressCss;

        public void setPreservePatterns(List<Regex> patterns) { preservePatterns = patterns; }
        public void setRemoveComments(bool value) { removeComments = value; }
        public void setRemoveIntertagSpaces(bool value) { removeIntertagSpaces = value; }
        public void setCompressJavaScript(bool value) { compressJavaScript = value; }
        public void setPreserveLineBreaks(bool value) { preserveLineBreaks = value; }
        public void setYuiJsDisableOptimizations(bool value) { disableOptimizations = value; }
        public void setYuiJsObfuscateJavascript(bool value) { obfuscate = value; }
        public void setYuiJsPreserveAllSemiColons(bool value) { preserveAllSemiColons = value; }
        public void setCompressCss(bool value) { compressCss = value; }

        public string compress(string html)
        {
            var preserved = new List<string>();
            foreach (Regex pattern in preservePatterns)
            {
                html = pattern.Replace(html, m =>
                {
                    preserved.Add(m.Value);
                    return string.Format(Placeholder, preserved.Count - 1);
                });
            }

            var settings = new HtmlSettings();
            settings.RemoveComments = removeComments;
            // Runs of whitespace are collapsed only when intertag spaces are removed. The
            // htmlcompressor API imitated here collapses them by default through a
            // remove-multi-spaces option, which this stub lacks.
            settings.CollapseWhitespaces = removeIntertagSpaces;
            settings.KeepOneSpaceWhenCollapsing = !removeIntertagSpaces;
            settings.OutputTextNodesOnNewLine = preserveLineBreaks;
            settings.IsFragmentOnly = true;
            settings.RemoveOptionalTags = false;
            settings.RemoveAttributeQuotes = false;
            settings.MinifyJs = compressJavaScript;
            settings.MinifyJsAttributes = compressJavaScript;
            settings.MinifyCss = compressCss;
            settings.MinifyCssAttributes = compressCss;
            settings.JsSettings.MinifyCode = !disableOptimizations;
            settings.JsSettings.LocalRenaming = obfuscate ? LocalRenaming.CrunchAll : LocalRenaming.KeepAll;
            settings.JsSettings.TermSemicolons = preserveAllSemiColons;
            settings.JsSettings.OutputMode = preserveLineBreaks ? OutputMode.MultipleLines : OutputMode.SingleLine;

            UglifyResult result = Uglify.Html(html, settings);
            string output = result.Code ?? html;

            // A later pattern may have swallowed an earlier placeholder, so the later (outer)
            // spans go back first and the inner placeholders they bring back follow.
            for (int i = preserved.Count - 1; i >= 0; i--)
            {
                output = output.Replace(string.Format(Placeholder, i), preserved[i]);
            }
            return output;
        }
    }
}
