// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// a label that shrinks its font (from the one it was given) until its text fits its width.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VXNFramework.Controls.FormBasis.TextBox
{
    public class VXNAutoScaleLabel : Label
    {
        private Font givenFont;   // the font set from outside; the fitted font is never larger
        private Font fittedFont;  // a smaller font this label made, or null
        private bool fitting;

        protected override void OnFontChanged(EventArgs e)
        {
            if (!fitting)
            {
                givenFont = Font;
            }
            base.OnFontChanged(e);
            Fit();
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Fit(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); Fit(); }

        private void Fit()
        {
            // With AutoSize the label grows with its text, so there is no width to fit into.
            if (fitting || AutoSize)
            {
                return;
            }
            givenFont = givenFont ?? Font; // a label that only inherits its parent's font starts from that one
            int room = ClientSize.Width - Padding.Horizontal;
            Font target = givenFont;
            float size = givenFont.Size;
            int width = TextRenderer.MeasureText(Text, givenFont).Width;
            if (room > 0 && width > room)
            {
                size = Math.Max(1f, size * room / width);
                target = new Font(givenFont.FontFamily, size, givenFont.Style, givenFont.Unit);
                while (size > 1f && TextRenderer.MeasureText(Text, target).Width > room)
                {
                    target.Dispose();
                    size = Math.Max(1f, size - 0.5f);
                    target = new Font(givenFont.FontFamily, size, givenFont.Style, givenFont.Unit);
                }
            }
            if (target.Equals(Font))
            {
                if (target != givenFont && target != Font) target.Dispose();
                return;
            }
            Font old = fittedFont;
            fitting = true;
            Font = target;
            fitting = false;
            fittedFont = target == givenFont ? null : target;
            if (old != null && old != fittedFont) old.Dispose();
        }
    }
}
