// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// the "newer version available" dialog. It shows the version and download address and reports the
// user's answer through DialogClosed (download = Yes, later = Cancel); the subscriber closes it.
using System;
using System.Drawing;
using System.Windows.Forms;
using VXNFramework.Controls.FormBasis.Events;
using VXNFramework.VNVersionService;

namespace VXNFramework.Controls.FormBasis.Events
{
    public class VXNDialogResultEventArgs : EventArgs
    {
        public VXNDialogResultEventArgs(DialogResult result)
        {
            Result = result;
        }

        public DialogResult Result { get; private set; }
    }
}

namespace VXNFramework.Controls.FormBasis.VersionCheck
{
    public class VXNVersionCheckFormEX : Form
    {
        /// <summary>Raised with the user's answer; the form stays open until the subscriber closes it.</summary>
        public event EventHandler<VXNDialogResultEventArgs> DialogClosed;

        public VXNVersionCheckFormEX(VersionResponse response)
        {
            Text = "Update";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 150);

            var message = new Label();
            message.SetBounds(12, 12, 396, 80);
            message.Text = string.Format("A newer version is available.{0}{0}Version: {1}{0}Download: {2}", Environment.NewLine,
                response == null ? "" : response.VERSION, response == null ? "" : response.DOWNLOAD_URI);

            var download = new System.Windows.Forms.Button();
            download.Text = "Download";
            download.SetBounds(212, 108, 96, 28);
            download.Click += (s, e) => Answer(DialogResult.Yes);

            var later = new System.Windows.Forms.Button();
            later.Text = "Later";
            later.SetBounds(314, 108, 94, 28);
            later.Click += (s, e) => Answer(DialogResult.Cancel);

            Controls.Add(message);
            Controls.Add(download);
            Controls.Add(later);
        }

        private void Answer(DialogResult result)
        {
            DialogClosed?.Invoke(this, new VXNDialogResultEventArgs(result));
        }
    }
}
