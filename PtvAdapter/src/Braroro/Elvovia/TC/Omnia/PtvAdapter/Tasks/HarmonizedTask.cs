/*
 * Polls PTV on a timer for harmonized traffic data and forwards it as samples to the real-time
 * queue. Each tick takes its request interval from config, fetches an XML document, logs the raw
 * response and converts it. Conversion walks every measuredData element and its child nodes, maps
 * each node's strt and fsnd values to internal arcs, and emits one sample per mapped arc for each
 * attribute listed in SampleTypes. ExecuteAsync initializes the measurement sender before the
 * timer starts, because each tick sends through it.
 */
using Braroro.Elvovia.TC.Omnia.PtvArcMapping;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.TC.Libs.DataAccess;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.MemoryStorage;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    internal class HarmonizedTask : HostedServiceBase
    {
        private readonly IPtvOptimaApiClient ptvClient;
        private readonly IArcMapper arcMapper;
        private readonly IResponseLogger responseLogger;
        private readonly IMeasurementSender<HarmonizedSample> measurementSender;
        private readonly IHarmonizedConfig config;

        /// <summary>
        /// Invariant culture keeps float parsing independent of the host's regional settings, so a
        /// value such as "12.5" is always read with a dot as the decimal separator.
        /// </summary>
        protected readonly CultureInfo Culture = CultureInfo.InvariantCulture;
        /// <summary>
        /// Only the XML attributes named here become samples; a node's other attributes are
        /// ignored, and a node with none of them yields nothing.
        /// </summary>
        protected readonly Dictionary<string, SampleTypeInfo> SampleTypes = new Dictionary<string, SampleTypeInfo>()
        {
            { "sped", new SampleTypeInfo(SampleType.Speed, SampleUnitType.MetersPerSecond) },
            { "flow", new SampleTypeInfo(SampleType.Volume, SampleUnitType.CarsPerHour) },
            { "dens", new SampleTypeInfo(SampleType.SpatialVolume, SampleUnitType.CarsPerKilometer) }
        };

        public HarmonizedTask(IPtvOptimaApiClient ptvClient, IMeasurementSender<HarmonizedSample> measurementSender, IArcMapper ptvDaltavanConverter, IResponseLogger responseLogger, IHarmonizedConfig config)
        {
            this.ptvClient = ptvClient ?? throw new ArgumentNullException(nameof(ptvClient));
            this.measurementSender = measurementSender ?? throw new ArgumentNullException(nameof(measurementSender));
            arcMapper = ptvDaltavanConverter ?? throw new ArgumentNullException(nameof(ptvDaltavanConverter));
            this.responseLogger = responseLogger ?? throw new ArgumentNullException(nameof(responseLogger));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        protected override Task ExecuteAsync(CancellationToken cancellationToken)
        {
            // The selector marks every sample sent by this task as measured data.
            measurementSender.Initialize(_ => DataSourceType.Measured, null, config.QueueRecovery);
            StartTimer(config.Timer);

            return Task.CompletedTask;
        }

        protected override void OnTimerElapsed(object? state)
        {
            // requestStart is only passed to the response logger and referenceTime is only logged;
            // the PTV request uses the interval bounds.
            var (requestStart, intervalStart, intervalEnd, referenceTime) = config.GetRequestInterval();

            Logger.Info("Requesting Harmonized " +
                $"start={intervalStart?.ToStringLocal() ?? "none"}" +
                $", end={intervalEnd?.ToStringLocal() ?? "none"}" +
                $", reference={referenceTime?.ToStringLocal() ?? "none"}");

            var xml = ptvClient.GetHarmonized(intervalStart, intervalEnd);

            // An empty response document ends the tick before the response is logged.
            if(xml.FirstChild == null)
            {
                Logger.Info("No harmonized data found");
                return;
            }

            responseLogger.LogHarmonized(xml, requestStart);

            var data = GetDataAndConvert(xml);
            if (!data.Any())
            {
                Logger.Info("No harmonized samples collected");
                return;
            }

            measurementSender.Send(new[] { config.QueueRealTime }, data, false);

            Logger.Info($"{data.Count()} samples sent to message broker");
        }

        private IReadOnlyList<HarmonizedSample> GetDataAndConvert(XmlDocument xml)
        {
            var data = new List<HarmonizedSample>();

            foreach (XmlNode traffic in xml.GetElementsByTagName("measuredData", "*"))
            {
                // A measuredData element without a creationTime attribute throws here, which
                // aborts conversion of the whole response.
                var creationTime = DateTime.Parse(traffic.Attributes!["creationTime"]!.Value).ToUniversalTime();

                // Collects the unmapped strt and fsnd pairs of this measuredData element so they
                // are reported in a single debug line.
                var errorList = new List<Tuple<long, long>>();

                foreach (XmlNode node in traffic.ChildNodes)
                {
                    var element = new TrafficElement(node);

                    // One node can map to several arcs, and each arc gets its own copy of the
                    // samples; for example, a node with sped and flow mapped to two arcs yields
                    // four samples.
                    foreach (var arc in arcMapper.GetInternalArc(element.Strt, element.Fsnd))
                    {
                        if(arc == null)
                        {
                            errorList.Add(new Tuple<long, long>(element.Strt, element.Fsnd));
                            continue;
                        }                           

                        // Values are rounded to two decimals away from zero, so 3.125 becomes 3.13
                        // and -3.125 becomes -3.13; a missing element accuracy is sent as 100.
                        data.AddRange(SampleTypes.Where(t => node.Attributes![t.Key] != null).Select(t => new HarmonizedSample
                        {
                            Type = t.Value.Type,
                            Unit = t.Value.Unit,
                            CreationTime = creationTime,
                            AssociatedAsset = arc.Uid,
                            Value =  MathF.Round(float.Parse(node.Attributes![t.Key].Value, Culture), 2, MidpointRounding.AwayFromZero),
                            Accuracy = element.Accuracy ?? 100,
                            SampleTime = element.Start.ToUniversalTime(),
                            Period = element.Period
                        }));
                    }
                }              

                // Logged once per measuredData element, after all of its child nodes have been
                // processed.
                if (errorList.Any())
                    Logger.Debug("Skipping ptv asset with following strt and fsnd because no associated daltavan assets have been found: " + string.Join(", ", errorList.Select(i => $"strt={i.Item1} fsnd={i.Item2}")));
            }

            // The list can be empty, which OnTimerElapsed treats as nothing to send.
            return data;
        }
    }
}
