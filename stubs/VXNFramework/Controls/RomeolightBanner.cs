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
        private string facebook = "", googlePlus = "", twitter = "", fileBug = "", voralent = "";
        private Color highlightColor = Color.Empty;
        private bool shown;

        public string FacebookUri { get { return facebook; } set { facebook = value ?? ""; Relink(); } }
        public string GooglePlusUri { get { return googlePlus; } set { googlePlus = value ?? ""; Relink(); } }
        public string TwitterUri { get { return twitter; } set { twitter = value ?? ""; Relink(); } }
        public string FileBugUri { get { return fileBug; } set { fileBug = value ?? ""; Relink(); } }
        public string VoralentUri { get { return voralent; } set { voralent = value ?? ""; Relink(); } }

        /// <summary>Background of a link while the mouse is over it.</summary>
        public Color HighlightColor { get { return highlightColor; } set { highlightColor = value; } }

        /// <summary>Shows a link for each address that is not empty.</summary>
        public void ShowIcons()
        {
            shown = true;
            SuspendLayout();
            while (Controls.Count > 0)
            {
                Controls[0].Dispose(); // disposing removes it from Controls
            }
            int x = 8;
            AddLink("Facebook", facebook, ref x);
            AddLink("Google+", googlePlus, ref x);
            AddLink("Twitter", twitter, ref x);
            AddLink("Report a bug", fileBug, ref x);
            AddLink("Voralent", voralent, ref x);
            ResumeLayout();
        }

        private void Relink()
        {
            if (shown)
            {
                ShowIcons(); // an address changed after the links were shown
            }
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
            link.MouseEnter += (s, e) => { if (!highlightColor.IsEmpty) link.BackColor = highlightColor; };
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
