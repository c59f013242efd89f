// Replaces the framework's REST client settings (not in the repo).
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;

namespace Braroro.Elvovia.TC.Libs.Rest.Microsoft.Config
{
    public class RestClientConfiguration : IRestClientConfiguration
    {
        public string BaseAddress { get; set; }

        public int Timeout { get; set; } = 100;

        public bool BypassHttps { get; set; }

        public bool UseGzipAutomaticDecompression { get; set; }
    }
}
