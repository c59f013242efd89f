/*
 * Picks one full signal cycle out of a list of controller status samples and writes it into an XML
 * template for pushing. GetLastCycle returns the first window, bounded by two samples of the same
 * phase, in which no other phase repeats. GetXmlDocumentToPush takes cycle time as the first
 * timestamp minus the last, which is positive for that newest-first output. It fills fields in
 * place and appends one green timing element per phase change, looking up interstage durations by
 * from and to phase.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel;

// ReSharper disable once CheckNamespace
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
	internal static class ControllerCycleExtensions
	{
		public static List<ControllerCycle> GetLastCycle(this IEnumerable<ControllerCycle> source)
		{
			var resultCycle = new List<ControllerCycle>();
			// Max throws on an empty source, so callers must pass at least one sample.
			var maxStage = source.Select(x => x.Phase).Max();
			for (var phase = 1; phase <= maxStage; phase++)
			{
				// The first two listed samples of this phase mark the window; the filter below
				// matches only when the first is not older than the second, as in a list sorted
				// newest first.
				var possibleCycleBorders = source.Where(c => c.Phase == phase).Take(2).ToList();

				if (possibleCycleBorders.Count < 2)
				{
					continue;
				}

				var currentStageControllerCycles = source.Where(c => c.StatusTime <= possibleCycleBorders.ElementAt(0).StatusTime &&
																	 c.StatusTime >= possibleCycleBorders.ElementAt(1).StatusTime);

				// Both borders share a phase, so a window with no other repeat has one more sample
				// than distinct phases. Example: phases 1, 3, 2, 1 at times 100, 80, 60, 40 give 3
				// for count minus one and 3 distinct, so the window is accepted.
				var intervals = currentStageControllerCycles
								.Skip(1)
								.Select(c => c.Phase)
								.Count();

				var uniqueIntervals = currentStageControllerCycles.Select(c => c.Phase)
																  .Distinct()
																  .Count();

				if (intervals != uniqueIntervals)
				{
					continue;
				}


				// Only the first accepted phase is used; if none is accepted, the list comes back
				// empty.
				resultCycle.AddRange(currentStageControllerCycles);
				break;
			}

			return resultCycle;
		}

		public static bool GetXmlDocumentToPush(this List<ControllerCycle> source, int controllerId, XmlDocument xmlDocument,
		                                        IEnumerable<ControllerToPtvInterstageData> interstageDataList)
		{
			xmlDocument.GetElementsByTagName("controllerID")[0].InnerText = controllerId.ToString();
			// Newest minus oldest for a newest-first list, e.g. 100 minus 40 gives 60; a single
			// sample gives 0, which makes the offset below NaN.
			var cycleTime = (source.First().StatusTime - source.Last().StatusTime).TotalSeconds;
			xmlDocument.GetElementsByTagName("cycleTime")[0].InnerText = cycleTime.ToString(CultureInfo.InvariantCulture);

			var epoch = source.Max(c => c.StatusTime) - DateTime.UnixEpoch;
			// Seconds from the Unix epoch to the latest sample, modulo cycle time, e.g. 1000
			// modulo 60 gives 40.
			var offset = epoch.TotalSeconds % cycleTime;
			xmlDocument.GetElementsByTagName("offset")[0].InnerText = offset.ToString(CultureInfo.InvariantCulture);

			var signalOperatorActionXmlElement = (XmlElement) xmlDocument.GetElementsByTagName("signalOperatorAction", "*")[0];
			signalOperatorActionXmlElement.SetAttribute("id", $"Controller_{controllerId}_{epoch.TotalSeconds}");
			signalOperatorActionXmlElement.SetAttribute("version", "1");

			var situationVersionTime = (XmlElement) signalOperatorActionXmlElement.GetElementsByTagName("situationVersionTime", "*")[0];
			situationVersionTime.InnerText = Clock.Now.ToStringLocal();
			var orderByStatusTime = source.OrderBy(c => c.StatusTime).ToArray();

			// Consecutive pairs in ascending time are the phase changes; a change with no
			// interstage entry returns false, and the elements added so far stay in the document.
			for (var i = 1; i < orderByStatusTime.Count(); i++)
			{
				var currentStage = orderByStatusTime[i].Phase;
				var previousStage = orderByStatusTime[i - 1].Phase;
				var interstageData = interstageDataList.FirstOrDefault(id => id.InterstageFrom == previousStage && id.InterstageTo == currentStage);

				if (interstageData == null)
				{
					return false;
				}

				// Green start is the change time minus the interstage duration, measured from the
				// oldest sample, e.g. a change 30 s after start with a 5 s interstage gives 25.
				var greenStartTime = (orderByStatusTime[i].StatusTime.AddSeconds(-interstageData.InterstageDuration) - orderByStatusTime[0].StatusTime).TotalSeconds;

				var greenIntervalTimingXmlElement = xmlDocument.CreateElement("greenIntervalTiming");
				// Elements are appended, not replaced, so a second call on the same document adds
				// more of them.
				xmlDocument.GetElementsByTagName("signalOperatorAction")[0].AppendChild(greenIntervalTimingXmlElement);

				var signalizationObjectIdXmlElement = xmlDocument.CreateElement("signalizationObjectID");
				signalizationObjectIdXmlElement.InnerText = interstageData.SignalizationObjectID.ToString();
				greenIntervalTimingXmlElement.AppendChild(signalizationObjectIdXmlElement);

				var greenStartTimeXmlElement = xmlDocument.CreateElement("greenStartTime");
				greenStartTimeXmlElement.InnerText = greenStartTime.ToString(CultureInfo.InvariantCulture);
				greenIntervalTimingXmlElement.AppendChild(greenStartTimeXmlElement);
			}

			return true;
		}
	}
}
