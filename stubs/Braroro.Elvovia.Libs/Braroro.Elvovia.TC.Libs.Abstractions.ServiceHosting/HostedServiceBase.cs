// Replaces the framework's hosted-service base (not in the repo) with a Microsoft.Extensions.Hosting service.
using System;
using System.Threading;
using System.Threading.Tasks;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Util = Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Microsoft.Extensions.Hosting;

namespace Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting
{
    /// <summary>
    /// A background service: <see cref="ExecuteAsync"/> runs at start (it may return at once), and
    /// <see cref="StartTimer"/> makes <see cref="OnTimerElapsed"/> run periodically until the service stops.
    /// </summary>
    public abstract class HostedServiceBase : IHostedService, IDisposable
    {
        private readonly CancellationTokenSource stopping = new CancellationTokenSource();
        private Task executing;
        private Util.ITimer timer;

        protected ITimerFactory TimerFactory { get; } = new TimerFactory();

        protected abstract Task ExecuteAsync(CancellationToken cancellationToken);

        protected virtual void OnTimerElapsed(object state)
        {
        }

        /// <summary>
        /// Starts the periodic <see cref="OnTimerElapsed"/>; without options no timer runs.
        /// </summary>
        protected void StartTimer(TimerOptions options)
        {
            if (options == null)
            {
                Logger.Warn($"{GetType().Name}: no timer configured.");
                return;
            }

            timer?.Dispose();
            timer = TimerFactory.CreateInstance(OnTimerElapsed, null, options);
            timer.Start();
            Logger.Info($"{GetType().Name}: timer started, every {options.Interval} at offset {options.OffSet}.");
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            Logger.Info($"Starting {GetType().Name}.");
            executing = Task.Run(() => ExecuteAsync(stopping.Token));
            executing.ContinueWith(t => Logger.Error(t.Exception.GetBaseException(), $"{GetType().Name} failed."),
                TaskContinuationOptions.OnlyOnFaulted);
            return Task.CompletedTask;
        }

        public async Task StopAsync(CancellationToken cancellationToken)
        {
            Logger.Info($"Stopping {GetType().Name}.");
            timer?.Dispose();
            stopping.Cancel();
            try
            {
                await executing.WaitAsync(cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception)
            {
                // Already logged when it failed.
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer?.Dispose();
                stopping.Dispose();
            }
        }
    }
}
