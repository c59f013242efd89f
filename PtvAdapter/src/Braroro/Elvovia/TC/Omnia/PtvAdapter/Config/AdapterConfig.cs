/*
 * Holds adapter settings tagged PtvAdapter: one string per XmlModel key and a separate
 * KpiTypeToMeasurementFile setting.
 */
using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    [ConfigSection("PtvAdapter")]
    public class AdapterConfig : IAdapterConfig
    {
        public Dictionary<XmlModel, string> XmlModels { get; set; }
        public string KpiTypeToMeasurementFile { get; set; }
    }
}
