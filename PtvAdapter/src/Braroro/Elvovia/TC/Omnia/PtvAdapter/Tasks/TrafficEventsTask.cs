#define CONTINUOUS
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks
{
    using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
    using Converters;
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using Omnia.PtvAdapter.Config;
    using Braroro.Elvovia.Libs.Serialization;
    using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
    using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
    using Braroro.Elvovia.TC.Omnia.PtvArcMapping;
    using global::Rest.HttpClientExtensions;

    internal class TrafficEventsTask : HostedServiceBase
    {
        private readonly IPtvOptimaApiClient ptvClient;
        private readonly IXmlSerializer<TelroNia.D2LogicalModel> serializer;
        private readonly ISituationLocationMapper situationLocationMapper;
        private readonly IXmlSerializer xmlSerializer;
        private readonly IArcMapper arcConverter;
        private readonly IRestAgent temClient;
        private readonly ITrafficEventsConfig config;

        public TrafficEventsTask(
            IPtvOptimaApiClient ptvClient,
            IXmlSerializer<TelroNia.D2LogicalModel> serializer,
            ISituationLocationMapper situationLocationMapper,
            IXmlSerializer xmlSerializer,
            IArcMapper arcConverter,
            IRestAgent temClient,
            ITrafficEventsConfig config)
        {
            this.ptvClient = ptvClient ?? throw new ArgumentNullException(nameof(ptvClient));
            this.serializer = serializer ?? throw new ArgumentNullException(nameof(serializer));
            this.situationLocationMapper = situationLocationMapper;
            this.xmlSerializer = xmlSerializer;
            this.arcConverter = arcConverter;
            this.temClient = temClient ?? throw new ArgumentNullException(nameof(temClient));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        protected override Task ExecuteAsync(System.Threading.CancellationToken cancellationToken)
        {
            this.StartTimer(this.config.Timer);
            return Task.CompletedTask;
        }

#if CONTINUOUS
        // Disclaimer: Code for working with the PTV API only !!!
        protected override void OnTimerElapsed(object state)
        {
            var ptvSituations = this.ptvClient.GetAllSituationPublicationsAsync().Result?.payloadPublication as TelroNia.SituationPublication;
            var ptvSits = ptvSituations?.situation ?? Array.Empty<TelroNia.Situation>();

            var omniaSituations = new ConcurrentBag<TelroNia.Situation>(this.temClient.GetSituations().Where(s =>
            {
                return s.situationRecord.Any(sr =>
                    int.Parse(sr.impact?.numberOfLanesRestricted ?? "0") >= 1);
            }));

            Parallel.ForEach(this.config.AdditionalEndpoints, endpoint =>
            {
                try
                {
                    var httpClient = HttpClientProvider.Instance.GetOrAdd(endpoint, tag =>
                        new HttpClientProviderOptions(tag, new Uri(tag), TimeSpan.FromSeconds(90)));

                    using var httpRequest = new HttpRequestMessage
                    {
                        Method = HttpMethod.Post,
                        RequestUri = new Uri(endpoint)
                    };
                    httpRequest.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("text/xml"));

                    using var response = httpClient.SendAsync(httpRequest).Result;

                    var responseContent = response.Content.ReadAsStringAsync().Result;

                    var result = this.xmlSerializer.Deserialize<TelroNia.D2LogicalModel>(responseContent);

                    omniaSituations.AddRange(result.GetSituations());
                }
                catch (Exception e)
                {
                    Logger.Error($"Error getting situations from {endpoint}", e);
                }
            });
            // get new situations (not in PTV)
            var newSituations = omniaSituations
                .Where(omniaS => !ptvSits.Any(ptvSituation => ptvSituation.id == omniaS.id))
                .ToArray();

            // get situationRecords to delete from PTV
            var deletedSituationRecords = ptvSits.SelectMany(s => s.situationRecord)
                .Where(ptvSr => 
                    this.config.ForceDeleteAll || 
                    !omniaSituations.SelectMany(s => s.situationRecord)
                        .Any(omniaSr => omniaSr.id == ptvSr.id) )
                .ToArray();

            // get situation to modify in PTV
            var modSituations = omniaSituations.Where(omniaS =>
                    ptvSits.Any(ptvSituation => ptvSituation.id == omniaS.id && omniaS.situationRecord[0].situationRecordVersionTime.ToUniversalTime() > ptvSituation.situationRecord[0].situationRecordVersionTime.ToUniversalTime()))
                .ToArray();

            // get (new and modified) situations to push

            // delete
            foreach (var situationId in deletedSituationRecords.Select(sr => sr.id))
            {
                try
                {
                    if (this.ptvClient.DeleteEvent(situationId))
                    {
                        Logger.Info($"Deleted {situationId} because not in Omnia");
                    }
                    else
                    {
                        Logger.Info($"Error deleting {situationId}");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error($"Error deleting {situationId}", e);
                }
            }

            var situations = newSituations.Concat(modSituations).ToArray();

            this.situationLocationMapper.SetSituationLocationToExternalArcs(situations);

            // push upsert
            foreach (var batch in situations.Where(s => s.situationRecord != null && s.situationRecord.Any()).Batch(50))
            {
                try
                {
                    Enum.TryParse<TelroNia.CountryEnum>(System.Globalization.CultureInfo.CurrentUICulture.Parent.Name, true, out var country);

                    var result = this.ptvClient.PushEvents(new TelroNia.D2LogicalModel
                    {
                        modelBaseVersion = "2",
                        exchange = new TelroNia.Exchange
                        {
                            clientIdentification = "PtvAdapter",
                            supplierIdentification = new TelroNia.InternationalIdentifier
                            {
                                country = country,
                                nationalIdentifier = System.Globalization.CultureInfo.CurrentUICulture.Name
                            }
                        },
                        payloadPublication = new TelroNia.SituationPublication
                        {
                            lang = System.Globalization.CultureInfo.CurrentUICulture.Parent.Name,
                            publicationTime = Libs.Abstractions.Clock.Now,
                            publicationCreator = new TelroNia.InternationalIdentifier
                            {
                                country = country,
                                nationalIdentifier = System.Globalization.CultureInfo.CurrentUICulture.Name
                            },
                            situation = batch.ToArray()
                        }
                    }, false);

                    if (result.Success)
                    {
                        Logger.Info($"Pushed situations: {batch.Count()} situation records: {String.Join(',', batch.SelectMany(s => s.situationRecord).Select(x => x.id))} \n response: {result.Response}");
                    }
                    else
                    {
                        Logger.Error($"Error pushing situations: {batch.Count()} situation records: {String.Join(',', batch.SelectMany(s => s.situationRecord).Select(x => x.id))} \n response: {result.Response}");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error($"Error pushing situations: {batch.Count()} situation records: {batch.SelectMany(s => s.situationRecord).Count()} {String.Join(',', batch.SelectMany(s => s.situationRecord).Select(x => x.id))}", e);
                }
            }

            Logger.Info("Done");
        }
#endif
    }
}
