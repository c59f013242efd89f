// Replaces the framework's REST abstraction (not in the repo).
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace Braroro.Elvovia.TC.Libs.Abstractions.Rest
{
    public enum RestMethod
    {
        GET,
        POST,
        PUT,
        DELETE,
    }

    public enum RestContentType
    {
        Application_XML,
        Application_JSON,
        Text_Plain,
        Text_CSV,
    }

    public enum RestEncoding
    {
        UTF8,
        UTF8NoBOM,
    }

    /// <summary>Where and how a REST client connects.</summary>
    public interface IRestClientConfiguration
    {
        string BaseAddress { get; }

        /// <summary>Seconds.</summary>
        int Timeout { get; }

        /// <summary>Accept any server certificate.</summary>
        bool BypassHttps { get; }

        bool UseGzipAutomaticDecompression { get; }
    }

    public interface IRestRequest
    {
        /// <summary>Path relative to the client's base address.</summary>
        string EndPoint { get; }

        RestMethod Method { get; }

        /// <summary>A form-encoded body.</summary>
        void AddContent(IDictionary<string, string> form);

        void AddContent(string content, RestContentType contentType, RestEncoding encoding);

        /// <summary>Query parameters; null adds none.</summary>
        void AddParameters(IDictionary<string, string> parameters);

        void AddParameter(string name, string value);

        void AddHeaderAccept(RestContentType contentType);
    }

    public interface IRestContent
    {
        string ReadAsString();

        byte[] ReadAsByteArray();
    }

    public interface IRestResponse
    {
        HttpStatusCode StatusCode { get; }

        IRestContent Content { get; }
    }

    public interface IRestClient
    {
        string BaseAddress { get; }

        Task<IRestRequest> CreateRequestAsync(string endpoint, RestMethod method);

        IRestResponse SendRequest(IRestRequest request);

        Task<IRestResponse> SendRequestAsync(IRestRequest request);

        /// <summary>Points the client at another server.</summary>
        void Switch(IRestClientConfiguration configuration);
    }
}
