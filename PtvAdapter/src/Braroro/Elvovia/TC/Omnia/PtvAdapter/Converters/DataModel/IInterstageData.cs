namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel
{
    /// <summary>
    /// Marks an interstage record that the converter returns for a controller.
    /// </summary>
    internal interface IInterstageData
    {
    }
}
