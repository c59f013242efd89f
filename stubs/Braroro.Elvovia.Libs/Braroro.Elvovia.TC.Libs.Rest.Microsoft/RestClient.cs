// Replaces the framework's REST client (not in the repo) with HttpClient.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Braroro.Elvovia.TC.Libs.Abstractions.Rest;

namespace Braroro.Elvovia.TC.Libs.Rest.Microsoft
{
    /// <summary>
    /// A request; also bound from settings (<c>{"EndPoint": "events", "Method": "GET"}</c>).
    /// </summary>
    public class RestRequest : IRestRequest
    {
        private readonly List<KeyValuePair<string, string>> query = new List<KeyValuePair<string, string>>();
        private readonly List<string> accept = new List<string>();
        private HttpContent content;

        public string EndPoint { get; set; }

        public RestMethod Method { get; set; } = RestMethod.GET;

        public void AddContent(IDictionary<string, string> form) => content = new FormUrlEncodedContent(form);

        public void AddContent(string body, RestContentType contentType, RestEncoding encoding)
        {
            content = new StringContent(body ?? string.Empty, encoding == RestEncoding.UTF8 ? Encoding.UTF8 : new UTF8Encoding(false), MediaType(contentType));
        }

        public void AddParameters(IDictionary<string, string> parameters) => query.AddRange(parameters ?? new Dictionary<string, string>());

        public void AddParameter(string name, string value) => query.Add(new KeyValuePair<string, string>(name, value));

        public void AddHeaderAccept(RestContentType contentType) => accept.Add(MediaType(contentType));

        internal HttpRequestMessage ToMessage(string baseAddress)
        {
            var uri = (baseAddress ?? string.Empty).TrimEnd('/') + "/" + (EndPoint ?? string.Empty).TrimStart('/');
            if (query.Count > 0)
            {
                uri += (uri.Contains('?') ? "&" : "?") + string.Join("&", query.Select(p => $"{Uri.EscapeDataString(p.Key)}={Uri.EscapeDataString(p.Value ?? string.Empty)}"));
            }

            var message = new HttpRequestMessage(new HttpMethod(Method.ToString()), uri) { Content = content };
            accept.ForEach(a => message.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(a)));
            return message;
        }

        private static string MediaType(RestContentType contentType) => contentType switch
        {
            RestContentType.Application_JSON => "application/json",
            RestContentType.Text_Plain => "text/plain",
            RestContentType.Text_CSV => "text/csv",
            _ => "application/xml",
        };
    }

    public class RestClient : IRestClient
    {
        private static readonly ConcurrentDictionary<string, HttpClient> Clients = new ConcurrentDictionary<string, HttpClient>();
        private IRestClientConfiguration configuration;

        public RestClient(IRestClientConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public string BaseAddress => configuration?.BaseAddress;

        public Task<IRestRequest> CreateRequestAsync(string endpoint, RestMethod method)
            => Task.FromResult<IRestRequest>(new RestRequest { EndPoint = endpoint, Method = method });

        public IRestResponse SendRequest(IRestRequest request) => SendRequestAsync(request).GetAwaiter().GetResult();

        public async Task<IRestResponse> SendRequestAsync(IRestRequest request)
        {
            using var message = ((RestRequest)request).ToMessage(BaseAddress);
            using var response = await Client().SendAsync(message);
            return new RestResponse(response.StatusCode, await response.Content.ReadAsByteArrayAsync());
        }

        public void Switch(IRestClientConfiguration configuration) => this.configuration = configuration;

        private HttpClient Client()
        {
            var config = configuration;
            return Clients.GetOrAdd($"{config.Timeout}|{config.BypassHttps}|{config.UseGzipAutomaticDecompression}", _ =>
            {
                var handler = new HttpClientHandler
                {
                    AutomaticDecompression = config.UseGzipAutomaticDecompression ? DecompressionMethods.GZip : DecompressionMethods.None,
                };
                if (config.BypassHttps)
                {
                    handler.ServerCertificateCustomValidationCallback = HttpClientHandler.DangerousAcceptAnyServerCertificateValidator;
                }

                return new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(config.Timeout > 0 ? config.Timeout : 100) };
            });
        }

        private sealed class RestResponse : IRestResponse, IRestContent
        {
            private readonly byte[] body;

            public RestResponse(HttpStatusCode statusCode, byte[] body)
            {
                StatusCode = statusCode;
                this.body = body;
            }

            public HttpStatusCode StatusCode { get; }

            public IRestContent Content => this;

            public string ReadAsString() => Encoding.UTF8.GetString(body);

            public byte[] ReadAsByteArray() => body;

            public override string ToString() => ReadAsString();
        }
    }
}
