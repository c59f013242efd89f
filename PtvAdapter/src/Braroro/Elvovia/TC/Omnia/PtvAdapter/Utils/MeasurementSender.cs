/*
 * Converts entities into samples, groups them into periodic measurements per asset and time, and
 * delivers the batches either to storage or to an ordered list of queues. Initialize must run
 * before Send, because mapping calls the sample type function it sets. The recovery timer exists
 * only when both a recovery queue and a timer setting are given, and its presence is what switches
 * on the saving of failed entities. Each tick drains the repository and resends the entities to
 * the recovery queue through the same Send path, so entities that fail there are saved again for
 * the next tick.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Braroro.Elvovia.TC.Libs.Abstractions.DataPersistence;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
	/// <summary>
	/// Sends samples grouped by asset as measurements to queues, or writes them to storage.
	/// Entities whose first-queue send or storage write fails are kept in a repository and resent
	/// on a timer.
	/// </summary>
	internal class MeasurementSender<TEntity> : IMeasurementSender<TEntity>, IDisposable where TEntity : class, IMeasurementSample
	{
		private readonly IMessageBroker messageBroker;
		private readonly IRepository<TEntity> recoveryRepository;
		private readonly IMeasurementStorage measurementStorage;
		private readonly ITimerFactory timerFactory;
		private readonly IMeasurementSenderConfig config;


		/// <summary>
		/// Non-null only when recovery is on; Send checks it before saving failed entities.
		/// </summary>
		private ITimer timerSend;
		private Func<IMeasurementSample, DataSourceType> getSampleType;
		private Action<TEntity, Sample> afterMap;
		private string recoveryQueue;

		public MeasurementSender(IMessageBroker messageBroker, IRepository<TEntity> recoveryRepository, IMeasurementStorage measurementStorage, ITimerFactory timerFactory,
		                         IMeasurementSenderConfig config)
		{
			this.messageBroker = messageBroker ?? throw new ArgumentNullException(nameof(messageBroker));
			this.recoveryRepository = recoveryRepository ?? throw new ArgumentNullException(nameof(recoveryRepository));
			this.measurementStorage = measurementStorage;
			this.timerFactory = timerFactory ?? throw new ArgumentNullException(nameof(timerFactory));
			this.config = config ?? throw new ArgumentNullException(nameof(config));
		}

		public void Initialize(Func<IMeasurementSample, DataSourceType> getSampleType, Action<TEntity, Sample> afterMap, string recoveryQueue)
		{
			this.getSampleType = getSampleType ?? throw new ArgumentNullException(nameof(getSampleType));
			// May be null; when set, it lets the caller adjust each sample after the standard
			// fields are copied.
			this.afterMap = afterMap;
			this.recoveryQueue = recoveryQueue;

			if (string.IsNullOrEmpty(recoveryQueue) || config.TimerRecovery == null)
			{
				Logger.Info($"Recovery mode OFF");
				return;
			}

			Logger.Info($"Recovery mode ON");
			timerSend = timerFactory.CreateInstance(SendRecovery, null, config.TimerRecovery);
			timerSend.Start();
		}

		public void Send(IReadOnlyCollection<string> queues, IReadOnlyCollection<TEntity> source, bool writeOnStorage = false)
		{
			var sw = new Stopwatch();
			sw.Start();

			// Grouping by asset comes first, so one asset's samples are never split across
			// batches.
			var groupByAssetId = source.GroupBy(s => s.AssociatedAsset, s => Map(s)).ToList();
			// Queue messages carry at most 100 asset groups each; storage writes take up to
			// 1000000 groups per call.
			foreach (var samplesByAssetBatch in groupByAssetId.Batch(writeOnStorage ? 1000000 : 100))
			{
				var measurementList = new List<Measurement>();
				// Samples of one asset that share a SampleTime form one measurement, e.g. samples
				// at t1, t1 and t2 give two measurements.
				foreach (var assetSamples in samplesByAssetBatch)
					measurementList.AddRange(
					                         assetSamples.GroupBy(x => x.SampleTime)
					                                     .Select(g => new Measurement
					                                     {
						                                     AssociatedAsset = assetSamples.Key,
						                                     MeasurementTime = g.Key,
						                                     Type = MeasurementType.Periodic,
						                                     Samples = g.ToList()
					                                     }));

				var messagesBatch = new MeasurementCollection(measurementList);

				if (writeOnStorage)
				{
					// Storage writes bypass the queues, and measurementStorage may be null here
					// since the constructor does not check it. A failed write is stored for
					// recovery, like a failed send to the first queue, when recovery is on.
					if (!measurementStorage.InsertMany(messagesBatch.Items) && timerSend != null)
						recoveryRepository.AddRange(source.Where(s => samplesByAssetBatch.Select(b => b.Key).Contains(s.AssociatedAsset)));
					continue;
				}


				if (queues == null || !queues.Any())
				{
					continue;
				}

				// Position matters here: only a failure on the queue at index 0 is saved for
				// recovery, and if that entry is blank, no failure is saved.
				for (var i = 0; i < queues.Count; i++)
				{
					var queue = queues.ElementAt(i);

					if (string.IsNullOrWhiteSpace(queue))
					{
						continue;
					}

					var sended = messageBroker.Send(queue, messagesBatch);

					if (sended || timerSend == null || i > 0)
					{
						continue;
					}

					// The original entities of every asset in the batch are saved, not the mapped
					// samples, so recovery maps them again.
					recoveryRepository.AddRange(source.Where(s => samplesByAssetBatch.Select(b => b.Key).Contains(s.AssociatedAsset)));
				}
			}

			Logger.Debug($"Total measures {groupByAssetId.Count} - Sended samples - elapsed {sw.Elapsed.TotalMilliseconds} ms - write on storage {writeOnStorage}");
		}

		private Sample Map(TEntity src)
		{
			var result = new Sample
			             {
				             Origin = new DataSource(getSampleType(src), "PTVOptima"),
				             Type = new SampleTypeInfo(src.Type, src.Unit),
				             SampleTime = src.SampleTime,
				             Value = src.Value,
				             Accuracy = src.Accuracy,
				             Period = src.Period
			             };
			afterMap?.Invoke(src, result);
			return result;
		}

		private void SendRecovery(object sender)
		{
			var recoveryEntities = recoveryRepository.Extract();

			if (!recoveryEntities.Any())
			{
				return;
			}

			// If Send throws, the extracted entities are put back and the exception is rethrown to
			// the timer; a send that only returns false is handled inside Send.
			try
			{
				Send(new[] {recoveryQueue}, recoveryEntities);
			}
			catch (Exception)
			{
				recoveryRepository.AddRange(recoveryEntities);
				throw;
			}
		}

		#region IDisposable

		/// <summary>
		/// Only the timer is released, and this happens whether the call comes from Dispose or from
		/// the finalizer.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			timerSend?.Dispose();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~MeasurementSender()
		{
			Dispose(false);
		}

		#endregion
	}
}
