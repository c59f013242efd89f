using Braroro.Elvovia.TC.Libs.Abstractions.Config;
using Braroro.Elvovia.TC.Libs.Abstractions.Util;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("MidTermForecastsTask")]
    public class MidTermForecastsConfig : IMidTermForecastsConfig
    {
        public TimerOptions Timer { get; set; }
        public bool Enabled { get; set; }
        /// <summary>
        /// Queue that receives live forecast results. Recovery data uses QueueRecovery.
        /// </summary>
        public string QueueRealTime { get; set; }
        public string QueueRecovery { get; set; }
        public string LogResponseFile { get; set; }

        /// <summary>
        /// Obtiene o establece el número de MTFs por cada petición al PTV 
        /// </summary>
        public int RequestNumberMidTermForecasts { get; set; }

        /// <summary>
        /// Obtiene o establece el periodo entre cada petición al PTV, 
        /// Se recomienda para el periodo del MTF KpiSimulation.Timer de este Microservicio.
        /// </summary>
        public int RequestPeriod { get; set; }

        /// <summary>
        /// Obtiene o establece el Minuto a partir del cual dentro del dia se mandarán los MTF's
        /// </summary>
        public int DailyMinutesToRun { get; set; }

        /// <summary>
        /// Obtiene o establece el número de minutos hacia adelante desde la hora del sistema para asignar a cada MTF del rango.
        /// </summary>
        public int MinutesToAskPerRequest { get; set; }
    }
}
