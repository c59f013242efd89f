/*
 * Builds a linear location extension XML document from a street id and tail street node.
 */
using System.Xml;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Events
{
    internal interface IXmlDocumentLinearLocationExtensionBuilder
    {
        XmlDocument BuildXmlDocumentLinearLocationTDE(string streetId, string tailStreetNode);
    }
}
