// Replaces the platform's compact measurement batches (not in the repo).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Braroro.Elvovia.TC.Libs.Messaging;
using Newtonsoft.Json;
using Serializer = Braroro.Elvovia.Libs.Serialization.JsonSerializer;

namespace Braroro.Elvovia.TC.Libs.DataModels
{
    /// <summary>
    /// Measurements of one type as rows: row i is <see cref="AssociatedAssets"/>[i] measured at
    /// <see cref="MeasurementTimes"/>[i] with <see cref="Samples"/>[i].
    /// </summary>
    public class MeasurementMatrix
    {
        public MeasurementType Type { get; set; }

        public List<string> AssociatedAssets { get; set; } = new List<string>();

        public List<DateTime> MeasurementTimes { get; set; } = new List<DateTime>();

        public List<List<Sample>> Samples { get; set; } = new List<List<Sample>>();

        /// <summary>
        /// One matrix per measurement type and at most <paramref name="maxSize"/> rows each.
        /// </summary>
        public static List<MeasurementMatrix> FromMeasurements(IEnumerable<Measurement> measurements, int maxSize)
        {
            return measurements
                .GroupBy(m => m.Type)
                .SelectMany(g => g.Chunk(maxSize).Select(rows => new MeasurementMatrix
                {
                    Type = g.Key,
                    AssociatedAssets = rows.Select(m => m.AssociatedAsset).ToList(),
                    MeasurementTimes = rows.Select(m => m.MeasurementTime).ToList(),
                    Samples = rows.Select(m => m.Samples).ToList(),
                }))
                .ToList();
        }

        public IEnumerable<Measurement> ToMeasurements()
        {
            return AssociatedAssets.Select((asset, i) => new Measurement
            {
                AssociatedAsset = asset,
                MeasurementTime = MeasurementTimes[i],
                Type = Type,
                Samples = Samples[i],
            });
        }
    }

    /// <summary>
    /// Matrices sent as one message.
    /// </summary>
    public class MeasurementMatrixCollection : List<MeasurementMatrix>, IMessage
    {
        /// <summary>The most bytes one broker message may take.</summary>
        public const int KafkaMessageSizeLimit = 1000000;

        /// <summary>
        /// Groups the matrices so that each group's JSON stays under <paramref name="maxBytes"/>; a matrix that
        /// alone is larger goes in a group of its own.
        /// </summary>
        public static IEnumerable<MeasurementMatrixCollection> FromMatricesConsideringKafkaSizeLimit(
            IEnumerable<MeasurementMatrix> matrices, int maxBytes = KafkaMessageSizeLimit)
        {
            var group = new MeasurementMatrixCollection();
            var size = 2;
            foreach (var matrix in matrices)
            {
                var matrixSize = Encoding.UTF8.GetByteCount(JsonConvert.SerializeObject(matrix, Serializer.Settings)) + 1;
                if (group.Count > 0 && size + matrixSize > maxBytes)
                {
                    yield return group;
                    group = new MeasurementMatrixCollection();
                    size = 2;
                }

                group.Add(matrix);
                size += matrixSize;
            }

            if (group.Count > 0)
            {
                yield return group;
            }
        }
    }
}
