// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// a pie (or, with NewDesign, a ring) showing CurrentValue out of Maximum, with an eased value
// animation, a fade-out and a spinning loading arc, all driven by one UI-thread timer.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VXNFramework.Controls.FormBasis.Graph
{
    public class VXBPieGraph : Control
    {
        private readonly Timer timer = new Timer();
        private int currentValue, maximum = 100, target, loaderWidth = 4, ringWidth = 1, loaderAngle;
        private Color foreColor = Color.SteelBlue, backColor = Color.Gainsboro, alertColor = Color.Firebrick, counterColor = Color.Gray;
        private bool newDesign, showBackground, visibleCounter, loading, animating, initialVisibled = true;
        private float innerDiameter = 0.8f, opacity = 1f;
        private Point innerOffset, textOffset;
        private Font counterFont;
        private Action valueCallback, fadeCallback;
        private Stopwatch fadeClock;
        private int fadeMs;

        public VXBPieGraph()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            timer.Interval = 15;
            timer.Tick += OnTick;
            EasingAmount = 8;
        }

        public int CurrentValue { get { return currentValue; } set { Set(ref currentValue, value); } }
        public int Maximum { get { return maximum; } set { Set(ref maximum, value); } }
        public Color PieForeColor { get { return foreColor; } set { Set(ref foreColor, value); } }
        public Color PieBackColor { get { return backColor; } set { Set(ref backColor, value); } }
        /// <summary>Colour of the pie while CurrentValue is above Maximum.</summary>
        public Color AlertColor { get { return alertColor; } set { Set(ref alertColor, value); } }
        /// <summary>Ring instead of pie: InnerDiameter is the hole's share (0..1) of the diameter.</summary>
        public bool NewDesign { get { return newDesign; } set { Set(ref newDesign, value); } }
        public float InnerDiameter { get { return innerDiameter; } set { Set(ref innerDiameter, value); } }
        public Point InnerDiameterOffset { get { return innerOffset; } set { Set(ref innerOffset, value); } }
        /// <summary>Pen width of the ring's background track.</summary>
        public int NewDesignRingWidth { get { return ringWidth; } set { Set(ref ringWidth, value); } }
        /// <summary>Draws the background even while InitialVisibled is false.</summary>
        public bool AlreadyShowBackground { get { return showBackground; } set { Set(ref showBackground, value); } }
        /// <summary>False draws nothing (but the background, with AlreadyShowBackground) until set true.</summary>
        public bool InitialVisibled { get { return initialVisibled; } set { Set(ref initialVisibled, value); } }
        public bool VisibleCounter { get { return visibleCounter; } set { Set(ref visibleCounter, value); } }
        public Font CounterFont { get { return counterFont ?? Font; } set { Set(ref counterFont, value); } }
        public Color CounterFontColor { get { return counterColor; } set { Set(ref counterColor, value); } }
        public Point TextOffset { get { return textOffset; } set { Set(ref textOffset, value); } }
        public int LoaderWidth { get { return loaderWidth; } set { Set(ref loaderWidth, value); } }
        /// <summary>Each animation tick moves the value by 1/EasingAmount of the distance left.</summary>
        public int EasingAmount { get; set; }

        public bool IsLoadingAnimation
        {
            get { return loading; }
            set
            {
                loading = value;
                if (value) timer.Start();
                Invalidate();
            }
        }

        public void LoadingAnimationStart()
        {
            if (!PostToUiThread(LoadingAnimationStart)) IsLoadingAnimation = true;
        }

        public void LoadingAnimationAbort()
        {
            if (!PostToUiThread(LoadingAnimationAbort)) IsLoadingAnimation = false;
        }

        /// <summary>Animates CurrentValue to value, then calls callback (may be null). A newer call replaces a running one.</summary>
        public void AnimatePie(int value, Action callback)
        {
            if (PostToUiThread(() => AnimatePie(value, callback))) return;
            target = value;
            valueCallback = callback;
            animating = true;
            timer.Start();
        }

        /// <summary>Fades the drawing out over ms, then clears the value, shows the graph again and calls callback.</summary>
        public void Fadeout(int ms, Action callback)
        {
            if (PostToUiThread(() => Fadeout(ms, callback))) return;
            fadeMs = Math.Max(1, ms);
            fadeCallback = callback;
            fadeClock = Stopwatch.StartNew();
            timer.Start();
        }

        /// <summary>Stops the value animation and fade and sets the value back to 0.</summary>
        public void Reset()
        {
            animating = false;
            valueCallback = null;
            fadeClock = null;
            fadeCallback = null;
            opacity = 1f;
            CurrentValue = 0;
        }

        private void OnTick(object sender, EventArgs e)
        {
            if (animating)
            {
                long left = (long)target - currentValue;
                long step = left / Math.Max(1, EasingAmount);
                currentValue += (int)(step != 0 ? step : Math.Sign(left));
                if (currentValue == target)
                {
                    animating = false;
                    Call(ref valueCallback);
                }
            }
            if (fadeClock != null)
            {
                opacity = 1f - (float)fadeClock.ElapsedMilliseconds / fadeMs;
                if (opacity <= 0f)
                {
                    fadeClock = null;
                    opacity = 1f;
                    currentValue = 0;
                    Call(ref fadeCallback);
                }
            }
            if (loading)
            {
                loaderAngle = (loaderAngle + 10) % 360;
            }
            if (!animating && fadeClock == null && !loading)
            {
                timer.Stop();
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!initialVisibled && !showBackground)
            {
                return;
            }
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float size = Math.Min(ClientSize.Width, ClientSize.Height) - 2;
            if (size <= 0)
            {
                return;
            }
            var outer = new RectangleF((ClientSize.Width - size) / 2f, (ClientSize.Height - size) / 2f, size, size);
            float hole = newDesign ? size * Math.Max(0f, Math.Min(1f, innerDiameter)) : 0f;

            // Background: a thin track through the middle of the ring, or the whole disc.
            if (newDesign)
            {
                float track = (size + hole) / 2f;
                using (var pen = new Pen(Faded(backColor), Math.Max(1, ringWidth)))
                    g.DrawEllipse(pen, outer.X + (size - track) / 2f, outer.Y + (size - track) / 2f, track, track);
            }
            else
            {
                using (var brush = new SolidBrush(Faded(backColor))) g.FillEllipse(brush, outer);
            }
            if (!initialVisibled)
            {
                return;
            }

            if (loading)
            {
                float w = Math.Max(1, loaderWidth);
                using (var pen = new Pen(Faded(foreColor), w))
                    g.DrawArc(pen, outer.X + w / 2f, outer.Y + w / 2f, size - w, size - w, loaderAngle - 90, 90);
            }
            else if (maximum > 0 && currentValue > 0)
            {
                float sweep = (float)Math.Min(360.0, 360.0 * currentValue / maximum);
                using (var brush = new SolidBrush(Faded(currentValue > maximum ? alertColor : foreColor)))
                using (var path = new GraphicsPath())
                {
                    // The slice (and, for a ring, back along the hole's edge), clockwise from 12 o'clock.
                    if (hole > 0)
                    {
                        path.AddArc(outer, -90f, sweep);
                        path.AddArc(outer.X + (size - hole) / 2f + innerOffset.X, outer.Y + (size - hole) / 2f + innerOffset.Y, hole, hole, sweep - 90f, -sweep);
                        path.CloseFigure();
                    }
                    else
                    {
                        path.AddPie(outer.X, outer.Y, size, size, -90f, sweep);
                    }
                    g.FillPath(brush, path);
                }
            }

            if (visibleCounter)
            {
                var box = new RectangleF(textOffset.X, textOffset.Y, ClientSize.Width, ClientSize.Height);
                using (var brush = new SolidBrush(Faded(counterColor)))
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(currentValue.ToString(), CounterFont, brush, box, format);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        private Color Faded(Color color)
        {
            return Color.FromArgb((int)(color.A * Math.Max(0f, Math.Min(1f, opacity))), color);
        }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Invalidate();
        }

        private static void Call(ref Action callback)
        {
            Action run = callback;
            callback = null;
            run?.Invoke();
        }

        /// <summary>The timer must run on the UI thread: a call from another thread is posted there.</summary>
        private bool PostToUiThread(Action again)
        {
            if (!InvokeRequired)
            {
                return false;
            }
            BeginInvoke(again);
            return true;
        }
    }
}
