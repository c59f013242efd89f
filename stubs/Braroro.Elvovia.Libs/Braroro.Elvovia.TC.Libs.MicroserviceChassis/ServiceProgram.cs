// Replaces the framework's service bootstrap (not in the repo) with a Microsoft.Extensions.Hosting host.
using System;
using System.Linq;
using System.Threading.Tasks;
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace Braroro.Elvovia.TC.Libs.MicroserviceChassis
{
    public static class ServiceProgram
    {
        /// <summary>
        /// Loads appsettings.json (from the working directory, or the --contentRoot argument), the environment and the command line,
        /// registers the factory's services and runs them until Ctrl+C.
        /// </summary>
        public static async Task Main<T>(DependencyFactoryBase<T> factory) where T : DependencyFactoryBase<T>, new()
        {
            using var host = CreateHost(factory, null, Environment.GetCommandLineArgs().Skip(1).ToArray());
            await host.RunAsync();
        }

        /// <summary>
        /// Builds the service's host; <paramref name="configuration"/>, when given, is added over the settings files.
        /// </summary>
        public static IHost CreateHost(DependencyFactoryBase factory, IConfiguration configuration = null, string[] args = null)
        {
            var builder = Host.CreateApplicationBuilder(args ?? Array.Empty<string>());
            if (configuration != null)
            {
                builder.Configuration.AddConfiguration(configuration);
            }

            Logger.Configure(builder.Configuration.GetSection("Logging"));
            factory.Initialize(builder.Services, builder.Configuration);
            var host = builder.Build();
            factory.SetServiceProvider(host.Services);
            return host;
        }
    }
}
