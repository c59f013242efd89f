// Replaces the platform's measurement data-access agent interface (not in the repo).
namespace Braroro.Elvovia.TC.Libs.DataLayer.Measuring
{
    /// <summary>Access to the measurement database; the adapter only writes to it in bulk, through ISqlServerLink.</summary>
    public interface IMeasurementAgent
    {
    }

    /// <summary>Stand-in: the measurement tables are written through the SQL link stand-in.</summary>
    public class MeasurementAgent : IMeasurementAgent
    {
    }
}
