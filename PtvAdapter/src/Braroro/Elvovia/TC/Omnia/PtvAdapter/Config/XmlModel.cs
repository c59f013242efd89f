/*
 * Names the two XML model kinds that IXmlModelRepository.Load accepts.
 */
namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Config
{
    public enum XmlModel
    {
        DynamicInterstage,

        StageTiming,
    }
}
