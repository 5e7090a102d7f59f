// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// runs work on background threads and hands work over to a control's UI thread.
using System;
using System.Threading;
using System.Windows.Forms;

namespace VXNFramework.Async
{
    public static class VXNAsync
    {
        /// <summary>Runs the action on a new background thread (one that does not keep the process alive).</summary>
        public static void AsyncExecuter(Action action)
        {
            var thread = new Thread(() => action());
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// From a worker thread: runs the action on the control's UI thread and waits until it is done.
        /// On the UI thread: queues the action behind the message being handled now.
        /// </summary>
        public static void Invoker(Control control, Action action)
        {
            if (control.IsDisposed)
            {
                return; // the window is gone: nothing left to update
            }
            if (control.InvokeRequired)
            {
                try
                {
                    control.Invoke(action);
                }
                catch (ObjectDisposedException) when (control.IsDisposed) { }
                catch (InvalidOperationException) when (control.IsDisposed || !control.IsHandleCreated) { }
            }
            else if (control.IsHandleCreated)
            {
                control.BeginInvoke(action);
            }
            else
            {
                action(); // no window yet, so no message queue to post to
            }
        }
    }
}
