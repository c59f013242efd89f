// Replaces the framework's dependency factory (not in the repo) with one over Microsoft.Extensions.DependencyInjection.
using System;
using System.Collections.Generic;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Braroro.Elvovia.Libs.DependencyInjection
{
    /// <summary>
    /// Registration surface of a service: types, configs, hosted services and initialize actions.
    /// </summary>
    public abstract class DependencyFactoryBase
    {
        private readonly List<Action> initializeActions = new List<Action>();
        private IServiceProvider provider;

        /// <summary>The services registered so far.</summary>
        public IServiceCollection Services { get; private set; }

        /// <summary>The web controllers the service serves.</summary>
        public List<Type> HostControllers { get; } = new List<Type>();

        /// <summary>The loaded settings.</summary>
        public IConfiguration Configuration { get; private set; }

        /// <summary>
        /// Registers the framework defaults, then the service's own types, then runs the initialize actions
        /// in the order they were added (an action may add further actions or registrations).
        /// </summary>
        public void Initialize(IServiceCollection services, IConfiguration configuration)
        {
            Services = services;
            Configuration = configuration;
            services.TryAddSingleton<IJsonSerializer, JsonSerializer>();
            services.TryAddTransient<IMessageBroker, FolderMessageBroker>();
            services.TryAddSingleton<IStatusMap, FileStatusMap>();
            services.TryAddSingleton<ITimerFactory, TimerFactory>();
            OnInitialize();
            for (var i = 0; i < initializeActions.Count; i++)
            {
                initializeActions[i]();
            }
        }

        /// <summary>Called once to register the service's types.</summary>
        protected abstract void OnInitialize();

        /// <summary>Uses the built container for <see cref="Resolve{TService}"/>.</summary>
        public void SetServiceProvider(IServiceProvider serviceProvider) => provider = serviceProvider;

        public void RegisterType<TService, TImpl>()
            where TService : class
            where TImpl : class, TService
            => Services.AddTransient<TService, TImpl>();

        /// <summary>
        /// Registers a shared instance. A name lets several implementations of one service stand side by side.
        /// </summary>
        public void RegisterTypeAsSingleton<TService, TImpl>(string name = null)
            where TService : class
            where TImpl : class, TService
        {
            if (name == null)
            {
                Services.AddSingleton<TService, TImpl>();
            }
            else
            {
                Services.TryAddEnumerable(ServiceDescriptor.Singleton<TService, TImpl>());
            }
        }

        /// <summary>Serves the controller's routes on the service's web host.</summary>
        public void RegisterHostController<TController>() where TController : class
        {
            if (!HostControllers.Contains(typeof(TController)))
            {
                HostControllers.Add(typeof(TController));
                Services.AddTransient<TController>();
            }
        }

        public void AddInitializeAction(Action action) => initializeActions.Add(action);

        /// <summary>
        /// Resolves a service; before the container is built (in initialize actions) from the registrations so far.
        /// </summary>
        public TService Resolve<TService>()
        {
            if (provider != null)
            {
                return provider.GetRequiredService<TService>();
            }

            using var early = Services.BuildServiceProvider();
            return early.GetRequiredService<TService>();
        }
    }

    /// <summary>
    /// Base of a service's dependency factory, with its single <see cref="Instance"/>.
    /// </summary>
    public abstract class DependencyFactoryBase<T> : DependencyFactoryBase where T : DependencyFactoryBase<T>, new()
    {
        private static readonly Lazy<T> instance = new Lazy<T>(() => new T());

        public static T Instance => instance.Value;
    }
}
