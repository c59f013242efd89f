using System;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
    /// <summary>
    /// Represent the tag of TrafficElement
    /// </summary>
    /// Should contain all possible Structured Custom Data (SCD) information in the name
    /// Example: TrafficElement_ID_STRT_30_FSND_10_START_2019-10-16T09:48:33.123_END_2019-10-16T09:52:24.123_ACCURACY_75_PERIOD_30_FORECAST_10
    ///           30 seconds from now
    ///           |------------------| 
    /// -------------------|--|------|---------------------------|----> Time
    /// NOW                |  |      |
    ///                    |  |      |
    ///     10 seconds prior |      | 30 seconds after
    ///                    |------|
    ///                     Period
    /// ID: Unique name
    /// STRT: Time offset in seconds between now and the start of the period over which the forecast should be generated (StartTimeOffset)
    /// FSND: Time offset in seconds between now and the end of the forecast period (ForecastTimeOffset)
    /// START: Period start: "YYYY-MM-DDThh:mm:ss.sss".
    /// END: Period end: "YYYY-MM-DDThh:mm:ss.sss".
    /// ACCURACY: Percentage value from 0 to 100 representing the desired accuracy of the overall simulation (DesiredAccuracy).
    /// PERIOD: Time window in seconds below which it is not meaningful to create a detailed forecast (SolutionTimeStep).
    /// FORECAST: Time window in seconds over which to generate a forecast (GenerateForecastTimeWindow).
    internal struct TrafficElement
    {
        /// <summary>
        /// Each property is get-only with no constructor shown, so every instance holds default
        /// values: zero offsets, DateTime.MinValue and a null Accuracy.
        /// </summary>
        public long Strt { get; }
        public long Fsnd { get; }
        public DateTime Start { get; }
        public DateTime End { get; }
        /// <summary>
        /// Nullable so that an absent ACCURACY part can be told apart from zero; the tag format
        /// gives 0 to 100.
        /// </summary>
        public int? Accuracy { get; }
        public int Period { get; }
        public int Forecast { get; }
    }
}
