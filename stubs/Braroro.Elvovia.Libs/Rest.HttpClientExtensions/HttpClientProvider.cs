// Replaces the framework's shared HttpClient cache (not in the repo).
using System;
using System.Collections.Concurrent;
using System.Net.Http;

namespace Rest.HttpClientExtensions
{
    public class HttpClientProviderOptions
    {
        public HttpClientProviderOptions(string tag, Uri baseAddress, TimeSpan timeout, HttpMessageHandler handler = null)
        {
            Tag = tag;
            BaseAddress = baseAddress;
            Timeout = timeout;
            Handler = handler;
        }

        public string Tag { get; }

        public Uri BaseAddress { get; }

        public TimeSpan Timeout { get; }

        /// <summary>The handler to send with; null for the default one.</summary>
        public HttpMessageHandler Handler { get; }
    }

    /// <summary>One HttpClient per tag, made on first use and kept.</summary>
    public class HttpClientProvider
    {
        private readonly ConcurrentDictionary<string, Lazy<HttpClient>> clients = new ConcurrentDictionary<string, Lazy<HttpClient>>();

        public static HttpClientProvider Instance { get; } = new HttpClientProvider();

        public HttpClient GetOrAdd(string tag, Func<string, HttpClientProviderOptions> options)
        {
            return clients.GetOrAdd(tag, t => new Lazy<HttpClient>(() =>
            {
                var o = options(t);
                return new HttpClient(o.Handler ?? new HttpClientHandler()) { BaseAddress = o.BaseAddress, Timeout = o.Timeout };
            })).Value;
        }
    }
}
