/*
 * Registers the service's configuration objects, the data-layer plausibility support, the two
 * hosted services and the business-logic types with the dependency container when the factory
 * initializes. The broker-reading service gets its configs, detector cache, plausibility manager,
 * flow extension and blocked-detector list through constructor injection from these registrations.
 */
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting;
using Braroro.Elvovia.TC.Libs.DataLayer.Omnia.Plausability;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.WorkerCache;
using Braroro.Elvovia.TC.Omnia.MeasurementExtension.Tasks;


namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension
{
    /// <summary>
    /// Dependency factory to resolve service dependencies.
    /// </summary>
    public sealed class DependencyFactory : DependencyFactoryBase<DependencyFactory>
    {
        /// <inheritdoc />
        protected override void OnInitialize()
        {
            this.RegisterConfig<IGetFromMessageBrokerConfig, GetFromMessageBrokerConfig>();
            this.RegisterConfig<ITrafficCountToTrafficFlowExtensionConfig, TrafficCountToTrafficFlowExtensionConfig>();
            this.RegisterConfig<ITaskPlausabilityConfig, TaskPlausabilityConfig>();
            
            this.UseDataLayerPlausability();

            this.RegisterService<GetFromMessageBroker>();
            this.RegisterService<TaskPlausability>();
            
            this.RegisterType<ITrafficCountToTrafficFlowExtension, TrafficCountToTrafficFlowExtension>();
            this.RegisterType<IPlausabilityManager, PlausabilityManager>();
            this.RegisterType<IDetectorsCache, DetectorsCache>();
            // The blocked-detector list is the only type registered through the singleton method;
            // the other business-logic types use RegisterType.
            this.RegisterTypeAsSingleton<IblockedDetectors, blockedDetectors>();
        }
    }
}
