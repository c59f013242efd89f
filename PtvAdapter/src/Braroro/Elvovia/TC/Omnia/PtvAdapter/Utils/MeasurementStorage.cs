/*
 * Bulk-copies measurements into per-day tables of the Mistic database and writes each simulation
 * only once. A lock makes calls run one at a time. Within a call, the measurements are split into
 * batches of the configured row limit and copied by up to three threads, and each batch is further
 * split by local calendar day, with one table per day. The ids of written simulations are
 * remembered in order, capped at 10000, so a repeated call for one of them returns true without
 * writing.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.Mapping;
using Braroro.Elvovia.TC.Libs.DataAccess;
using Braroro.Elvovia.TC.Libs.DataAccess.SqlServerClient;
using Braroro.Elvovia.TC.Libs.DataLayer.Measuring;
using Braroro.Elvovia.TC.Libs.DataLayer.Mistic.Measuring;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.StatusMap;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
	public class MeasurementStorage : IMeasurementStorage
	{
		private readonly IMeasurementAgent measurementAgent;
		private readonly IMapperResolver mapper;
		private readonly ISqlServerLink dbLink;
		private readonly IDatabaseConfig databaseConfig;
		private readonly IStatusMap statusMap;

		/// <summary>
		/// Guards writedSimIds and makes whole inserts run one at a time.
		/// </summary>
		private object insertLock = new object();
		private readonly List<int> writedSimIds = new List<int>();

		public MeasurementStorage(IMeasurementAgent measurementAgent, IMapperResolver mapper, ISqlServerLink dbLink, IDatabaseConfig databaseConfig, IStatusMap statusMap)
		{
			this.measurementAgent = measurementAgent;
			this.mapper = mapper;
			this.dbLink = dbLink;
			this.dbLink.Database = "Mistic";
			this.databaseConfig = databaseConfig;
			this.statusMap = statusMap;
		}

		public bool InsertMany(IReadOnlyCollection<Measurement> values)
		{
			lock (insertLock)
			{
				// The simulation id is read from the first measurement only; an empty collection
				// makes First throw.
				var simulationId = values.First().GetSimulationId();
				if (!simulationId.HasValue)
				{
					// Measurements without a simulation id are reported as written without
					// touching the database.
					return true;
				}

				if (writedSimIds.Contains(simulationId.Value))
				{
					return true;
				}

				var failed = false;
				Parallel.ForEach(values.Batch(databaseConfig.MassiveCommand.MaxRows), new ParallelOptions
				{
					MaxDegreeOfParallelism = 3
				},
				                 measBatch =>
				                 {
					                 // One day's rows can fall into more than one batch, so the
					                 // same day table may receive several bulk copies.
					                 foreach (var measBatchGroup in measBatch.GroupBy(m => m.MeasurementTime.ToLocalTime()
					                                                                         .Date))
					                 {
						                 try
						                 {
							                 var dT = typeof(MeasurementSimulatedPredictedBulkDto).ToDataTable();
							                 // The table name embeds the measurement's local date
							                 // formatted as yyyyMMdd.
							                 dT.TableName = $"DAY_{measBatchGroup.Key:yyyyMMdd}_D_SIM_ARC_15";

							                 foreach (var measurement in measBatchGroup)
							                 {
								                 var asset = statusMap.Asset.Get(measurement.AssociatedAsset);
								                 var dto = mapper.Map<MeasurementSimulatedPredictedBulkDto>(measurement);
								                 dto.Id_Arc = asset.Id;
								                 dT.Rows.Add(mapper.Map(dto, dT.NewRow(), dto.GetType(), typeof(DataRow)) as DataRow);
							                 }

							                 dbLink.BulkCopy(dT);
						                 }
						                 catch (System.Exception e)
						                 {
							                 // A failed day batch makes the insert report failure,
							                 // and the simulation is not marked as written.
							                 Logger.Error("Failed to insert batch", e);
							                 failed = true;
						                 }
					                 }
				                 });

				if (failed)
				{
					return false;
				}

				writedSimIds.Add(simulationId.Value);

				// Removing index 0 drops the oldest id, keeping at most 10000; a simulation whose
				// id is dropped this way would be written again.
				if (writedSimIds.Count > 10000)
				{
					writedSimIds.RemoveAt(0);
				}
			}

			return true;
		}
	}
}
