// Namespaces of the framework that the services import but take no type from; a namespace exists only with a type in it.
namespace Braroro.Elvovia.TC.Libs.Abstractions.Attributes
{
    internal static class NamespaceMarker
    {
    }
}

namespace Braroro.Elvovia.TC.Libs.Abstractions.Configuration
{
    internal static class NamespaceMarker
    {
    }
}

namespace Braroro.Elvovia.TC.Libs.Abstractions.Hosting
{
    internal static class NamespaceMarker
    {
    }
}

namespace Braroro.Elvovia.TC.Libs.DataAccess.Connectors
{
    internal static class NamespaceMarker
    {
    }
}

namespace Braroro.Elvovia.TC.Libs.DataAccess.Drivers.SqlServerClient
{
    internal static class NamespaceMarker
    {
    }
}

namespace Braroro.Elvovia.TC.Libs.DataLayer.Omnia
{
    internal static class NamespaceMarker
    {
    }
}

namespace Braroro.Elvovia.TC.Libs.Hosting.AspNetCore.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Braroro.Elvovia.TC.Libs.MemoryStorage
{
    internal static class NamespaceMarker
    {
    }
}

namespace Braroro.Elvovia.TC.Libs.MicroserviceChassis.DeMultiplexer
{
    internal static class NamespaceMarker
    {
    }
}
