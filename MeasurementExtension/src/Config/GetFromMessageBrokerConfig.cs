/*
 * Settings class marked with the "GetFromMessageBroker" config section, holding an enabled flag
 * and a list of queue names.
 */
using System.Collections.Generic;
using Braroro.Elvovia.TC.Libs.Abstractions.Config;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config
{
    [ConfigSection("GetFromMessageBroker")]
    public class GetFromMessageBrokerConfig : IGetFromMessageBrokerConfig
    {
        public bool Enabled { get; set; }
        public List<string> Queues { get; set; }
    }
}
