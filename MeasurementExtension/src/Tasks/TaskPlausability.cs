/*
 * Hosted service that, when enabled, starts its timer, loads detection units and traffic detectors
 * into the detectors cache, runs the plausability gap and consecutive-zero step once, then waits
 * until cancelled. Each timer tick runs that step again, blocking until it ends. The first tick
 * also repeats both cache loads, which DetectorsCache may answer from data it already holds.
 * Errors on either path are logged and not rethrown.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.WorkerCache;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.Tasks
{
    public class TaskPlausability : HostedServiceBase
    {
        private readonly ITaskPlausabilityConfig config;
        private readonly IPlausabilityManager plausability;
        private readonly IDetectorsCache detectorsCache;
        /// <summary>
        /// Cleared only after both first-tick loads return; if either throws, the flag stays set
        /// and the next tick tries the loads again.
        /// </summary>
        private bool _isFirstRun = true;

        /// <summary>
        /// Any null dependency throws ArgumentNullException at construction.
        /// </summary>
        public TaskPlausability(
            ITaskPlausabilityConfig config,
            IPlausabilityManager plausability,
            IDetectorsCache detectorsCache)
        {
            this.config = config ?? throw new ArgumentNullException(nameof(config));
            this.plausability = plausability ?? throw new ArgumentNullException(nameof(plausability));
            this.detectorsCache = detectorsCache ?? throw new ArgumentNullException(nameof(detectorsCache));
        }

        protected override void OnTimerElapsed(object state)
        {
            Logger.Info($"Plausability task execution started.");
            try
            {
                if (_isFirstRun)
                {
                    Logger.Debug($"Loading detection units (first run only)...");
                    detectorsCache.LoadDetectionUnits();

                    Logger.Debug($"Loading traffic detectors (first run only)...");
                    // Blocks the timer callback until the load ends; GetResult rethrows the
                    // original exception rather than an AggregateException, so the catch below
                    // logs it as is.
                    detectorsCache.LoadTrafficDetectorsAsync().GetAwaiter().GetResult();

                    _isFirstRun = false;
                }
                Logger.Debug($"Applying plausability gap and consecutive zero detection...");
                // Waits here as well, so a failure reaches the catch below, the completion line
                // follows the work, and the next tick waits for this one.
                plausability.SetPlausabilityGapAndConsecutiveZerosAsync().GetAwaiter().GetResult();

                Logger.Info($"Plausability task execution completed successfully.");
            }
            catch (Exception ex)
            {
                Logger.Error(ex, $"Error occurred during task execution.");
            }
        }

        protected override async Task ExecuteAsync(CancellationToken cancellationToken)
        {
            // When disabled, returns before starting the timer and before any cache load.
            if (!config.Enabled)
            {
                Logger.Info($"Plausability task is disabled.");
                return;
            }

            // The timer is started before the initial load below, not after it.
            StartTimer(config.Timer);

            try
            {
                Logger.Info($"Starting plausability task...");

                detectorsCache.LoadDetectionUnits();
                await detectorsCache.LoadTrafficDetectorsAsync();
                await plausability.SetPlausabilityGapAndConsecutiveZerosAsync();

                Logger.Info($"Plausability task completed successfully.");
                // Keeps ExecuteAsync pending until the token is cancelled; cancellation makes
                // Task.Delay throw TaskCanceledException, which is logged as a normal stop.
                await Task.Delay(Timeout.Infinite, cancellationToken);
            }
            catch (TaskCanceledException)
            {
                Logger.Info($"Plausability task was canceled.");
            }
            catch (Exception ex)
            {
                // Any other failure in the initial load or step is logged and ExecuteAsync
                // returns.
                Logger.Error(ex, $"Error while executing the plausability task.");
            }
        }

        /// <summary>
        /// Logs only on explicit disposal, but always passes the call on to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Logger.Info($"Disposing TaskPlausability...");
            }
            base.Dispose(disposing);
        }
    }
}
