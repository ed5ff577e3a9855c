/*
 * Runs a loop on a background thread that raises Tick every Interval milliseconds, measuring each
 * deadline from one stopwatch, so time spent in Tick or in oversleeping is taken off the next wait
 * instead of adding up.
 */
using System.Diagnostics;
using System.Threading;

namespace TalviVia.MyClass
{
    /// <summary>
    /// Raises Tick every Interval milliseconds on a background thread, keeping to a stopwatch
    /// rather than adding up sleeps.
    /// </summary>
    public class HighAccurateTimer
    {
        public delegate void TickEventHandler(object sender);
        public event TickEventHandler Tick;

        public int Interval { get; set; } = 1;

        private volatile bool running;

        public void Start()
        {
            if (running)
            {
                return;
            }
            running = true;
            new Thread(Run) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            running = false;
        }

        private void Run()
        {
            Stopwatch watch = Stopwatch.StartNew();
            long next = 0;
            while (running)
            {
                // next is an absolute deadline: with Interval 10, ticks are due at 10, 20 and 30
                // ms; if the second Tick ends at 35 ms, the third wait is 30 - 35 = -5, so it
                // fires at once without sleeping.
                next += Interval;
                long wait = next - watch.ElapsedMilliseconds;
                if (wait > 0)
                {
                    Thread.Sleep((int)wait);
                }
                // Tick runs on the timer thread, so handlers that touch forms must marshal to the
                // UI thread.
                Tick?.Invoke(this);
            }
        }
    }
}
