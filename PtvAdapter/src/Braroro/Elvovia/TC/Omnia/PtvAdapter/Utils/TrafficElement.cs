using System;
using System.Globalization;
using System.Xml;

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
        /// Reads the element's strt, fsnd, startTime, endTime, accu and fore attributes; the times
        /// are kept in UTC (a time without offset counts as local) and Period is the seconds from
        /// startTime to endTime. strt, fsnd, startTime and endTime are required; a missing accu
        /// gives a null Accuracy and a missing fore a zero Forecast.
        /// </summary>
        public TrafficElement(XmlNode node)
        {
            const DateTimeStyles utc = DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal;
            string Attribute(string name) => node.Attributes?[name]?.Value;
            Strt = long.Parse(Attribute("strt"), CultureInfo.InvariantCulture);
            Fsnd = long.Parse(Attribute("fsnd"), CultureInfo.InvariantCulture);
            Start = DateTime.Parse(Attribute("startTime"), CultureInfo.InvariantCulture, utc);
            End = DateTime.Parse(Attribute("endTime"), CultureInfo.InvariantCulture, utc);
            Accuracy = Attribute("accu") is string accu ? (int)double.Parse(accu, CultureInfo.InvariantCulture) : null;
            Period = (int)(End - Start).TotalSeconds;
            Forecast = Attribute("fore") is string fore ? int.Parse(fore, CultureInfo.InvariantCulture) : 0;
        }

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
