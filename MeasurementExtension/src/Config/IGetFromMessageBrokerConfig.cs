/*
 * Settings for reading from the message broker: an enabled flag and a settable list of queue
 * strings.
 */
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config
{
    public interface IGetFromMessageBrokerConfig
    {
        bool Enabled { get; }
        List<string> Queues { get; set; }
    }
}
