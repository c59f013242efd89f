namespace TelroNia {
    using Braroro.Elvovia.TC.Omnia.PtvAdapter.PtvDataModels.Xsd.Classes;

    /// <summary>
    /// Hand-written part of the generated Linear: a Linear located on a PTV street arc.
    /// </summary>
    public partial class Linear {

        public Linear() {
        }

        /// <summary>
        /// Puts the template's StreetLocationTDE element (streetID, tailStreetNodeID) into linearExtension.
        /// </summary>
        public Linear(StreetLocationTDETemplate template) {
            this.linearExtensionField = new _ExtensionType {
                Any = new System.Xml.XmlElement[] { template.TransformXmlElement() }
            };
        }
    }
}
