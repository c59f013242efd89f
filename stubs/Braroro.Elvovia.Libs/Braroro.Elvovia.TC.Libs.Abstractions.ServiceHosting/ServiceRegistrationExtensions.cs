// Replaces the framework's hosted-service registration (not in the repo).
using Braroro.Elvovia.Libs.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;

namespace Braroro.Elvovia.TC.Libs.Abstractions.ServiceHosting
{
    public static class ServiceRegistrationExtensions
    {
        /// <summary>Runs <typeparamref name="THostedService"/> while the service is up.</summary>
        public static void RegisterService<THostedService>(this DependencyFactoryBase factory)
            where THostedService : HostedServiceBase
            => factory.Services.AddHostedService<THostedService>();
    }
}
