/*
 * Converts forecast XML into lists of ShortTermForecastSample. Both GetDataAndConvert overloads
 * select forecastData nodes and build a TrafficElement from each child element. They map that
 * element to internal arcs through arcMapper and pass everything to ReadSamples. ReadSamples emits
 * one sample per recognised attribute and arc, plus a derived flow-rate sample and a travel-time
 * sample. The first overload resolves a simulation id per node and derives the step index from the
 * element start time. The second overload takes the step index and simulation id from its caller,
 * and both share the read-only SampleTypes table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils;
using Braroro.Elvovia.TC.Omnia.PtvArcMapping;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    /// <summary>
    /// Class for converting raw sample(s) received from PTV-VA to internal DB raw samples
    /// </summary>
    internal class ShortTermForecastSampleConverter : IShortTermForecastSampleConverter
    {
        /// <summary>
        /// Maps an element's Strt/Fsnd pair to a list of internal arcs; ReadSamples skips null
        /// entries in that list, so an element can produce samples for several arcs or for none.
        /// </summary>
        private readonly IArcMapper arcMapper;


        /// <summary>
        /// Keys are XML attribute names on a traffic element; each attribute present yields one
        /// sample with the mapped type and unit. ReadSamples also looks up the single VehicleCount
        /// entry by type to find the numerator for the flow rate, and reads "ouca" and "sped" by
        /// name for the derived samples.
        /// </summary>
        protected readonly Dictionary<string, SampleTypeInfo> SampleTypes = new Dictionary<string, SampleTypeInfo>()
        {
            { "sped", new SampleTypeInfo(SampleType.SpeedKmH, SampleUnitType.SpeedKmH) },
            { "oflw", new SampleTypeInfo(SampleType.VehicleCount, SampleUnitType.VehicleCount) },
            { "dens", new SampleTypeInfo(SampleType.VehicleCountPerHundredMeter, SampleUnitType.VehicleCountPerHundredMeter) },
            { "iflw", new SampleTypeInfo(SampleType.QueueInflux, SampleUnitType.VehicleCount) },
            { "flow", new SampleTypeInfo(SampleType.LaneFlow, SampleUnitType.VehicleCount) },
            { "ouca", new SampleTypeInfo(SampleType.LaneCapacity, SampleUnitType.VehicleCount) },
            { "quel", new SampleTypeInfo(SampleType.Propagation, SampleUnitType.None) },
            { "quen", new SampleTypeInfo(SampleType.PreviousQueue, SampleUnitType.None) },
            { "esta", new SampleTypeInfo(SampleType.Evaluation, SampleUnitType.None) },
            { "nveh", new SampleTypeInfo(SampleType.VehicleNumber, SampleUnitType.VehicleCount) },
            { "stor", new SampleTypeInfo(SampleType.StorageSpace, SampleUnitType.Meter) },
            { "ista", new SampleTypeInfo(SampleType.HeadOfQueueState, SampleUnitType.None) },
            { "baseSpeed", new SampleTypeInfo(SampleType.QueueCalibration, SampleUnitType.None) },
            { "time", new SampleTypeInfo(SampleType.Time, SampleUnitType.Seconds) },
        };

        /// <summary>
        /// Invariant culture makes "12.5" parse as twelve and a half on any machine locale; every
        /// float parse in ReadSamples uses it.
        /// </summary>
        protected readonly CultureInfo Culture = CultureInfo.InvariantCulture;

        public ShortTermForecastSampleConverter(IArcMapper arcMapper)
        {
            this.arcMapper = arcMapper;
        }


        /// <summary>
        /// Converts given xml to database samples using format specified in protocol coding parameters
        /// </summary>
        /// <param name="xml">XML containting one simulation everything within forecastData</param>
        /// <param name="currentPeriodStart">Current converting period start</param>
        /// <param name="simulationNowcast">Simulation nowcast</param>
        /// <param name="requestPeriodSeconds">Request period</param>
        /// <param name="simulationContext">base sim+scenarios context</param>
        /// <param name="convertBaseSimData">Indiciates whether data of the base simulation should be converted. Usually only used in startup context.</param>
        /// <returns>Data samples for all traffic elements, or partial data for some elements</returns>
        public IReadOnlyList<ShortTermForecastSample> GetDataAndConvert(XmlDocument xml, DateTime currentPeriodStart,
            DateTime simulationNowcast, int requestPeriodSeconds, SimulationContext simulationContext, bool convertBaseSimData)
        {
            var sw = new Stopwatch();
            sw.Start();
            var samples = new List<ShortTermForecastSample>();
            var forecastDataNodes = xml.GetElementsByTagName("forecastData", "*").Cast<XmlNode>();
            // Exactly one forecastData node is expected per scenario plus one for the base
            // simulation. For example, 3 scenario ids require 4 nodes; any other count logs an
            // error and converts nothing.
            if (forecastDataNodes.Count() != simulationContext.AllScenarioIds.Count + 1)
            {
                Logger.Error($"Found forecastData for {forecastDataNodes.Count()} simulations only, but should be present for {simulationContext.AllScenarioIds.Count} scenarios and the base sim");
                return samples; //samples empty
            }

            foreach (var measuredData in forecastDataNodes)
            {
                var partialSamples = new List<ShortTermForecastSample>();
                // A missing "base" attribute, or one that is not "true" or "false", counts as a
                // scenario node.
                var base_ = bool.TryParse(measuredData.Attributes["base"]?.Value, out var b) ? b : false;
                if (base_ && !convertBaseSimData)
                {
                    continue;
                }

                // The base node takes the context's base id. A scenario node takes its
                // simulationId attribute. Only when that lookup yields null does it fall back to
                // the first scenario whose description equals the node's description or appears in
                // it as "Simulation with created scenarioId N".
                int? simId = base_
                    ? simulationContext.BaseSimulationId
                    //<= 4.6 we need to look up from scenario ids in simulationDescription
                    : measuredData.Attributes["simulationId"]?.Value.ParseIntOrDefault() ??
                      simulationContext.ScenarioSimulationsByScenarioId.Values.FirstOrDefault(s =>
                          measuredData.Attributes["description"].Value.Equals(s.SimulationDescription) ||
                          measuredData.Attributes["description"].Value.Contains(
                              $"Simulation with created scenarioId {s.ScenarioId}"))?.SimulationId;

                // Only this node is dropped; the remaining forecastData nodes are still converted.
                if (simId == null)
                {
                    Logger.Error($"Cannot read simulationId, discarding data");
                    continue;
                }

                foreach (XmlElement node in measuredData.ChildNodes)
                {
                    var element = new TrafficElement(node);
                    var arcs = arcMapper.GetInternalArc(element.Strt, element.Fsnd);
                    // The division is truncated toward zero. With a period of 300 s, a start 650 s
                    // after the nowcast gives 2.17, which becomes step 2. A start 100 s before it
                    // gives -0.33, which becomes step 0. Only steps 0 to 2 are kept.
                    int stepIndex = (int)((element.Start - simulationNowcast).TotalSeconds / requestPeriodSeconds);
                    if (stepIndex < 0 || stepIndex > 2)
                        continue;
                    // The sample time is anchored to currentPeriodStart, not to the element's own
                    // start. For example, step 2 with a 300 s period gives currentPeriodStart +
                    // 600 s.
                    var sampleTime = currentPeriodStart.AddSeconds((requestPeriodSeconds * stepIndex));
                    // A parsable creationTime attribute is converted to UTC; otherwise the sample
                    // time doubles as the creation time.
                    var creationTime = DateTime.TryParse(measuredData.Attributes["creationTime"]?.Value, out var cT)
                        ? cT.ToUniversalTime()
                        : sampleTime;

                    partialSamples.AddRange(ReadSamples(node, element, arcs, stepIndex, creationTime, sampleTime, simId));
                }

                // Samples are collected per forecastData node and then appended, so the result
                // keeps node order and, within a node, child order.
                samples.AddRange(partialSamples);
            }

            // The debug line, timed by the stopwatch, is written only when at least one sample was
            // produced.
            if (samples.Any())
            {
                Logger.Debug($"Converted {samples.Count} samples for simulationGroup {simulationContext.SimulationGroupId}, elapsed {sw.Elapsed.TotalMilliseconds} ms");
            }

            return samples;
        }

        /// <summary>
        /// Unlike the first overload, this one checks no node count and filters no step index.
        /// Every element of the selected nodes gets the caller's stepIndex and currentPeriodStart
        /// as its sample time.
        /// </summary>
        public IReadOnlyList<ShortTermForecastSample> GetDataAndConvert(XmlDocument xml, int stepIndex,
            DateTime currentPeriodStart, int? simulationIdFilter)
        {
            var sw = new Stopwatch();
            sw.Start();
            var samples = new List<ShortTermForecastSample>();
            // With a filter only the run of that simulation id is selected, with no filter only
            // the base run. A node whose attribute is absent or not a valid value is skipped.
            var xmlNodes = xml.GetElementsByTagName("forecastData", "*").Cast<XmlNode>()
                    .Where(n => simulationIdFilter.HasValue ? n.Attributes["simulationId"]?.Value.ParseIntOrDefault() == simulationIdFilter.Value : bool.TryParse(n.Attributes["base"]?.Value, out var b) && b); //case simulationIdFilter == null => base!
            foreach (var measuredData in xmlNodes)
            {
                foreach (XmlElement node in measuredData.ChildNodes)
                {
                    var element = new TrafficElement(node);
                    var arcs = arcMapper.GetInternalArc(element.Strt, element.Fsnd);
                    // Every element in this overload shares the same sample time, whatever its own
                    // start time is.
                    var sampleTime = currentPeriodStart;
                    var creationTime = DateTime.TryParse(measuredData.Attributes["creationTime"]?.Value, out var cT)
                        ? cT.ToUniversalTime()
                        : sampleTime;

                    // The filter value is used as the simulation id of every sample, or null when
                    // no filter is given.
                    samples.AddRange(ReadSamples(node, element, arcs, stepIndex, creationTime, sampleTime, simulationIdFilter));
                }
            }

            if (samples.Any())
            {
                Logger.Debug($"Converted {samples.Count} samples, elapsed {sw.Elapsed.TotalMilliseconds} ms");
            }
            return samples;
        }


        /// <summary>
        /// For each non-null arc, ReadSamples adds one sample per present SampleTypes attribute,
        /// then a FlowRate sample if allowed, then always a TravelTime sample. For example, a node
        /// carrying sped, oflw and ouca with capacity above zero yields 3 + 1 + 1 = 5 samples per
        /// arc.
        /// </summary>
        private List<ShortTermForecastSample> ReadSamples(XmlElement node, TrafficElement element, IReadOnlyList<Asset> arcs,
             int stepIndex, DateTime creationTime, DateTime sampleTime, int? simulationId)
        {
            var samples = new List<ShortTermForecastSample>();
            foreach (var arc in arcs)
            {
                if (arc != null)
                {
                    // The element's Accuracy defaults to 100 when absent. DaltavanArcId is parsed
                    // from the arc's ExternalId only for these attribute samples; the derived
                    // FlowRate and TravelTime samples do not set it.
                    samples.AddRange(SampleTypes.Where(t => node.Attributes[t.Key] != null).Select(t => new ShortTermForecastSample()
                    {
                        StepIndex = stepIndex,
                        Type = t.Value.Type,
                        Unit = t.Value.Unit,
                        CreationTime = creationTime,
                        AssociatedAsset = arc.Uid,
                        Value = float.Parse(node.Attributes[t.Key].Value, Culture),
                        Accuracy = element.Accuracy.GetValueOrDefault(100),
                        SampleTime = sampleTime,
                        Period = element.Period,
                        Forecast = element.Forecast,
                        DaltavanArcId = long.Parse(arc.ExternalId),
                        SimulationId = simulationId
                    }));

                    //PTVADPT-663 calculate flow rate locally so that we don't need to request it from qmic
                    var inrt = node.Attributes[SampleTypes.First(s => s.Value.Type == SampleType.VehicleCount).Key]?.Value;
                    // The flow rate is the raw ratio of the "oflw" value to "ouca". For example,
                    // 450 over 900 stores 0.5.
                    var ouca = node.Attributes["ouca"]?.Value;
                    // A zero or negative capacity would give NaN or a meaningless ratio, so no
                    // flow rate sample is written.
                    if (inrt != null && ouca != null && float.Parse(ouca, Culture) > 0) //just to avoid meaning less NaN-values
                    {
                        samples.Add(new ShortTermForecastSample
                        {
                            StepIndex = stepIndex,
                            Type = SampleType.FlowRate,
                            Unit = SampleUnitType.Percent,
                            CreationTime = creationTime,
                            AssociatedAsset = arc.Uid,
                            Value = float.Parse(inrt, Culture) / float.Parse(ouca, Culture),
                            Accuracy = element.Accuracy.GetValueOrDefault(100),
                            SampleTime = sampleTime,
                            Period = element.Period,
                            Forecast = element.Forecast,
                            SimulationId = simulationId
                        });
                    }

                    //PTVADPT-663 calculate traveltime locally so that we don't need to request it from qmic

                    var spedKmH = node.Attributes["sped"]?.Value;
                    // Travel time is the arc's "Length" parameter divided by the speed, after the
                    // km/h speed is divided by 3.6. For example, length 500 and sped 36 give 500 /
                    // 10 = 50 s. A missing, empty or non-positive speed yields the value -5
                    // instead.
                    var travelTime = string.IsNullOrEmpty(spedKmH) || float.Parse(spedKmH, Culture) <= 0 ? -5 :
                        Convert.ToSingle(arc.GetParameter("Length").ToString(), Culture) / (float.Parse(spedKmH, Culture) / 3.6f);

                    // This sample is written for every non-null arc, including those whose travel
                    // time is the -5 value.
                    samples.Add(new ShortTermForecastSample
                    {
                        StepIndex = stepIndex,
                        Type = SampleType.TravelTime,
                        Unit = SampleUnitType.Seconds,
                        CreationTime = creationTime,
                        AssociatedAsset = arc.Uid,
                        Value = travelTime,
                        Accuracy = element.Accuracy.GetValueOrDefault(100),
                        SampleTime = sampleTime,
                        Period = element.Period,
                        Forecast = element.Forecast,
                        SimulationId = simulationId
                    });
                }
            }
            // An empty list is returned when every arc was null or the arc list was empty.
            return samples;
        }
    }
}
