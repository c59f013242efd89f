/*
 * Sets up the adapter's dependency container. It registers the server gateway, SQLite repositories
 * for each stored sample, request and event type, XML serializers, configuration bindings,
 * measurement senders, API clients, converters and host controllers. The background tasks are
 * registered inside an action passed to AddInitializeAction, each one only when its resolved
 * configuration reports Enabled, so configuration decides which tasks are hosted. Every
 * configuration type those checks resolve is registered earlier in the same method. A second
 * initialize action, added last, turns on the Optima data layer.
 */
using System;
using Braroro.Elvovia.TC.Libs.DataLayer.Mistic;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Hosting;
using Braroro.Elvovia.TC.Libs.Abstractions.Mapping;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.DataAccess;
using Braroro.Elvovia.TC.Libs.DataAccess.Connectors;
using Braroro.Elvovia.TC.Libs.DataAccess.Drivers.SqlServerClient;
using Braroro.Elvovia.TC.Libs.DataLayer.Optima;
using Braroro.Elvovia.Libs.DataPersistence.SQLite;
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Mapping.AutoMapper;
using Braroro.Elvovia.TC.Omnia.OmniaServerGateway;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Tasks;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.DataModel;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Events;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.KpiSimulation;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Datex2;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest;
using Braroro.Elvovia.TC.Omnia.PtvArcMapping;
using Braroro.Elvovia.TC.Libs.MicroserviceChassis;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter
{
    /// <summary>
    /// Sealed composition root that passes itself as the type argument to DependencyFactoryBase,
    /// which supplies the registration and resolve helpers used below.
    /// </summary>
    internal sealed class DependencyFactory : DependencyFactoryBase<DependencyFactory>
    {
        /// <summary>
        /// Runs the registrations in order. Statements inside the two AddInitializeAction lambdas
        /// are not run here; they are handed to the base class to run as initialize actions.
        /// </summary>
        protected override void OnInitialize()
        {
            // Registers the Omnia server gateway services through the extension method that the
            // using for OmniaServerGateway brings in.
            this.UseOmniaServerGateway();

            // Each repository names its key with AddKeys and lists the stored columns with
            // AddProperties; an entity property left out of AddProperties is not given to the
            // store by this mapping.
            this.UseDataPersistenceSQLite(context => {
                // Composite key: one stored Version per ControllerId and SignalGroupId pair, so a
                // second save for the same pair addresses the same key and not a new one.
                context.RegisterRepository<GreenShareVersion>()
                    .AddKeys(e => new { e.ControllerId, e.SignalGroupId })
                    .AddProperties(e => e.Version);


                // Keyed by Id alone, so two green-percentage samples with the same time and asset
                // are separate rows as long as their Ids differ.
                context.RegisterRepository<GreenPercentageSample>()
                    .AddKeys(e => e.Id)
                    .AddProperties(e => e.SampleTime,
                                   e => e.Type,
                                   e => e.Value,
                                   e => e.AssociatedAsset);

                // Stores the common sample columns (time, period, asset, creation time, accuracy,
                // type, unit, value, owner); the other sample repositories repeat this set and add
                // their own extra columns.
                context.RegisterRepository<HarmonizedSample>()
                    .AddKeys(e => e.Id)
                    .AddProperties(e => e.SampleTime,
                                   e => e.Period,
                                   e => e.AssociatedAsset,
                                   e => e.CreationTime,
                                   e => e.Accuracy,
                                   e => e.Type,
                                   e => e.Unit,
                                   e => e.Value,
                                   e => e.Owner);
                
                // Same columns as the harmonized sample plus Description.
                context.RegisterRepository<KpiSample>()
                    .AddKeys(e => e.Id)
                    .AddProperties(e => e.SampleTime,
                                   e => e.Period,
                                   e => e.AssociatedAsset,
                                   e => e.CreationTime,
                                   e => e.Accuracy,
                                   e => e.Type,
                                   e => e.Unit,
                                   e => e.Value,
                                   e => e.Description,
                                   e => e.Owner);
                
                // Plate readings store a tag, a timestamp, WGS84 latitude and longitude and the
                // asset Guid instead of the common sample columns.
                context.RegisterRepository<LicensePlateSample>()
                    .AddKeys(e => e.Id)
                    .AddProperties(e => e.Tag,
                                   e => e.TimeStamp,
                                   e => e.WGS84Latitude,
                                   e => e.WGS84Longitude,
                                   e => e.AssetGuid);

                // Adds the Forecast column to the common sample set.
                context.RegisterRepository<MidTermForecastSample>()
                    .AddKeys(e => e.Id)
                    .AddProperties(e => e.SampleTime,
                                   e => e.Period,
                                   e => e.AssociatedAsset,
                                   e => e.CreationTime,
                                   e => e.Accuracy,
                                   e => e.Type,
                                   e => e.Unit,
                                   e => e.Value,
                                   e => e.Forecast,
                                   e => e.Owner);

                // Stores only the scenario id and the simulation groups id for each request.
                context.RegisterRepository<SimulationRequest>()
                    .AddKeys(e => e.Id)
                    .AddProperties(e => e.ScenarioId,
                                   e => e.SimulationGroupsId);

                // Besides Forecast, keeps the IsAssigned flag, StepIndex and SimulationId columns,
                // which tie each short-term forecast to a simulation run and a step within it.
                context.RegisterRepository<ShortTermForecastSample>()
                    .AddKeys(e => e.Id)
                    .AddProperties(e => e.SampleTime,
                                   e => e.Period,
                                   e => e.AssociatedAsset,
                                   e => e.CreationTime,
                                   e => e.Accuracy,
                                   e => e.Type,
                                   e => e.Unit,
                                   e => e.Value,
                                   e => e.Forecast,
                                   e => e.Owner,
                                   e => e.IsAssigned,
                                   e => e.StepIndex,
                                   e => e.SimulationId);

                context.RegisterRepository<TrafficEvent>()
                    .AddKeys(e => e.Id)
                    .AddProperties(e => e.Id,
                                   e => e.Event);

                // Same column set as the harmonized sample.
                context.RegisterRepository<TrafficStateSample>()
                    .AddKeys(e => e.Id)
                    .AddProperties(e => e.SampleTime,
                                   e => e.Period,
                                   e => e.AssociatedAsset,
                                   e => e.CreationTime,
                                   e => e.Accuracy,
                                   e => e.Type,
                                   e => e.Unit,
                                   e => e.Value,
                                   e => e.Owner);
            });

            // XML serializers for the Orca2Model and D2LogicalModel types; XmlModelRepository is
            // registered just after and gets these through the container.
            this.RegisterType<IXmlSerializer<TelroNia.Orca2Model>, XmlSerializer<TelroNia.Orca2Model>>();
            this.RegisterType<IXmlSerializer<TelroNia.D2LogicalModel>, XmlSerializer<TelroNia.D2LogicalModel>>();
            this.RegisterType<IXmlModelRepository, XmlModelRepository>();
            // RegisterConfig binds each config interface to its concrete class; the Enabled checks
            // in the first initialize action resolve these bindings.
            this.RegisterConfig<IAnprSenderConfig, AnprSenderConfig>();
            this.RegisterConfig<IDynamicInterStageConfig, DynamicInterStageConfig>();
            this.RegisterConfig<IHarmonizedConfig, HarmonizedConfig>();
            this.RegisterConfig<IKpiSimulationConfig, KpiSimulationConfig>();
            this.RegisterConfig<ILoginConfig, LoginConfig>();
            this.RegisterConfig<IMidTermForecastsConfig, MidTermForecastsConfig>();
            this.RegisterConfig<IShortTermForecastsConfig, ShortTermForecastsConfig>();
            this.RegisterConfig<IStageTimingConfig, StageTimingConfig>();
            this.RegisterConfig<ITrafficEventsConfig, TrafficEventsConfig>();
            this.RegisterConfig<ITrafficStateConfig, TrafficStateConfig>();
            this.RegisterConfig<IKestrelConfig, KestrelConfig>();
            this.RegisterConfig<IMeasurementSenderConfig, MeasurementSenderConfig>();
            this.RegisterConfig<IAdapterConfig, AdapterConfig>();
            this.RegisterConfig<IPtvOptimaRestClientConfig, PtvOptimaRestClientConfig>();
            this.RegisterConfig<IPtvScatsConverterConfig, PtvScatsConverterConfig>();

            // The same PtvOptimaRestClientConfig is bound a second time under the generic
            // IRestClientConfiguration, so code that asks for that interface gets the Optima
            // client settings.
            this.RegisterConfig<IRestClientConfiguration, PtvOptimaRestClientConfig>();

            // One closed generic sender per sample type; asking for a sample type not listed here
            // (for example KpiSample) finds no IMeasurementSender registration.
            this.RegisterType<IMeasurementSender<HarmonizedSample>, MeasurementSender<HarmonizedSample>>();
            this.RegisterType<IMeasurementSender<ShortTermForecastSample>, MeasurementSender<ShortTermForecastSample>>();
            this.RegisterType<IMeasurementSender<MidTermForecastSample>, MeasurementSender<MidTermForecastSample>>();
            this.RegisterType<IKpiToMeasurementMapper, KpiToMeasurementMapper>();
            this.RegisterType<IResponseLogger, ResponseLogger>();
            // Registered as a singleton, so every consumer of the API client shares one instance
            // and any state it keeps.
            this.RegisterTypeAsSingleton<IPtvOptimaApiClient, PtvOptimaApiClient>();
            this.RegisterTypeAsSingleton<IPtvScatsConverter, PtvScatsConverter>();
            // The KPI simulation carrier is a singleton, so whatever the controller and the KPI
            // task store in it is seen by both.
            this.RegisterTypeAsSingleton<IKpiSimulationCarrier, KpiSimulationCarrier>();
            this.RegisterHostController<KpiSimulationController>();
            this.RegisterHostController<EventsController>();
            this.RegisterHostController<EventsController>();
            // Handlers for lane-opened and speed-reduction events use plain RegisterType, not the
            // singleton form used for the API client.
            this.RegisterType<ILaneOpenedEvtHandler, LaneOpenedEvtHandler>();
            this.RegisterType<ISpeedReductionEvtHandler, SpeedReductionEvtHandler>();
            this.RegisterTypeAsSingleton<IXmlDocumentLinearLocationExtensionBuilder, XmlDocumentLinearLocationExtensionBuilder>();
            this.RegisterType<IRestAgent, RestAgent>();
            // One shared measurement storage instance for the whole process.
            this.RegisterTypeAsSingleton<IMeasurementStorage, MeasurementStorage>();
            
            // Deferred: the config objects are resolved when the action runs, and a task is
            // registered only if its Enabled flag is true; with all flags false no task from this
            // list is registered.
            this.AddInitializeAction(() => {
                if (this.Resolve<IAnprSenderConfig>().Enabled)
                    this.RegisterService<AnprSenderTask>();

                if (this.Resolve<IDynamicInterStageConfig>().Enabled)
                    this.RegisterService<DynamicInterStageTask>();

                if (this.Resolve<IHarmonizedConfig>().Enabled)
                    this.RegisterService<HarmonizedTask>();

                if (this.Resolve<IKpiSimulationConfig>().Enabled)
                    this.RegisterService<KpiSimulationTask>();

                if (this.Resolve<ILoginConfig>().Enabled)
                    this.RegisterService<LoginTask>();

                if (this.Resolve<IMidTermForecastsConfig>().Enabled)
                    this.RegisterService<MidTermForecastsTask>();

                if (this.Resolve<IShortTermForecastsConfig>().Enabled)
                    this.RegisterService<ShortTermForecastsTask>();

                if (this.Resolve<IStageTimingConfig>().Enabled)
                    this.RegisterService<StageTimingTask>();

                if (this.Resolve<ITrafficEventsConfig>().Enabled)
                    this.RegisterService<TrafficEventsTask>();

                if (this.Resolve<ITrafficStateConfig>().Enabled)
                    this.RegisterService<TrafficStateTask>();
            });

            // Registered under the type's full name, so this mapper configuration has a named
            // entry among IMapperConfig registrations.
            this.RegisterTypeAsSingleton<IMapperConfig, PtvMappings>(typeof(PtvMappings).FullName);
            this.RegisterTypeAsSingleton<IShortTermForecastSampleConverter, ShortTermForecastSampleConverter>();
            this.RegisterTypeAsSingleton<ISimulationScenarioBuilder, SimulationScenarioBuilder>();
            this.RegisterTypeAsSingleton<ISituationLocationMapper, SituationLocationMapper>();
            // Adds the arc-mapping services from the PtvArcMapping library.
            this.UsePtvArcMapping();

            // Added after the task action, so Optima data-layer setup is also deferred and queued
            // behind it.
            this.AddInitializeAction(() => {
                this.UseDataLayerOptima();
            });
        }
    }
}
