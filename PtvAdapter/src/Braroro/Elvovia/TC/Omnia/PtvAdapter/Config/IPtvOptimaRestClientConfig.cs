using Braroro.Elvovia.TC.Libs.Abstractions.Rest;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    /// <summary>
    /// REST client settings for the forecasting service: the login credentials and the endpoint
    /// paths.
    /// </summary>
    public interface IPtvOptimaRestClientConfig : IRestClientConfiguration
    {
        string Username { get; }

        /// <summary>
        /// Encrypted; the client decrypts it before logging in.
        /// </summary>
        string Password { get; }

        int MaxAttempts { get; }

        PtvOptimaRestEndPoints EndPoints { get; }
    }
}
