/*
 * Loads an XML model by kind and saves an XML document under a controller id.
 */
using System.Xml;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
    public interface IXmlModelRepository
    {
        XmlDocument Load(Config.XmlModel model);

        void Save(int controllerId, XmlDocument xmlDocument);
    }
}
