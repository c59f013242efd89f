using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;
using System.Linq;
using System.Net;
using System.Xml;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    internal static class ResponseExtensions
    {
        /// <summary>
        /// Returns null when the status is not accepted, so callers must check before use.
        /// </summary>
        public static XmlDocument ToXmlDocument(this IRestResponse response, int[] validStatusCodes = null)
        {
            if (IsValid(response, validStatusCodes))
            {
                var doc = new XmlDocument();
                // A missing Content passes null to LoadXml, which throws; a body that is not
                // well-formed XML throws too.
                doc.LoadXml(response.Content?.ReadAsString());
                return doc;
            }

            return null;
        }

        public static bool IsValid(this IRestResponse response, int[] validStatusCodes = null)
        {
            // Codes in validStatusCodes are accepted on top of 200, 202 and 204, never instead of
            // them. A null response throws on the cast here when validStatusCodes is given, before
            // the null-conditional below is reached.
            return validStatusCodes?.Contains((int)response.StatusCode) == true
                || response?.StatusCode switch
                {
                    HttpStatusCode.OK
                    or HttpStatusCode.Accepted
                    or HttpStatusCode.NoContent => true,
                    _ => false
                };
        }
    }
}
