// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// a button that draws one of its state images (normal / mouse over / mouse down, or the 2ND set
// while ToggleSecondaryImage is on), greyed or dimmed while disabled.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace VXNFramework.Controls.FormBasis.Button
{
    public class VXNImageButton : Control
    {
        private static readonly ColorMatrix GrayMatrix = new ColorMatrix(new[]
        {
            new[] { 0.30f, 0.30f, 0.30f, 0f, 0f },
            new[] { 0.59f, 0.59f, 0.59f, 0f, 0f },
            new[] { 0.11f, 0.11f, 0.11f, 0f, 0f },
            new[] { 0f, 0f, 0f, 1f, 0f },
            new[] { 0f, 0f, 0f, 0f, 1f },
        });
        private static readonly ColorMatrix DimMatrix = new ColorMatrix { Matrix33 = 0.4f };

        private Image normal, over, down, normal2, over2, down2;
        private bool secondary, visibleButton = true, autoGray = true, hovering, pressing;

        public VXNImageButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
        }

        public Image MouseNormalStateImage { get { return normal; } set { normal = value; Invalidate(); } }
        public Image MouseOverStateImage { get { return over; } set { over = value; Invalidate(); } }
        public Image MouseDownStateImage { get { return down; } set { down = value; Invalidate(); } }
        public Image MouseNormalStateImage2ND { get { return normal2; } set { normal2 = value; Invalidate(); } }
        public Image MouseOverStateImage2ND { get { return over2; } set { over2 = value; Invalidate(); } }
        public Image MouseDownStateImage2ND { get { return down2; } set { down2 = value; Invalidate(); } }

        /// <summary>Draws the 2ND image set while true (a missing 2ND image falls back to the first set).</summary>
        public bool ToggleSecondaryImage { get { return secondary; } set { secondary = value; Invalidate(); } }

        /// <summary>False draws nothing and ignores clicks.</summary>
        public bool VisibleButton { get { return visibleButton; } set { visibleButton = value; Invalidate(); } }

        /// <summary>While disabled: true draws the image in grey, false draws it dimmed.</summary>
        public bool EnableAutoGrayScale { get { return autoGray; } set { autoGray = value; Invalidate(); } }

        protected override void OnMouseEnter(EventArgs e) { hovering = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hovering = false; pressing = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnEnabledChanged(EventArgs e) { pressing = false; Invalidate(); base.OnEnabledChanged(e); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) { pressing = true; Invalidate(); }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressing = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // Click comes before MouseUp: a handler that opens a modal dialog must not leave the button pressed.
            pressing = false;
            Invalidate();
            if (visibleButton && Enabled)
            {
                base.OnClick(e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = visibleButton ? CurrentImage() : null;
            if (image == null)
            {
                return;
            }
            if (Enabled)
            {
                e.Graphics.DrawImage(image, ClientRectangle);
                return;
            }
            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(autoGray ? GrayMatrix : DimMatrix);
                e.Graphics.DrawImage(image, ClientRectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }

        private Image CurrentImage()
        {
            Image image = secondary ? Pick(normal2, over2, down2) : null;
            return image ?? Pick(normal, over, down);
        }

        private Image Pick(Image normalImage, Image overImage, Image downImage)
        {
            bool active = Enabled && hovering;
            if (active && pressing && downImage != null) return downImage;
            if (active && overImage != null) return overImage;
            return normalImage;
        }
    }
}
