using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    /// <summary>
    /// Settings for the task that renews the session with the forecasting service.
    /// </summary>
    public interface ILoginConfig
    {
        TimerOptions Timer { get; }

        bool Enabled { get; }
    }
}
