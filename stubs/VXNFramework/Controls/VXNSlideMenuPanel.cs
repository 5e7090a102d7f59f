// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// a panel that holds the main panel and slides a list of menu items in over it from the left
// (a UI-thread timer moves it MovingAmount px every SlideTimeSpan ms).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VXNFramework.Controls.FormBasis.Panel
{
    /// <summary>One entry of a VXNSlideMenuPanel. Empty colours take the panel's.</summary>
    public class VXNSlideMenuItem : Component
    {
        private string text = "";
        private Color normalBack = Color.Empty, overBack = Color.Empty, overText = Color.Empty;

        public string Text { get { return text; } set { text = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color NormalBackColor { get { return normalBack; } set { normalBack = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color MouseOverBackColor { get { return overBack; } set { overBack = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color MouseOverTextColor { get { return overText; } set { overText = value; Changed?.Invoke(this, EventArgs.Empty); } }

        /// <summary>Raised when the user clicks the item in the menu.</summary>
        public event EventHandler Click;

        internal event EventHandler Changed;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class VXNSlideMenuPanel : System.Windows.Forms.Panel
    {
        private readonly System.Windows.Forms.Panel list = new System.Windows.Forms.Panel();
        private readonly List<ItemRow> rows = new List<ItemRow>();
        private readonly Timer timer = new Timer();
        private int menuWidth = 200, itemHeight = 40, movingAmount = 20;
        private Color normalBack = Color.FromArgb(45, 45, 48), normalText = Color.LightGray, overBack = Color.SteelBlue,
            overText = Color.White, downBack = Color.FromArgb(30, 30, 30);
        private bool wanted;          // asked to be shown (last call was ShowMenu2)
        private Action onceHidden;    // callbacks waiting for the menu to be fully hidden

        public VXNSlideMenuPanel()
        {
            list.Visible = false;
            list.BackColor = normalBack;
            list.SetBounds(-menuWidth, 0, menuWidth, Math.Max(1, ClientSize.Height));
            Controls.Add(list);
            timer.Interval = 10;
            timer.Tick += OnSlide;
        }

        public int MenuWidth { get { return menuWidth; } set { menuWidth = Math.Max(1, value); LayoutMenu(); } }
        public int ItemHeight { get { return itemHeight; } set { itemHeight = Math.Max(1, value); LayoutMenu(); } }
        /// <summary>Pixels the menu moves per timer tick.</summary>
        public int MovingAmount { get { return movingAmount; } set { movingAmount = Math.Max(1, value); } }
        /// <summary>Milliseconds between two moves.</summary>
        public int SlideTimeSpan { get { return timer.Interval; } set { timer.Interval = Math.Max(1, value); } }
        public bool MenuListAutoScroll { get { return list.AutoScroll; } set { list.AutoScroll = value; LayoutMenu(); } }
        /// <summary>Background of the menu list below its items.</summary>
        public Color BackGroundColor { get { return list.BackColor; } set { list.BackColor = value; } }
        public Color NormalBackColor { get { return normalBack; } set { normalBack = value; list.Invalidate(true); } }
        public Color NormalTextColor { get { return normalText; } set { normalText = value; list.Invalidate(true); } }
        public Color OverBackColor { get { return overBack; } set { overBack = value; list.Invalidate(true); } }
        public Color OverTextColor { get { return overText; } set { overText = value; list.Invalidate(true); } }
        public Color DownBackColor { get { return downBack; } set { downBack = value; list.Invalidate(true); } }

        /// <summary>True from ShowMenu2 until HideMenu2 (the state last asked for).</summary>
        public bool VisibleMenu { get { return wanted; } }

        /// <summary>True while any part of the menu is on screen (shown, or sliding in or out).</summary>
        public bool IsMenuShown { get { return list.Visible; } }

        /// <summary>Takes the main panel in; the menu slides over it.</summary>
        public void SetMainPanel(Control main)
        {
            Controls.Add(main);
            list.BringToFront();
        }

        /// <summary>Appends an item below the others (call on the UI thread).</summary>
        public void AddItem(VXNSlideMenuItem item)
        {
            var row = new ItemRow(this, item);
            rows.Add(row);
            list.Controls.Add(row);
            LayoutMenu();
        }

        public void ShowMenu2()
        {
            onceHidden = null; // shown again before it was hidden: those callbacks no longer apply
            wanted = true;
            LayoutMenu();
            list.Visible = true;
            list.BringToFront();
            timer.Start();
        }

        public void HideMenu2()
        {
            HideMenu2(null);
        }

        /// <summary>Slides the menu out; the callback runs once it is fully hidden (at once if it already is).</summary>
        public void HideMenu2(Action callbackOnceHidden)
        {
            wanted = false;
            if (!list.Visible)
            {
                callbackOnceHidden?.Invoke();
                return;
            }
            onceHidden += callbackOnceHidden;
            timer.Start();
        }

        private void OnSlide(object sender, EventArgs e)
        {
            if (wanted)
            {
                list.Left = Math.Min(0, list.Left + movingAmount);
                if (list.Left == 0) timer.Stop();
                return;
            }
            list.Left = Math.Max(-menuWidth, list.Left - movingAmount);
            if (list.Left == -menuWidth)
            {
                timer.Stop();
                list.Visible = false;
                Action callbacks = onceHidden;
                onceHidden = null;
                callbacks?.Invoke();
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutMenu();
        }

        private void LayoutMenu()
        {
            int left = list.Visible ? list.Left : -menuWidth;
            list.SetBounds(Math.Max(-menuWidth, Math.Min(0, left)), 0, menuWidth, Math.Max(1, ClientSize.Height));
            int top = list.AutoScrollPosition.Y;
            foreach (ItemRow row in rows)
            {
                row.SetBounds(0, top, list.ClientSize.Width, itemHeight);
                top += itemHeight;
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

        /// <summary>The row that draws one item and reports its clicks.</summary>
        private sealed class ItemRow : Control
        {
            private readonly VXNSlideMenuPanel owner;
            private readonly VXNSlideMenuItem item;
            private bool over, down;

            public ItemRow(VXNSlideMenuPanel owner, VXNSlideMenuItem item)
            {
                this.owner = owner;
                this.item = item;
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                    | ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.Selectable, false);
                Cursor = Cursors.Hand;
                item.Changed += OnItemChanged;
            }

            private void OnItemChanged(object sender, EventArgs e)
            {
                if (!IsHandleCreated || IsDisposed) return;
                if (InvokeRequired) BeginInvoke(new Action(Invalidate));
                else Invalidate();
            }

            protected override void OnMouseEnter(EventArgs e) { over = true; Invalidate(); base.OnMouseEnter(e); }
            protected override void OnMouseLeave(EventArgs e) { over = false; down = false; Invalidate(); base.OnMouseLeave(e); }
            protected override void OnMouseDown(MouseEventArgs e) { down = e.Button == MouseButtons.Left; Invalidate(); base.OnMouseDown(e); }
            protected override void OnMouseUp(MouseEventArgs e) { down = false; Invalidate(); base.OnMouseUp(e); }

            protected override void OnClick(EventArgs e)
            {
                // Click comes before MouseUp: a handler that opens a modal dialog must not leave the row pressed.
                down = false;
                Invalidate();
                base.OnClick(e);
                item.PerformClick();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Color back = down ? owner.downBack
                    : over ? Either(item.MouseOverBackColor, owner.overBack)
                    : Either(item.NormalBackColor, owner.normalBack);
                Color text = over || down ? Either(item.MouseOverTextColor, owner.overText) : owner.normalText;
                e.Graphics.Clear(back);
                TextRenderer.DrawText(e.Graphics, item.Text, owner.Font, new Rectangle(12, 0, Math.Max(0, Width - 24), Height), text,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    item.Changed -= OnItemChanged;
                }
                base.Dispose(disposing);
            }

            private static Color Either(Color own, Color shared)
            {
                return own.IsEmpty ? shared : own;
            }
        }
    }
}
