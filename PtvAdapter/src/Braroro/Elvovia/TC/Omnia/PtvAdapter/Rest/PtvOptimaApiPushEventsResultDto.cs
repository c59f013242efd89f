namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Rest
{
    /// <summary>
    /// This class encapsulates the result object of request presence incidents and cause to read by respective PTV_Optima API component
    /// </summary>
    public class PtvOptimaApiPushEventsResultDto
    {
        /// <summary>
        /// Seccessful push to optima api flag
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Optima Api Response Message
        /// </summary>
        public string Response { get; set; }
    }
}
