/*
 * Builds an XmlDocument holding one linearLocationTDE element of xsi:type StreetLocationTDE in the
 * DATEX II namespace, with the street id and tail street node id as child text.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Datex2
{
    using System.Xml;
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.Events;

    internal class XmlDocumentLinearLocationExtensionBuilder : IXmlDocumentLinearLocationExtensionBuilder
    {
        public XmlDocument BuildXmlDocumentLinearLocationTDE(
            string streetId,
            string tailStreetNode
            )
        {
            // Both arguments are inserted as-is into the markup. LoadXml throws XmlException
            // whenever the resulting text is not well-formed.
            string linearLocationTDE = @$"
                            <linearLocationTDE xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:type=""StreetLocationTDE"" xmlns=""http://datex2.eu/schema/2/2_0"">
                                <streetID>{streetId}</streetID>
                                <tailStreetNodeID >{tailStreetNode}</tailStreetNodeID >
                            </linearLocationTDE>
            ";

            var document = new XmlDocument();
            document.LoadXml(linearLocationTDE);

            return document;
        }
    }
}
