/*
 * Settings for the traffic-flow publisher, which reads OutputTopic and UseMeasurementMatrix to
 * choose where and how to send.
 */
namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.Config
{
    public interface ITrafficCountToTrafficFlowExtensionConfig
    {
        bool Enabled { get; }
        string OutputTopic { get; }
        bool UseMeasurementMatrix { get; }
    }
}
