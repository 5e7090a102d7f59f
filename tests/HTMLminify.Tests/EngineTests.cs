/*
 * Checks HtmlMinifyEngine.Minify against one fixed page that holds loose whitespace, an HTML
 * comment, CSS, JavaScript, PHP and a server-side include. Each of the five flags is flipped on
 * its own from a baseline, and the test looks for the matching change in the output. A separate
 * test calls the private RemovePhpComments pass through reflection.
 */
using System;
using System.Reflection;
using Xunit;

namespace HTMLminify.Tests
{
    public class EngineTests
    {
        private const string Page =
            "<html>\n <head>\n  <!-- a comment -->\n  <style>\n   body  {  color : red ; }\n  </style>\n" +
            "  <script>\n   function add(first, second) { var total = first + second; return total; }\n  </script>\n" +
            " </head>\n <body>\n  <p>  Hello   </p>\n  <?php echo \"hi\";   ?>\n  <!--#include virtual=\"/footer.html\" -->\n" +
            "  <?php $a = 1; /* note */ ?>\n </body>\n</html>\n";

        private static string Minify(bool comments, bool js, bool obfuscate, bool css, bool serverScript)
        {
            return HtmlMinifyEngine.Minify(Page, comments, js, obfuscate, css, serverScript);
        }

        [Fact]
        public void EachOptionChangesTheOutput()
        {
            // Baseline: comments dropped, JavaScript and CSS optimized without renaming, PHP and
            // the include kept verbatim; red comes out as #f00, and the local total is folded into
            // the return.
            string plain = Minify(false, true, false, true, true);
            Assert.Contains("<p>Hello</p>", plain);
            Assert.DoesNotContain("a comment", plain);
            Assert.Contains("body{color:#f00}", plain);
            Assert.Contains("function add(first,second){return first+second}", plain);
            Assert.Contains("<?php echo \"hi\";   ?>", plain);
            Assert.Contains("<!--#include virtual=\"/footer.html\" -->", plain);
            // the PHP comment pass drops the comment alone and keeps the closing tag
            Assert.Contains("<?php $a = 1;  ?></body>", plain);

            Assert.Contains("<!-- a comment -->", Minify(true, true, false, true, true));
            Assert.Contains("var total = first + second;", Minify(false, false, false, true, true));
            Assert.Contains("function add(n,t){return n+t}", Minify(false, true, true, true, true));
            Assert.Contains("body  {  color : red ; }", Minify(false, true, false, false, true));

            // Without keeping server-side script, both the PHP echo block and the include
            // disappear.
            string unprotected = Minify(false, true, false, true, false);
            Assert.DoesNotContain("<?php echo \"hi\";   ?>", unprotected);
            Assert.DoesNotContain("#include", unprotected);
        }

        [Fact]
        public void IeScriptPrefixComesBackOnlyWhereItWas()
        {
            // Only the second script sits inside an IE conditional comment: the first must come
            // out with nothing put before it, and the conditional block must survive even though
            // comments are off.
            string html = "<script>var a = 1;</script><!--[if IE]><script src=\"ie.js\"></script><![endif]-->";

            string result = HtmlMinifyEngine.Minify(html, false, true, false, true, true);

            Assert.StartsWith("<script>var a=1;</script>", result);
            Assert.Contains("<!--[if IE]><script src=\"ie.js\"></script>", result);
        }

        [Fact]
        public void PhpCommentPassRemovesOnlyACommentInsidePhp()
        {
            // Looked up by name, so renaming the private static method leaves pass null and makes
            // every call fail.
            MethodInfo pass = typeof(HtmlMinifyEngine).GetMethod("RemovePhpComments", BindingFlags.NonPublic | BindingFlags.Static);
            Func<string, string> remove = s => (string)pass.Invoke(null, new object[] { s });

            Assert.Equal("<?php  $a = 1; ?><p>x</p><?php /* note */ $a = 1; ?>", remove("<?php /* note */ $a = 1; ?><p>x</p><?php /* note */ $a = 1; ?>"));
            // A comment inside a style block and a PHP block holding only a comment both come back
            // unchanged.
            Assert.Equal("<style>/* a */</style><?php /* b */ ?>", remove("<style>/* a */</style><?php /* b */ ?>"));
            Assert.Equal("<?php $a = 1; /* note", remove("<?php $a = 1; /* note"));
            Assert.Equal("<p>x</p>", remove("<p>x</p>"));
        }
    }
}
