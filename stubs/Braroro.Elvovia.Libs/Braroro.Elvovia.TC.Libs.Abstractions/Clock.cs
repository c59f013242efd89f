// Replaces the framework's clock (not in the repo).
using System;

namespace Braroro.Elvovia.TC.Libs.Abstractions
{
    /// <summary>
    /// The current time, in UTC.
    /// </summary>
    public static class Clock
    {
        public static DateTime Now => DateTime.UtcNow;
    }
}
