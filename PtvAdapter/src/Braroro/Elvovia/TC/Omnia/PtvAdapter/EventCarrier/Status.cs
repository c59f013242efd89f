namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.EventCarrier
{
    /// <summary>
    /// Status of a simulation group as the forecasting service reports it in the status attribute
    /// of simulationGroup. A new group is pushed with status 0, so SIMULATED is a later value;
    /// the reader only compares the number with it.
    /// </summary>
    internal enum Status
    {
        SIMULATED = 1,
    }
}
