/*
 * Disposable sender that pushes measurement samples to named queues, with an option to also write
 * them to storage.
 */
using System;
using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.DataModels;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
    internal interface IMeasurementSender<TEntity> : IDisposable
        where TEntity : class, IMeasurementSample
    {
        /// <summary>
        /// Takes a selector of data source type per sample, a hook receiving each entity with its
        /// mapped Sample, and a recovery queue name.
        /// </summary>
        void Initialize(
            Func<IMeasurementSample, DataSourceType> getSampleType,
            Action<TEntity, Sample> afterMap,
            string recoveryQueue);

        void Send(IReadOnlyCollection<string> queues, IReadOnlyCollection<TEntity> source, bool writeOnStorage = false);
    }
}
