using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using App.Resources;
using RomeolihgtHtmlCompressor.Internal;
namespace HTMLminify
{
    public class HtmlMinifyEngine
    {
        /// <summary>
        /// Compression runs first, and the PHP comment pass then works on the already compressed
        /// text.
        /// </summary>
        public static string Minify(string html, bool PreserveComments, bool jsOptimization, bool jsObfuscation, bool cssOptimization, bool preserveSSScript)
        {
            html = PerformMinify(html, PreserveComments, jsOptimization, jsObfuscation, cssOptimization, preserveSSScript);

            //Remove php comments
            return RemovePhpComments(html);
        }

        private static string RemovePhpComments(string str)
        {
            int pos = str.IndexOf("/*");
            int len = EmbeddedArrays.GetInt(0);

            // pos never changes inside the loop, so only the returns below end it.
            while (pos >= EmbeddedArrays.GetInt(2))
            {
                len += EmbeddedArrays.GetInt(1);

                // The window reached the end without a closing tag, so the text comes back
                // unchanged.
                if (pos + len > str.Length)
                {
                    return str;
                }

                var res = str.Substring(pos, len);

                if (res.EndsWith("?>"))
                {
                    // The comment is inside PHP: only it, up to its "*/", is removed; the code and
                    // the closing tag after it stay.
                    int end = str.IndexOf("*/", pos + 2);
                    return end < 0 ? str : str.Remove(pos, end + 2 - pos);
                }

                if (res.EndsWith("<?"))
                {
                    // An opening tag comes first, so the comment is not PHP and stays.
                    return str;
                }
            }

            return str;
        }

        private static string PerformMinify(string html, bool PreserveComments, bool jsOptimization, bool jsObfuscation, bool cssOptimization, bool preserveSSScript)
        {
            var result = html;

            // A new compressor is built on each call, so settings never carry over between calls.
            HtmlCompressor hc = new HtmlCompressor();

            if (preserveSSScript)
            {
                // The compressor keeps matches of these patterns verbatim; the last one keeps IE
                // conditional comment markers.
                List<Regex> pps = new List<Regex>();

                pps.Add(HtmlCompressor.PHP_TAG_PATTERN);
                pps.Add(HtmlCompressor.SERVER_SCRIPT_TAG_PATTERN);
                pps.Add(HtmlCompressor.SERVER_SIDE_INCLUDE_PATTERN);
                pps.Add(new Regex(@"<!--\s*?(/?/?\s*?\[if !IE\]>-->|<!-->|-->|<!--\[if !IE\]-->|<!--)", RegexOptions.None));

                hc.setPreservePatterns(pps);
            }

            hc.setRemoveComments((PreserveComments ? 1 : 0) == EmbeddedArrays.GetInt(2));

            hc.setRemoveIntertagSpaces(EmbeddedArrays.GetInt(1) != 0);

            hc.setCompressJavaScript(jsOptimization);

            hc.setPreserveLineBreaks(EmbeddedArrays.GetInt(2) != 0);

            hc.setYuiJsDisableOptimizations(EmbeddedArrays.GetInt(2) != 0);

            hc.setYuiJsObfuscateJavascript(jsObfuscation);

            hc.setYuiJsPreserveAllSemiColons(EmbeddedArrays.GetInt(1) != 0);

            hc.setCompressCss(cssOptimization);

            #region JavaScript pack
            // The prefix is swapped for a marker attribute so the compressor sees a plain script
            // tag. Afterwards the marker is turned back into the prefix.
            result = result.Replace("<!--[if IE]><script", "<script data-iepack");
            result = hc.compress(result);
            result = result.Replace("<script data-iepack", "<!--[if IE]><script");
            #endregion

            return result;
        }
    }
}
