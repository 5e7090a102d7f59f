// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// a flat check box (a box and its Text); a click toggles Checked, and a change of Checked
// raises CheckStatusChanged.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VXNFramework.Controls.FormBasis.Checkbox
{
    public class VXNCheckBox : UserControl
    {
        private bool isChecked, hovering;
        private Color disabledColor = Color.DimGray, highlightColor = Color.Empty;

        public event EventHandler CheckStatusChanged;

        public VXNCheckBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Invalidate();
                CheckStatusChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Colour of the box and text while disabled.</summary>
        public Color DisabledColor { get { return disabledColor; } set { disabledColor = value; Invalidate(); } }

        /// <summary>Background while the mouse is over the control (none when empty).</summary>
        public Color HighlightColor { get { return highlightColor; } set { highlightColor = value; Invalidate(); } }

        // Toggled on each left-button release inside the box rather than on Click, because a quick
        // second click arrives as a double-click (and Mono then raises no Click).
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location))
            {
                Checked = !Checked;
            }
        }

        protected override void OnMouseEnter(EventArgs e) { hovering = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hovering = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnEnabledChanged(EventArgs e) { Invalidate(); base.OnEnabledChanged(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (hovering && Enabled && !highlightColor.IsEmpty)
            {
                using (var back = new SolidBrush(highlightColor)) g.FillRectangle(back, ClientRectangle);
            }
            Color color = Enabled ? ForeColor : disabledColor;
            int side = Math.Max(6, Math.Min(ClientSize.Height - 4, Font.Height));
            var box = new Rectangle(2, (ClientSize.Height - side) / 2, side - 1, side - 1);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var pen = new Pen(color))
            {
                g.DrawRectangle(pen, box);
            }
            if (isChecked)
            {
                using (var tick = new Pen(color, Math.Max(2f, side / 7f)))
                {
                    g.DrawLines(tick, new[]
                    {
                        new PointF(box.Left + side * 0.2f, box.Top + side * 0.5f),
                        new PointF(box.Left + side * 0.42f, box.Top + side * 0.72f),
                        new PointF(box.Left + side * 0.8f, box.Top + side * 0.25f),
                    });
                }
            }
            var textArea = new Rectangle(box.Right + 6, 0, Math.Max(0, ClientSize.Width - box.Right - 6), ClientSize.Height);
            TextRenderer.DrawText(g, Text, Font, textArea, color,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
        }
    }
}
