// Replaces the framework's config registration (not in the repo) with Microsoft.Extensions.Configuration binding.
using System.Reflection;
using Braroro.Elvovia.Libs.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Braroro.Elvovia.TC.Libs.Abstractions.Config
{
    public static class ConfigRegistrationExtensions
    {
        /// <summary>
        /// Registers <typeparamref name="TImpl"/> as a shared <typeparamref name="TService"/>, bound from the
        /// section its <see cref="ConfigSectionAttribute"/> names; values the section leaves out keep their defaults.
        /// </summary>
        public static void RegisterConfig<TService, TImpl>(this DependencyFactoryBase factory)
            where TService : class
            where TImpl : class, TService, new()
        {
            var section = typeof(TImpl).GetCustomAttribute<ConfigSectionAttribute>()?.SectionName ?? typeof(TImpl).Name;
            var configuration = factory.Configuration;
            factory.Services.AddSingleton<TService>(_ =>
            {
                var config = new TImpl();
                configuration.GetSection(section).Bind(config);
                return config;
            });
        }
    }
}
