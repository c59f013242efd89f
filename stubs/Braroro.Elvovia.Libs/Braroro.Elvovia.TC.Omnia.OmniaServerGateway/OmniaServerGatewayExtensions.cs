// Replaces the platform's server-gateway registration (not in the repo) with the platform stand-ins.
using Braroro.Elvovia.Libs.DependencyInjection;
using Braroro.Elvovia.Libs.IO;
using Braroro.Elvovia.Libs.Serialization;
using Braroro.Elvovia.TC.Libs.Abstractions.Mapping;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;
using Braroro.Elvovia.TC.Libs.Abstractions.SpatialReference;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;
using Braroro.Elvovia.TC.Libs.Mapping.AutoMapper;
using Braroro.Elvovia.TC.Libs.Messaging;
using Braroro.Elvovia.TC.Libs.Rest.Microsoft;
using Braroro.Elvovia.TC.Libs.StatusMap;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Braroro.Elvovia.TC.Omnia.OmniaServerGateway
{
    public static class OmniaServerGatewayExtensions
    {
        /// <summary>
        /// Registers the platform services: status map, message broker, serializers, REST client, mapping, files,
        /// geography and credentials.
        /// </summary>
        public static void UseOmniaServerGateway(this DependencyFactoryBase factory)
        {
            var services = factory.Services;
            services.TryAddSingleton<IStatusMap, FileStatusMap>();
            services.TryAddTransient<IMessageBroker, FolderMessageBroker>();
            services.TryAddSingleton<IJsonSerializer, JsonSerializer>();
            services.TryAddSingleton<IXmlSerializer, DefaultXmlSerializer>();
            services.TryAddTransient<IRestClient, RestClient>();
            services.TryAddSingleton<IMapperResolver, MapperResolver>();
            services.TryAddSingleton<IFileHelper, FileHelper>();
            services.TryAddTransient<IFileSystemWatcher, FileSystemWatcherAdapter>();
            services.TryAddSingleton<IGeographyPointSerializer, GeographyPointSerializer>();
            services.TryAddSingleton<ICrypter, PlainCrypter>();
        }
    }
}
