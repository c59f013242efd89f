namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    using Libs.Abstractions.Config;
    using Libs.Abstractions.Util;

    [ConfigSection("ANPRSenderTask")]
    public class AnprSenderConfig : IAnprSenderConfig
    {
        public TimerOptions Timer { get; set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// Queues this task consumes plate observations from.
        /// </summary>
        public string[] Queues { get; set; }

        public string LogRequestFile { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of Plate Observations that can be post to PTV in a single request.
        /// </summary>
        /// <value>
        /// The maximum number of Plate Observations that can be post to PTV in a single request.
        /// </value>
        public int MaxPlatesToSend { get; set; }
    }
}
