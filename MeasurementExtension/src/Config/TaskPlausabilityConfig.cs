using Braroro.Elvovia.TC.Libs.Abstractions.Attributes;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config
{
	/// <summary>
	/// The section name keeps the "Plausability" spelling, so it has to match the config key
	/// exactly.
	/// </summary>
	[ConfigSection("TaskPlausability")]
	public class TaskPlausabilityConfig : ITaskPlausabilityConfig
	{
		public bool Enabled { get; set; }
		/// <summary>
		/// Defaults apply when the section omits a value: 3600 seconds is one hour and 300 seconds
		/// is five minutes.
		/// </summary>
		public int MaxMeasurementPeriodSeconds { get; set; } = 3600;
		public int ExpectedAggregationIntervalSeconds { get; set; } = 300;
		public TimerOptions Timer { get; set; }

		/// <summary>
		/// This stays null unless the section supplies it.
		/// </summary>
		public ThresholdsDefault ThresholdsDefault { get; set; }
	}
	public class ThresholdsDefault
	{
		public int  PLS_FlowCapacity { get; set; }
		public int  PLS_OccupancyThreshold { get; set; }
		public int  PLS_SpeedThreshold { get; set; }
		public int  PLS_ConsecutiveZerosNumber { get; set; }
	}
}
