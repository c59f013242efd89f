/*
 * Fetches the current traffic situations from the Omnia REST service. GetSituations points the
 * REST client at the configured Omnia settings and sends the configured events request. It then
 * deserializes the XML body into a logical model and takes the situation array from it.
 */
using System;
using System.Net;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    internal class RestAgent : IRestAgent
    {
        private const string Endpoint = "events";

        private readonly IRestClient restClient;
        private readonly IXmlSerializer xmlSerializer;
        private readonly ITrafficEventsConfig config;

        public RestAgent(IRestClient restClient, IXmlSerializer xmlSerializer, ITrafficEventsConfig config)
        {
            this.restClient = restClient ?? throw new ArgumentNullException(nameof(restClient));
            this.xmlSerializer = xmlSerializer ?? throw new ArgumentNullException(nameof(xmlSerializer));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        public TelroNia.Situation[] GetSituations()
        {
            restClient.Switch(config.OmniaRest);

            Logger.Debug($"Retrieving Situations from {config.OmniaRest.BaseAddress}");
            var response = restClient.SendRequest(config.OmniaRest.Events);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                Logger.Warn($"Error requesting events from '{restClient.BaseAddress}{config.OmniaRest.Events.EndPoint}': {response.StatusCode}");
                // Any status other than 200 OK gives null rather than an empty array, so callers
                // must check for null.
                return null;
            }

            // If the response has no content, null text is passed to the deserializer.
            var situations = xmlSerializer.Deserialize<TelroNia.D2LogicalModel>(response.Content?.ReadAsString()).GetSituations();

            Logger.Debug($"{situations.Length} Situations Collected");
            return situations;
        }
    }
}
