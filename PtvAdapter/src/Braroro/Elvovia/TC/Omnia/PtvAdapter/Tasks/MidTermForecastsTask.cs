/*
 * Fetches mid-term traffic forecasts from PTV once per day and publishes them as measurement
 * samples. ExecuteAsync initializes the sender and starts a timer. Each tick checks the daily
 * start time, a once-per-day flag and the simulation status, then walks a three-day horizon in
 * fixed-size windows. Each window is fetched by GetXml, converted by GetDataAndConvert into
 * samples per mapped arc and attribute, and sent to the real-time queue.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils;
using Braroro.Elvovia.TC.Omnia.PtvArcMapping;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    internal class MidTermForecastsTask : HostedServiceBase
    {
        private readonly IPtvOptimaApiClient ptvClient;
        private readonly IArcMapper arcMapper;
        private readonly IMeasurementSender<MidTermForecastSample> measurementSender;
        private readonly IMidTermForecastsConfig config;

        /// <summary>
        /// Publication time from the first response of the current run, in UTC and rounded to
        /// RequestPeriod. It is reset at the start of each run and reused for every later window.
        /// </summary>
        private DateTime? firstRoundedPublicationTime;
        /// <summary>
        /// Once set, later ticks today do nothing. Any tick before the daily start time clears it,
        /// which arms the next day's run.
        /// </summary>
        private bool DailySimulationPerformed = false;
        protected readonly CultureInfo Culture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Maps attribute names of a forecast element to a sample type and unit; an attribute
        /// missing from an element gives no sample of that type.
        /// </summary>
        protected readonly Dictionary<string, SampleTypeInfo> SampleTypes = new Dictionary<string, SampleTypeInfo>()
        {
            {"sped", new SampleTypeInfo(SampleType.Speed, SampleUnitType.KiloMeterPerHour)},
            {"oflw", new SampleTypeInfo(SampleType.TrafficFlow, SampleUnitType.Count)},
            {"time", new SampleTypeInfo(SampleType.TravelTime, SampleUnitType.Seconds)}
        };

        public MidTermForecastsTask(IPtvOptimaApiClient ptvClient, IArcMapper ptvQmicConverter, IMeasurementSender<MidTermForecastSample> measurementSender, IMidTermForecastsConfig config)
        {
            this.ptvClient = ptvClient ?? throw new ArgumentNullException(nameof(ptvClient));
            this.arcMapper = ptvQmicConverter ?? throw new ArgumentNullException(nameof(ptvQmicConverter));
            this.measurementSender = measurementSender ?? throw new ArgumentNullException(nameof(measurementSender));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        protected override Task ExecuteAsync(CancellationToken cancellationToken)
        {
            Func<IMeasurementSample, DataSourceType> dataSourceTypeFactory = sample => DataSourceType.Omnia;
            // The sender is initialized before the timer starts, so it is ready before the first
            // tick can send.
            measurementSender.Initialize(dataSourceTypeFactory, null, config.QueueRecovery);

            StartTimer(config.Timer);

            return Task.CompletedTask;
        }

        protected override void OnTimerElapsed(object state)
        {
            var recoveryStartTime = Clock.Now.SubtractMilliseconds(config.Timer.GetOffSet());
            // Daily start is midnight plus DailyMinutesToRun; for example, 390 gives 06:30 today.
            var nextRunTime = Clock.Now.Date.AddMinutes(config.DailyMinutesToRun);
            if (Clock.Now < nextRunTime)
            {
                DailySimulationPerformed = false;
                Logger.Info($"Task not running - next run at {nextRunTime.ToStringLocal()}");
                return;
            }
            if (DailySimulationPerformed)
            {
                Logger.Debug("Simulation already performed and data already retrieved");
                return;
            }
            if (!IsMidTermSimulationCompleted())
            {
                Logger.Info("Simulation not completed");
                return;
            }

            // The flag is set before any request, so if a window below is empty the run stops and
            // is not retried until the next day.
            DailySimulationPerformed = true;
            firstRoundedPublicationTime = null;
            var totalDays = 3;
            var minutesPerRequest = config.MinutesToAskPerRequest;
            // Minutes from the local start hour to the end of that day, plus two full days; for
            // example, local hour 6 gives (24 - 6 + 48) * 60 = 3960.
            var missingMinutes = (24 - recoveryStartTime.ToLocalTime().Hour + 24 * (totalDays - 1)) * 60;
            var currentTime = recoveryStartTime.RoundToPeriod(config.RequestPeriod);
            while (missingMinutes > 0)
            {
                missingMinutes -= minutesPerRequest;
                // The last pass takes only the remainder: with 3960 minutes missing and 1440 per
                // request, the passes cover 1440, 1440 and 1080 minutes.
                var minutes = missingMinutes < 0 ? missingMinutes + minutesPerRequest : minutesPerRequest;
                // Each window runs from one minute after currentTime to one minute before
                // currentTime plus minutes. For example, 06:00 with 1440 requests 06:01 to 05:59
                // the next day, and currentTime then moves to 06:00 the next day.
                var start = currentTime.AddSeconds(60);
                var end = start.AddMinutes(minutes).SubtractSeconds(120);
                currentTime = start.SubtractSeconds(60).AddMinutes(minutes);
                var xml = GetXml(start, end);
                if (xml == null)
                {
                    return;
                }
                var forecasts = GetDataAndConvert( xml);
                if (!forecasts.Any())
                {
                    return;
                }

                Logger.Debug($"{forecasts.Count()} samples collected from PTV");
                Logger.Info("Sending samples to message broker...");
                measurementSender.Send(new[] { config.QueueRealTime }, forecasts, false);
                Logger.Info($"{forecasts.Count()} samples sent to message broker");
                Logger.Debug($"Missing minutes to request: {missingMinutes}");
            }
        }

        protected bool IsMidTermSimulationCompleted()
        {
            // Returns true only when a status document comes back holding at least one element
            // named error, in any namespace; a null status gives false.
            return ptvClient.GetMidTermSimulationStatus()?.GetElementsByTagName("error", "*")?.Count > 0;
        }

        private IReadOnlyList<MidTermForecastSample> GetDataAndConvert(XmlDocument xml)
        {
            var forecasts = new List<MidTermForecastSample>();
            // Only the first call in a run parses publicationTime from payloadPublication; later
            // calls reuse the stored value.
            DateTime firstPublicationTime = firstRoundedPublicationTime ??=
                                            DateTime.Parse(((XmlElement)xml.GetElementsByTagName("payloadPublication", "*")
                                                .Item(0)).GetAttribute("publicationTime")).ToUniversalTime().RoundToPeriod(config.RequestPeriod);
            foreach (XmlNode dataList in xml.GetElementsByTagName("forecastData", "*"))
            {
                DateTime creationTime = DateTime.Parse(dataList.Attributes["creationTime"].Value).ToUniversalTime();
                foreach (XmlNode forecast in dataList.ChildNodes)
                {
                    var trafficElement = new TrafficElement(forecast);
                    if (trafficElement.Start <= firstPublicationTime)
                    {
                        continue;
                    }
                    // One forecast element can map to several internal arcs, and each arc gets its
                    // own samples; null arcs are skipped.
                    foreach (var arc in arcMapper.GetInternalArc(trafficElement.Strt, trafficElement.Fsnd))
                    {
                        if (arc == null)
                        {
                            continue;
                        }
                        // Values are parsed with the invariant culture and rounded to one decimal
                        // away from zero, so 52.25 becomes 52.3. A missing accuracy falls back to
                        // its type's default.
                        forecasts.AddRange(SampleTypes.Where(t=>forecast.Attributes[t.Key] != null).Select(t => new MidTermForecastSample
                        {
                            Type = t.Value.Type,
                            Unit = t.Value.Unit,
                            CreationTime = creationTime,
                            AssociatedAsset = arc.Uid,
                            Value = MathF.Round(float.Parse(forecast.Attributes[t.Key].Value, Culture), 1, MidpointRounding.AwayFromZero),
                            Accuracy = trafficElement.Accuracy ?? default,
                            SampleTime = trafficElement.Start.ToUniversalTime(),
                            Period = trafficElement.Period,
                            Forecast = trafficElement.Forecast
                        }));
                    }
                }
            }

            if (!forecasts.Any())
            {
                Logger.Info("No measurement collected");
            }
            return forecasts;
        }

        private XmlDocument GetXml(DateTime startTime, DateTime endTime)
        {
            var response = ptvClient.GetMidTermForecasts(startTime, endTime);
            Logger.Info($"Request MidTermForecasts start ={startTime.ToStringLocal()}, end={endTime.ToStringLocal()}");
            if (!string.IsNullOrEmpty(config.LogResponseFile))
            {
                // When a log file is configured, each response is saved to it and replaces the
                // previous contents.
                response.Save(config.LogResponseFile);
            }
            // A document with no child node counts as no data and is returned as null.
            return response.FirstChild == null ? null : response;
        }
    }
}
