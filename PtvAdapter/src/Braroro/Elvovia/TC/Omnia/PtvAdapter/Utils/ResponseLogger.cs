using Braroro.Elvovia.Libs.IO;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;
using System;
using System.Threading.Tasks;
using System.Xml;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
    /// <summary>
    /// Logs the response content into the proper file in string or xml format.
    /// </summary>
    class ResponseLogger : IResponseLogger
    {
        private readonly IFileHelper fileHelper;
        private readonly IHarmonizedConfig config;

        /// <summary>
        /// Initializes a new instance of <see cref="ResponseLogger"/> class.
        /// </summary>
        /// <param name="fileHelper">The file helper.</param>
        /// <param name="config">The config.</param>
        public ResponseLogger(IFileHelper fileHelper, IHarmonizedConfig config)
        {
            this.fileHelper = fileHelper ?? throw new ArgumentNullException(nameof(fileHelper));
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        /// <summary>
        /// Saves the harmonized content and appends its request, publication and creation times to the times file
        /// </summary>
        /// <param name="xml">The harmonized xml.</param>
        /// <param name="requestTime">Time when request is performed</param>
        public void LogHarmonized(XmlDocument xml, DateTime requestTime)
        {
            // The work runs on a separate task that is not awaited, so the caller returns before
            // the files are written and any exception inside is not seen by the caller.
            Task.Run(() =>
            {
                if (!string.IsNullOrEmpty(config.LogResponseFile))
                {
                    xml.Save(config.LogResponseFile);
                }

                // The times line is written only when the times file is configured and both
                // timestamps parse; the fixed child indexes assume the second child of the root
                // holds publicationTime and its own second child holds creationTime.
                if (!string.IsNullOrEmpty(config.LogResponseTimesFile) &&
                    DateTime.TryParse(xml.DocumentElement.ChildNodes[1].Attributes["publicationTime"].InnerText, out DateTime publicationTime) &&
                    DateTime.TryParse(xml.DocumentElement.ChildNodes[1].ChildNodes[1].Attributes["creationTime"].InnerText, out DateTime creationTime))
                {
                    // Only requestTime is converted to local time; the parsed publication and
                    // creation times are written as they parse, and creationTime uses slashes in
                    // its date.
                    fileHelper.WriteToFile(config.LogResponseTimesFile, WriteMode.Append, $"requestTime={requestTime.ToLocalTime():yyyy-MM-dd HH:mm:ss}," +
                                                                                          $"publicationTime={publicationTime:yyyy-MM-dd HH:mm:ss}," +
                                                                                          $"creationTime={creationTime:yyyy/MM/dd HH:mm:ss}" + Environment.NewLine);
                }
            });
        }
    }
}
