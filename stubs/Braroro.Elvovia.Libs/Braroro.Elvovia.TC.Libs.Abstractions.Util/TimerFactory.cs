// Replaces the framework's timers (not in the repo) with System.Threading.Timer.
using System;
using System.Threading;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;

namespace Braroro.Elvovia.TC.Libs.Abstractions.Util
{
    public interface ITimer : IDisposable
    {
        void Start();
    }

    public interface ITimerFactory
    {
        ITimer CreateInstance(Action<object> callback, object state, TimerOptions options);
    }

    public class TimerFactory : ITimerFactory
    {
        public ITimer CreateInstance(Action<object> callback, object state, TimerOptions options)
            => new PeriodicTimer(callback, state, options);

        /// <summary>
        /// Ticks on the schedule of its options; a tick that is still running when the next is due delays it,
        /// and an exception from the callback is logged.
        /// </summary>
        private sealed class PeriodicTimer : ITimer
        {
            private readonly Action<object> callback;
            private readonly object state;
            private readonly TimerOptions options;
            private Timer timer;
            private DateTime nextTick;
            private bool disposed;

            public PeriodicTimer(Action<object> callback, object state, TimerOptions options)
            {
                this.callback = callback ?? throw new ArgumentNullException(nameof(callback));
                this.options = options ?? throw new ArgumentNullException(nameof(options));
                this.state = state;
                if (options.Interval <= TimeSpan.Zero)
                {
                    throw new ArgumentException("The timer interval must be positive.", nameof(options));
                }
            }

            public void Start()
            {
                lock (this)
                {
                    timer ??= new Timer(Tick);
                    nextTick = DateTime.UtcNow + options.GetDueTime(DateTime.UtcNow);
                    Schedule();
                }
            }

            private void Schedule()
            {
                if (!disposed)
                {
                    var due = nextTick - DateTime.UtcNow;
                    timer.Change(due > TimeSpan.Zero ? due : TimeSpan.Zero, Timeout.InfiniteTimeSpan);
                }
            }

            private void Tick(object _)
            {
                try
                {
                    callback(state);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Timer callback failed.");
                }

                lock (this)
                {
                    // The next tick keeps to the schedule; ticks missed while the callback ran are skipped.
                    var now = DateTime.UtcNow;
                    do
                    {
                        nextTick += options.Interval;
                    }
                    while (nextTick <= now);
                    Schedule();
                }
            }

            public void Dispose()
            {
                lock (this)
                {
                    disposed = true;
                    timer?.Dispose();
                }
            }
        }
    }
}
