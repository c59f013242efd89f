/*
 * Collects diagnostic rows about forecast arcs and writes them to the debug log in batches. Log
 * adds a tab-separated row for each XML forecast node whose arc ExternalId is in an id list read
 * from Data\ArcIdToLog.txt. For nodes with no arc, it records their strt and fsnd values instead.
 * Dump writes both buffers under headers and clears them. The sample overload writes one row per
 * sample collection whenever the id list is non-empty. The id list is static and shared by all
 * instances, while the buffers belong to each instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.DataModels.Topology;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
    internal class ArcLogger
    {
        private readonly StringBuilder dumpToLog = new StringBuilder();
        private readonly StringBuilder assetsNotFound = new StringBuilder();
        /// <summary>
        /// Loaded on first use and kept for the life of the process; a missing or unreadable file
        /// leaves it empty, and that empty list is cached too.
        /// </summary>
        private static List<long> arcIdToDump;

        private static List<long> ArcIdToDump => arcIdToDump ?? (arcIdToDump = LoadArcsToLog("Data\\ArcIdToLog.txt"));

        public void Reset()
        {
            dumpToLog.Clear();
            assetsNotFound.Clear();
        }

        public void Log(Arc arc, int stepIndex, System.Xml.XmlElement node)
        {
            // strt and fsnd are parsed before the null check, so missing or non-integer attributes
            // throw even for nodes without an arc.
            var strt = int.Parse(node.Attributes["strt"].Value);
            var fsnd = int.Parse(node.Attributes["fsnd"].Value);
            if (arc == null)
            {
                assetsNotFound.AppendLine($"strt={strt} fsnd={fsnd}");
                return;
            }

            // The arc ExternalId must parse as a long, or FormatException is thrown.
            if (!ArcIdToDump.Contains(long.Parse(arc.ExternalId)))
            {
                return;
            }

            // Column order matches the header written in Dump, including "fore" appearing twice.
            dumpToLog.AppendLine($"{stepIndex}\t"+
                                 $"{arc.ExternalId}\t" +
                                 $"{node.Attributes["sped"].Value}\t" +
                                 $"{node.Attributes["time"].Value}\t" +
                                 $"{node.Attributes["dens"].Value}\t" +
                                 $"{node.Attributes["oflw"].Value}\t"+
                                 $"{strt}\t" +
                                 $"{fsnd}\t" +
                                 $"{node.Attributes["fore"].Value}\t" +
                                 $"{node.Attributes["fore"].Value}\t"+
                                 $"{node.Attributes["flow"].Value}\t" +
                                 $"{node.Attributes["iflw"].Value}\t"+
                                 $"{node.Attributes["ouca"].Value}\t"+
                                 $"{node.Attributes["quel"].Value}\t"+
                                 $"{node.Attributes["baseSpeed"].Value}\t"+
                                 $"{node.Attributes["startTime"].Value}\t"+
                                 $"{node.Attributes["endTime"].Value}\t"+
                                 $"{arc.Length}");
        }

        public void Dump()
        {
            try
            {
                // Nothing buffered means nothing is logged; the finally block still runs Reset.
                if (dumpToLog.Length <= 0 && assetsNotFound.Length <= 0)
                    return;
                var s = new StringBuilder();
                s.AppendLine("Logged Assets");
                if (dumpToLog.Length > 0)
                {
                    s.AppendLine("ForecastIndex\tDaltavanArcId\tsped\ttime\tdens\toflw\tstrt\tfsnd\tfore\tfore\tflow\tiflw\touca\tquel\tbaseSpeed\tstartTime\tendTime\tarc lenght from StatusMap");
                    s.Append(dumpToLog);
                }
                if (assetsNotFound.Length > 0)
                {
                    s.AppendLine("Skipping ptv asset with following strt and fsnd because no associated daltavan assets have been found:");
                    s.Append(assetsNotFound);
                }
                Logger.Debug(s.ToString());
            }
            catch (Exception ex)
            {
                Logger.Warn($"Exception while dumping output data: {ex}");
            }
            finally
            {
                // Buffers are cleared even when building or logging the text throws.
                Reset();
            }
        }

        public void Dump(IEnumerable<IEnumerable<Sample>> samples)
        {
            // The id list acts only as an on/off switch here; sample rows are not filtered by arc
            // id.
            if (!ArcIdToDump.Any())
                return;
            try
            {
                var s = new StringBuilder();
                s.AppendLine("Logged Measurement").AppendLine("ForecastIndex\tTravelTime\tDensity\tflow\tSpeed\tSampleTime");
                foreach (var sampleCollection in samples)
                {
                    // The first column is the Latency parameter of the first sample, looked up by
                    // the enum's integer value as a string; if absent, the cell is empty.
                    s.Append(sampleCollection.First().Parameters.FirstOrDefault(p => p.Key == ((int)SampleProperty.Latency).ToString())?
                        .Value).Append("\t");
                    // Values are appended in the header's order: travel time, density, flow, speed.
                    s.Append(sampleCollection.First(s => s.Type.Type == SampleType.ArcTravelTime).Value).Append("\t");
                    // First throws when a collection is empty or lacks one of these sample types;
                    // the catch below then ends the whole dump.
                    s.Append(sampleCollection.First(s => s.Type.Type == SampleType.ArcDensity).Value).Append("\t");
                    s.Append(sampleCollection.First(s => s.Type.Type == SampleType.ArcFlow).Value).Append("\t");
                    s.Append(sampleCollection.First(s => s.Type.Type == SampleType.ArcSpeed).Value).Append("\t");
                    s.Append(sampleCollection.First().SampleTime).AppendLine();
                }
                Logger.Debug(s.ToString());
            }
            catch (Exception ex)
            {
                Logger.Warn($"Exception while dumping output data: {ex}");
            }
            finally
            {
                // Reset also clears rows buffered by Log, so calling this overload discards them.
                Reset();
            }
        }

        private static List<long> LoadArcsToLog(string fileName)
        {
            if (!File.Exists(fileName))
                return new List<long>();

            try
            {
                Logger.Debug("Reading DALTAVAN ArcId to be logged");
                // Blank lines and lines starting with '#' after trimming are skipped, e.g. "
                // 12345 " becomes 12345; one unparsable line makes the whole list empty through
                // the catch.
                return File.ReadAllLines(fileName)
                    .Where(x => !string.IsNullOrWhiteSpace(x) && !x.Trim().StartsWith("#"))
                    .Select(x => long.Parse(x.Trim()))
                    .ToList();
            }
            catch (Exception ex)
            {
                Logger.Warn("Unable to parse the file daltavanArcIdToLog", ex);
                return new List<long>();
            }
        }
    }
}
