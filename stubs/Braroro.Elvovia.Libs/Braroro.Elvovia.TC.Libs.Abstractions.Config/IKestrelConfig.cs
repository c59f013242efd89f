// Replaces the framework's web-host settings interface (not in the repo).
namespace Braroro.Elvovia.TC.Libs.Abstractions.Config
{
    /// <summary>Settings of the service's web host.</summary>
    public interface IKestrelConfig
    {
        /// <summary>The port the host listens on at 127.0.0.1.</summary>
        int Port { get; }

        bool UseHttps { get; }

        string HttpsCertificatePath { get; }

        string HttpsCertificatePassword { get; }
    }
}
