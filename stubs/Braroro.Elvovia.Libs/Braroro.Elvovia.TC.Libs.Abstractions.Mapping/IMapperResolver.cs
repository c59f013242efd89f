// Replaces the framework's mapping abstraction (not in the repo).
using System;

namespace Braroro.Elvovia.TC.Libs.Abstractions.Mapping
{
    /// <summary>Maps objects with every registered <see cref="IMapperConfig"/>.</summary>
    public interface IMapperResolver
    {
        TDestination Map<TDestination>(object source);

        object Map(object source, object destination, Type sourceType, Type destinationType);
    }

    /// <summary>A set of mappings, registered as a service.</summary>
    public interface IMapperConfig
    {
    }
}
