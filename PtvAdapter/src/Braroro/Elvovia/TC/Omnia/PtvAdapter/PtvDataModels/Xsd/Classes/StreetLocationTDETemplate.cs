namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.PtvDataModels.Xsd.Classes
{
    using System.Xml;

    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "17.0.0.0")]
    public class StreetLocationTDETemplate : StreetLocationTDETemplateBase
    {
        public StreetLocationTDETemplate()
        {
        }

        public StreetLocationTDETemplate(long streetID, long tailStreetNodeID)
        {
            StreetID = streetID;
            TailStreetNodeID = tailStreetNodeID;
        }

        public long StreetID { get; set; }
        public long TailStreetNodeID { get; set; }

        public virtual string TransformText()
        {
            Write("<linearLocationTDE xsi:type=\"StreetLocationTDE\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://datex2.eu/schema/2/2_0\">\r\n\t<streetID>");
            Write(ToStringHelper.ToStringWithCulture(StreetID));
            Write("</streetID>\r\n\t<tailStreetNodeID>");
            Write(ToStringHelper.ToStringWithCulture(TailStreetNodeID));
            Write("</tailStreetNodeID>\r\n</linearLocationTDE>");
            return GenerationEnvironment.ToString();
        }

        public XmlElement TransformXmlElement()
        {
            string xmlText = TransformText();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlText);
            return doc.DocumentElement;
        }

    }
}
