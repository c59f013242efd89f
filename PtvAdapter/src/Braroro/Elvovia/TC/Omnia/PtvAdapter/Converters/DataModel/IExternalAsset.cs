namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Converters.DataModel
{
    /// <summary>
    /// Marks a lookup record that names an asset by its external id; the converter keeps these
    /// records in its asset tables.
    /// </summary>
    internal interface IExternalAsset
    {
    }
}
