/*
 * Turns a KPI result into a tuple that carries an optional measurement name. The name is found by
 * asking the agent for the KPI's type, then looking that type up in a name table read from a JSON
 * file named in config. The table loads on first use and is kept even when empty, so later calls
 * don't read the file again. A null name means the default measurement name applies.
 */
using System;
using System.Collections.Generic;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.DataLayer.Kpi;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation.Models;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
	internal class KpiToMeasurementMapper : IKpiToMeasurementMapper
	{
		private readonly IKpiAgent kpiAgent;
		private readonly IJsonSerializer serializer;
		private readonly IAdapterConfig config;

		private Dictionary<string, string> values;

		/// <summary>
		/// An empty table is still non-null, so a missing or unreadable file is not retried.
		/// </summary>
		private Dictionary<string, string> Values => values ?? (values = GetKpiNameMapping());


		public KpiToMeasurementMapper(IJsonSerializer serializer, IKpiAgent kpiAgent, IAdapterConfig config)
		{
			this.serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
			this.kpiAgent = kpiAgent ?? throw new ArgumentNullException(nameof(kpiAgent));
			this.config = config ?? throw new ArgumentNullException(nameof(config));
		}

		public (string KpiId, double Value, string MeasurementName, int SimulationId) Map(KpiResult kpi)
		{
			if (kpi == null)
			{
				throw new ArgumentNullException(nameof(kpi));
			}


			var kpiId = kpi.KpiId.ToString();
			var value = kpi.Value;
			// With no table loaded, the agent lookup is skipped entirely.
			if (Values.Count == 0)
			{
				Logger.Debug($"Kpi result Id:'{kpiId}' used default measurement name");
				return (kpiId, value, null, kpi.SimulationId);
			}

			var typeName = kpiAgent.SelectTypeByExternalId(kpiId);
			if (string.IsNullOrEmpty(typeName))
			{
				Logger.Debug($"Kpi Type not for external id '{kpiId}' not found");
				return (kpiId, value, null, kpi.SimulationId);
			}

			// A type absent from the table leaves measurementName null, the same result as the
			// earlier fallbacks.
			if (Values.TryGetValue(typeName, out var measurementName))
			{
				Logger.Debug($"Kpi result Id:'{kpiId}' Type:'{typeName}' mapped to Measurement:'{measurementName}'");
			}
			else
			{
				Logger.Debug($"Kpi result Id:'{kpiId}' Type:'{typeName}' used default measurement name");
			}

			return (kpiId, value, measurementName, kpi.SimulationId);
		}

		private Dictionary<string, string> GetKpiNameMapping()
		{
			if (!serializer.FileExists(config.KpiTypeToMeasurementFile))
			{
				Logger.Info($"File {config.KpiTypeToMeasurementFile} not found. Default measurement name will be used for all Kpi results.");
				return new Dictionary<string, string>();
			}

			try
			{
				var result = serializer.DeserializeFile<Dictionary<string, string>>(config.KpiTypeToMeasurementFile);

				if (result.Count == 0)
				{
					Logger.Info($"File {config.KpiTypeToMeasurementFile} is empty. Default measurement name will be used for all Kpi results.");
					return result;
				}


				Logger.Info($"Loaded {result.Count} KpiType to MeasurementType mapping records");

				return result;
			}
			catch
			{
				Logger.Warn($"Cannot read and parse file {config.KpiTypeToMeasurementFile}");
				return new Dictionary<string, string>();
			}
		}
	}
}
