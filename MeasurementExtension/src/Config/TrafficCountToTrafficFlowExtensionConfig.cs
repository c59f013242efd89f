/*
 * Binds the TrafficCountToTrafficFlowExtension config section to an on switch, an output topic and
 * a matrix flag.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Attributes;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config
{
	[ConfigSection(sectionName: "TrafficCountToTrafficFlowExtension")]
	public class TrafficCountToTrafficFlowExtensionConfig : ITrafficCountToTrafficFlowExtensionConfig
	{
		/// <summary>
		/// This is on when the section omits it.
		/// </summary>
		public bool Enabled { get; set; } = true;
		public string OutputTopic { get; set; }
		public bool UseMeasurementMatrix { get; set; }
	}
}
