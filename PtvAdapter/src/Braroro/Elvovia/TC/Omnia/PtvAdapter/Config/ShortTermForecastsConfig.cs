using Braroro.Elvovia.TC.Libs.Abstractions;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Extensions;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("ShortTermForecastsTask")]
    public class ShortTermForecastsConfig : IShortTermForecastsConfig
    {
        public TimerOptions Timer { get; set; }
        public bool Enabled { get; set; }

        //Para mensajes de treengine
        public string QueueAssigned { get; set; }

        public string KpiQueue { get; set; }
        public string QueueRealTime { get; set; }
        public string LogResponseFile { get; set; }
        public string QueueRecovery { get; set; }
        public int RequestTaskShortTermForecasts { get; set; }
        public int RequestPeriod { get; set; }

        /// <summary>
        /// Obtiene o establece los milisegundos de espera entre, el, pedido a short term forecasting y 
        /// el pedido a los kpi's simulados.
        /// </summary>
        public int MillisecondsToWaitToAskKPI { get; set; }

        public TimerOptions TimerWriteKpi { get; set; }

        /// <summary>
        /// Gets or sets the queue where messages need to be sent to be saved into database
        /// This is the only service that interacts with TreSide to save data shared between all actors
        /// </summary>
        /// <value>
        /// The queue simulated.
        /// </value>
        public string QueueSimulated { get; set; }
    }
}
