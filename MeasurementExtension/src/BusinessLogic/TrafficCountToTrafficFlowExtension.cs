/*
 * Filters incoming measurements down to total-intensity entries that have samples and publishes
 * them to the configured output topic through the message broker. If the matrix option is on and a
 * topic is set, the measurements become matrices, the matrices are grouped into batches, and each
 * batch is sent on its own. Otherwise all of them go out together as one new collection. Empty
 * input, no qualifying measurements or a blank topic end the call with a warning, and nothing is
 * sent. A false result from the broker is logged as an error.
 */
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config;
using System;
using System.Linq;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic
{
    public class TrafficCountToTrafficFlowExtension : ITrafficCountToTrafficFlowExtension
    {
        private readonly ITrafficCountToTrafficFlowExtensionConfig _config;
        private readonly IMessageBroker _broker;
        private readonly IJsonSerializer _jsonSerializer;

        /// <summary>
        /// Each dependency is required; a null argument throws ArgumentNullException at
        /// construction.
        /// </summary>
        public TrafficCountToTrafficFlowExtension(ITrafficCountToTrafficFlowExtensionConfig config, IMessageBroker broker, IJsonSerializer jsonSerializer)
        {
            _config = config ?? throw new ArgumentNullException(nameof(config));
            _broker = broker ?? throw new ArgumentNullException(nameof(broker));
            _jsonSerializer = jsonSerializer ?? throw new ArgumentNullException(nameof(jsonSerializer));
        }


        public void SendTrafficCountWithFlow(MeasurementCollection measurementCollection)
        {
            // A null collection, null Items or an empty list all return early here, so the code
            // below can rely on Items having entries.
            if (measurementCollection?.Items == null || !measurementCollection.Items.Any())
            {
                Logger.Warn("MeasurementCollection is null or empty.");
                return;
            }

            // Keeps only TotalIntensity measurements whose Samples list is non-null and non-empty.
            // For example, three items, one of another type and one with no samples, leave a list
            // of one.
            var totalTrafficMeasurements = measurementCollection.Items
                .Where(m => m.Type == MeasurementType.TotalIntensity && m.Samples != null && m.Samples.Any())
                .ToList();

            // Runs before the emptiness check. With no matches, FirstOrDefault yields null and the
            // asset part of the message is blank. Only the first measurement's asset is named.
            Logger.Info(
                $"Total traffic measurements to send: {totalTrafficMeasurements.Count} from asset {totalTrafficMeasurements.FirstOrDefault()?.AssociatedAsset}");

            if (!totalTrafficMeasurements.Any())
            {
                Logger.Warn("No valid traffic measurements to send.");
                return;
            }

            // This grouping feeds only the per-asset log lines; sending below uses the whole
            // filtered list.
            var groupedByAsset = totalTrafficMeasurements.GroupBy(m => m.AssociatedAsset);
            foreach (var group in groupedByAsset)
                Logger.Info($"Asset {group.Key}: {group.Count()} measurement(s) queued for send.");

            // The matrix path needs both the flag and a non-blank topic. With the flag on and a
            // blank topic, control falls to the else branch, which then warns that nothing was
            // sent.
            if (_config.UseMeasurementMatrix && !string.IsNullOrWhiteSpace(_config.OutputTopic))
            {
                var matrices = MeasurementMatrix.FromMeasurements(totalTrafficMeasurements, 3000);
                Logger.Info($"Created {matrices.Count} measurement matrix(es) from {totalTrafficMeasurements.Count} measurements.");
                var groups = MeasurementMatrixCollection.FromMatricesConsideringKafkaSizeLimit(matrices);

                foreach (var group in groups)
                {
                    // The logged count is the total of associated assets across the matrices in
                    // this batch. The asset list removes duplicates across those matrices.
                    var measurementCount = group.Sum(m => m.AssociatedAssets.Count);
                    var assetList = group.SelectMany(m => m.AssociatedAssets).Distinct();

                    // Batches are sent one after another; a false result only logs an error, and
                    // the remaining batches are still sent.
                    if (_broker.Send(_config.OutputTopic, group))
                    {
                        Logger.Info(
                            $"Sent matrix batch for assets {string.Join(", ", assetList)} with {measurementCount} measurements.");
                    }
                    else
                    {
                        Logger.Error(
                            $"Failed to send matrix batch for assets {string.Join(", ", assetList)} with {measurementCount} measurements.");
                    }
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(_config.OutputTopic))
                {
                    // Wraps only the filtered list in a new collection, so other measurement types
                    // from the input are not published.
                    var totalCollection = new MeasurementCollection(totalTrafficMeasurements);
                    var assetList = totalTrafficMeasurements.Select(m => m.AssociatedAsset).Distinct();

                    if (_broker.Send(_config.OutputTopic, totalCollection))
                        Logger.Info(
                            $"✔️ Sent {totalTrafficMeasurements.Count} measurement(s) for assets {string.Join(", ", assetList)} to topic {_config.OutputTopic}.");
                    else
                        Logger.Error(
                            $"⚠️ Failed to send {totalTrafficMeasurements.Count} measurement(s) for assets {string.Join(", ", assetList)} to topic {_config.OutputTopic}.");
                }
                else
                {
                    Logger.Warn("No valid output topic configured. Measurements not sent.");
                }
            }
        }

    }
}
