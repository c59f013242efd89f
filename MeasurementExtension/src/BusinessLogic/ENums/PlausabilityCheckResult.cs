/*
 * Four outcomes a plausibility check can report, covering counter increments, resets and threshold
 * breaches.
 */
namespace Braroro.Elvovia.TC.Omnia.MeasurementExtension.BusinessLogic.ENums
{
    public enum PlausabilityCheckResult
    {
        NotPlausibleNoIncrement,
        PlausibleIncrement,
        ExceedThresholdNotPlausible,
        PlausibleResetCounter

    }
}
