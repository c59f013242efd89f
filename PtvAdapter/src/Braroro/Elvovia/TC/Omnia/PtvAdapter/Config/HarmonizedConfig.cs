namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    using System;
    using Libs.Abstractions;
    using Libs.Abstractions.Config;
    using Libs.Abstractions.Extensions;
    using Libs.Abstractions.Util;

    [ConfigSection("HarmonizedTask")]
    public class HarmonizedConfig : IHarmonizedConfig
    {
        public TimerOptions Timer { get; set; }

        public bool Enabled { get; set; }

        public string[] Queues { get; set; }

        public string LogResponseFile { get; set; }

        public string QueueRealTime { get; set; }

        public string QueueRecovery { get; set; }

        //Desfase de la respuesta una vez llamado el Pulling
        public int RequestIntervalOffset { get; set; }

        //Al iniciar la app por defecto NO recibiremos el intervalo
        public bool DisableIntervalSpecification { get; set; }

        public string LogResponseTimesFile { get; set; }

        /// <summary>
        /// Obtiene un rango de petición con un pulling a la respuesta tomando en cuenta el Tiempo,Intervalo y Offset.
        /// </summary>
        /// <returns>La fecha actual de la petición y el intervalo calculado en base al desfase de la respuesta.</returns>
        public (DateTime requestTime, DateTime? intervalStart, DateTime? intervalEnd, DateTime? intervalWhenRequestMade) GetRequestInterval()
        {
            var requestTime = Clock.Now;

            // The three interval values come back null in this mode.
            if (this.DisableIntervalSpecification)
            {
                return (requestTime, null, null, null);
            }

            // hacer un request a Ptv para obtener los Harmonized Requests
            // el offset se usa porque el partner request lo envio antes a la cola de memoria y luego pasa por los servicios de adaptadores antes de llegar a PTV
            var intervalEnd = requestTime.SubtractSeconds(this.RequestIntervalOffset);
            // Example: now 10:05:00, offset 30 s and a 300000 ms timer give intervalEnd 10:04:30
            // and intervalStart 10:00:30. The added minute shortens the window to four minutes.
            var intervalStart = intervalEnd.SubtractMilliseconds(this.Timer.GetInterval()).AddMinutes(1);

            //La hora en que se hace el request dedebe de ser igual o menor al intervalEnd
            var intervalWhenRequestMade = intervalEnd.SubtractMinutes(1);

            return (requestTime, intervalStart, intervalEnd, intervalWhenRequestMade);
        }
    }
}
