using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    /// <summary>
    /// Adapter-wide settings: the XML model templates and the KPI type to measurement file.
    /// </summary>
    public interface IAdapterConfig
    {
        /// <summary>
        /// File path for each XML model kind.
        /// </summary>
        Dictionary<XmlModel, string> XmlModels { get; }

        string KpiTypeToMeasurementFile { get; }
    }
}
