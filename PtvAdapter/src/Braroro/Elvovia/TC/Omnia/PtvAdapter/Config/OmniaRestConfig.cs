/*
 * Extends the library REST client configuration, tagged RestClient, with one extra request
 * definition named Events.
 */
using Braroro.Elvovia.TC.Libs.Rest.Microsoft;
using Braroro.Elvovia.TC.Libs.Rest.Microsoft.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("RestClient")]
    public class OmniaRestConfig : RestClientConfiguration
    {
        public RestRequest Events { get; set; }
    }
}
