// Replaces the framework's timer settings (not in the repo).
using System;

namespace Braroro.Elvovia.TC.Libs.Abstractions.Util
{
    /// <summary>
    /// A periodic timer: it ticks every <see cref="Interval"/>, <see cref="OffSet"/> after each whole interval
    /// (counted from midnight UTC).
    /// </summary>
    public class TimerOptions
    {
        public TimeSpan Interval { get; set; }

        public TimeSpan OffSet { get; set; }

        /// <summary>Also ticks once right at start.</summary>
        public bool RunAtStart { get; set; }

        /// <summary>The interval in milliseconds.</summary>
        public double GetInterval() => Interval.TotalMilliseconds;

        /// <summary>The offset in milliseconds.</summary>
        public double GetOffSet() => OffSet.TotalMilliseconds;

        /// <summary>Time from <paramref name="now"/> to the next tick.</summary>
        public TimeSpan GetDueTime(DateTime now)
        {
            if (RunAtStart)
            {
                return TimeSpan.Zero;
            }

            var sinceMidnight = now.TimeOfDay.Ticks - OffSet.Ticks;
            var next = (sinceMidnight / Interval.Ticks + 1) * Interval.Ticks;
            if (sinceMidnight < 0)
            {
                next = 0;
            }

            return TimeSpan.FromTicks(next - sinceMidnight);
        }
    }
}
