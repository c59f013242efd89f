using System;
using System.IO;
using System.Xml;
using Braroro.Elvovia.TC.Omnia.PtvAdapter.Config;

namespace Braroro.Elvovia.TC.Omnia.PtvAdapter.Utils
{
    /// <summary>
    /// Implements IXmlModelRepository
    /// Provides Xml models loaded from files. The files could be conifigured. The files should be in proper xml file.
    /// </summary>
    /// <seealso cref="IXmlModelRepository" />
    public class XmlModelRepository : IXmlModelRepository
    {
        private readonly IAdapterConfig config;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlModelRepository"/> class.
        /// </summary>
        /// <param name="config">The configuration.</param>
        public XmlModelRepository(IAdapterConfig config)
        {
            this.config = config ?? throw new ArgumentNullException(nameof(config));
        }

        /// <inheritdoc/>
        public XmlDocument Load(XmlModel model)
        {
            var xmlDoc = new XmlDocument();

            // An XmlModel with no configured file is rejected here, before any file access.
            if (!config.XmlModels.TryGetValue(model, out string modelFile))
            {
                throw new ArgumentException($"Invalid Xml model {model}");
            }

            // Missing or malformed files surface as the exceptions thrown by XmlDocument.Load.
            xmlDoc.Load(modelFile);
            return xmlDoc;
        }

        /// <inheritdoc/>
        public void Save(int controllerId, XmlDocument xmlDocument)
        {
            // The path is relative, so files land under the process working directory; Save
            // overwrites the previous file for the same controller.
            if (!Directory.Exists("Xml"))
            {
                Directory.CreateDirectory("Xml");
            }

            xmlDocument.Save($"Xml/Controller_{controllerId}.xml");
        }
    }
}
