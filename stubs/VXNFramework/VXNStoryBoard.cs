// Stand-in replacement for the maker's VXNFramework (no registry serves it):
// a storyboard that runs its steps in order on the UI thread, waiting each queued interval
// (System.Windows.Forms.Timer) before going on, and disposes itself after the last step.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VXNFramework.Animation
{
    public sealed class VXNStoryBoard : IDisposable
    {
        // Each entry is either an int (milliseconds to wait) or an Action (a step).
        private readonly Queue<object> steps = new Queue<object>();
        private Timer timer;

        public void AddInterval(int ms)
        {
            steps.Enqueue(ms);
        }

        public void Add(Action step)
        {
            steps.Enqueue(step);
        }

        /// <summary>Starts playing; must be called on the UI thread, whose message loop drives the timer.</summary>
        public void PlayWithDispose()
        {
            timer = new Timer();
            timer.Tick += OnTick;
            RunUntilWait();
        }

        private void OnTick(object sender, EventArgs e)
        {
            timer.Stop();
            RunUntilWait();
        }

        private void RunUntilWait()
        {
            while (steps.Count > 0)
            {
                object step = steps.Dequeue();
                if (step is int ms)
                {
                    if (ms > 0)
                    {
                        timer.Interval = ms;
                        timer.Start();
                        return;
                    }
                }
                else
                {
                    ((Action)step)?.Invoke();
                    if (timer == null)
                    {
                        return; // a step disposed the storyboard
                    }
                }
            }
            Dispose();
        }

        public void Dispose()
        {
            steps.Clear();
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }
    }
}
