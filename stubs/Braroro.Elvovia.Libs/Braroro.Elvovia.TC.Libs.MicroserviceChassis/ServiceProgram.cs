// Replaces the framework's service bootstrap (not in the repo) with an ASP.NET Core / Microsoft.Extensions.Hosting host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Logging;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Braroro.Elvovia.TC.Libs.MicroserviceChassis
{
    public static class ServiceProgram
    {
        /// <summary>
        /// Loads appsettings.json (from the working directory, or the --contentRoot argument), the environment and
        /// the command line, registers the factory's services and runs them until Ctrl+C.
        /// </summary>
        public static async Task Main<T>(DependencyFactoryBase<T> factory) where T : DependencyFactoryBase<T>, new()
        {
            using var host = CreateHost(factory, null, Environment.GetCommandLineArgs().Skip(1).ToArray());
            await host.RunAsync();
        }

        /// <summary>
        /// Builds the service's host; <paramref name="configuration"/>, when given, is added over the settings files.
        /// With registered controllers it serves them on 127.0.0.1 at the port of the web-host settings
        /// (<see cref="IKestrelConfig"/>).
        /// </summary>
        public static IHost CreateHost(DependencyFactoryBase factory, IConfiguration configuration = null, string[] args = null)
        {
            var builder = WebApplication.CreateBuilder(args ?? Array.Empty<string>());
            if (configuration != null)
            {
                builder.Configuration.AddConfiguration(configuration);
            }

            Logger.Configure(builder.Configuration.GetSection("Logging"));
            factory.Initialize(builder.Services, builder.Configuration);
            if (factory.HostControllers.Count == 0)
            {
                builder.Services.AddSingleton<IServer, NoServer>();
                var service = builder.Build();
                factory.SetServiceProvider(service.Services);
                return service;
            }

            var port = factory.Resolve<IKestrelConfig>().Port;
            builder.WebHost.ConfigureKestrel(k => k.Listen(System.Net.IPAddress.Loopback, port));
            builder.Services.AddCors(o => o.AddPolicy("allowAny", p => p.AllowAnyOrigin().AllowAnyMethod().AllowAnyHeader()));
            builder.Services.AddControllers()
                .ConfigureApplicationPartManager(m => m.FeatureProviders.Add(new RegisteredControllers(factory.HostControllers)));
            var app = builder.Build();
            app.UseCors();
            app.MapControllers();
            factory.SetServiceProvider(app.Services);
            Logger.Info($"Web host on http://127.0.0.1:{port}/");
            return app;
        }

        /// <summary>Adds the registered controllers, which may be internal.</summary>
        private sealed class RegisteredControllers : IApplicationFeatureProvider<ControllerFeature>
        {
            private readonly List<Type> controllers;

            public RegisteredControllers(List<Type> controllers)
            {
                this.controllers = controllers;
            }

            public void PopulateFeature(IEnumerable<ApplicationPart> parts, ControllerFeature feature)
            {
                foreach (var controller in controllers.Select(c => c.GetTypeInfo()).Where(c => !feature.Controllers.Contains(c)))
                {
                    feature.Controllers.Add(controller);
                }
            }
        }

        /// <summary>A service without web controllers listens nowhere.</summary>
        private sealed class NoServer : IServer
        {
            public IFeatureCollection Features { get; } = new FeatureCollection();

            public Task StartAsync<TContext>(IHttpApplication<TContext> application, CancellationToken cancellationToken) => Task.CompletedTask;

            public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;

            public void Dispose()
            {
            }
        }
    }
}
