// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// a banner panel with one link per non-empty address (Facebook, Google+, Twitter, bug report,
// vendor site); ShowIcons() lays the links out and a click opens the address.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace VXNFramework.Controls.FormBasis.Panel
{
    public class RomeolightBanner : System.Windows.Forms.Panel
    {
        public string FacebookUri { get; set; }
        public string GooglePlusUri { get; set; }
        public string TwitterUri { get; set; }
        public string FileBugUri { get; set; }
        public string VoralentUri { get; set; }

        /// <summary>Background of a link while the mouse is over it.</summary>
        public Color HighlightColor { get; set; }

        /// <summary>Shows a link for each address that is not empty.</summary>
        public void ShowIcons()
        {
            SuspendLayout();
            while (Controls.Count > 0)
            {
                Controls[0].Dispose(); // disposing removes it from Controls
            }
            int x = 8;
            AddLink("Facebook", FacebookUri, ref x);
            AddLink("Google+", GooglePlusUri, ref x);
            AddLink("Twitter", TwitterUri, ref x);
            AddLink("Report a bug", FileBugUri, ref x);
            AddLink("Voralent", VoralentUri, ref x);
            ResumeLayout();
        }

        private void AddLink(string text, string address, ref int x)
        {
            if (string.IsNullOrEmpty(address))
            {
                return;
            }
            var link = new LinkLabel();
            link.Text = text;
            link.Tag = address;
            link.AutoSize = true;
            link.BackColor = Color.Transparent;
            link.LinkColor = Color.LightGray;
            link.ActiveLinkColor = Color.White;
            link.LinkBehavior = LinkBehavior.HoverUnderline;
            link.Location = new Point(x, Math.Max(0, (ClientSize.Height - link.PreferredHeight) / 2));
            link.LinkClicked += OnLinkClicked;
            link.MouseEnter += (s, e) => { if (!HighlightColor.IsEmpty) link.BackColor = HighlightColor; };
            link.MouseLeave += (s, e) => link.BackColor = Color.Transparent;
            Controls.Add(link);
            x += link.PreferredWidth + 12;
        }

        private static void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start((string)((Control)sender).Tag);
            }
            catch (Exception)
            {
                // No browser or no handler for the address: there is nothing more to do.
            }
        }
    }
}
