/*
 * Settings tagged RestServer: listening port, whether HTTPS and authentication are used, the
 * certificate path and password, and a response log file.
 */
using Braroro.Elvovia.TC.Libs.Abstractions.Config;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("RestServer")]
    public class KestrelConfig : IKestrelConfig
    {
        public bool UseHttps { get; set; }
        public int Port { get; set; }
        public string HttpsCertificatePath { get; set; }
        public string HttpsCertificatePassword { get; set; }
        public bool UseAuthentication { get; set; }
        public string LogResponseFile { get; set; }
    }
}
