// Namespaces of the framework that the services import but take no type from; a namespace exists only with a type in it.
namespace Braroro.Elvovia.TC.Libs.Abstractions.Attributes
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
