/*
 * Periodically logs in to the PTV Optima API. ExecuteAsync only starts a timer from the login
 * configuration, and each timer tick performs one login through the API client.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    internal class LoginTask : HostedServiceBase
    {
        private readonly IPtvOptimaApiClient ptvClient;
        private readonly ILoginConfig config;

        public LoginTask(IPtvOptimaApiClient ptvClient, ILoginConfig config)
        {
            this.ptvClient = ptvClient ?? throw new ArgumentNullException(nameof(ptvClient));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        protected override Task ExecuteAsync(CancellationToken cancellationToken)
        {
            StartTimer(config.Timer);

            return Task.CompletedTask;
        }

        protected override void OnTimerElapsed(object state)
        {
            // Blocks the timer callback until the login finishes; a failed login surfaces here as
            // an AggregateException thrown by Wait.
            ptvClient.LoginAsync().Wait();
        }

    }
}
