namespace TelroNia
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class StreetLocationTDE : LinearLocationTDE {
        
        private int streetIDField;

        private int tailStreetNodeIDField;

        private double fromProgressiveField;

        private bool fromProgressiveFieldSpecified;

        private double toProgressiveField;

        private bool toProgressiveFieldSpecified;

        /// <remarks/>
        public int streetID {
            get {
                return this.streetIDField;
            }
            set {
                this.streetIDField = value;
            }
        }

        /// <remarks/>
        public int tailStreetNodeID {
            get {
                return this.tailStreetNodeIDField;
            }
            set {
                this.tailStreetNodeIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double fromProgressive {
            get {
                return this.fromProgressiveField;
            }
            set {
                this.fromProgressiveField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fromProgressiveSpecified {
            get {
                return this.fromProgressiveFieldSpecified;
            }
            set {
                this.fromProgressiveFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double toProgressive {
            get {
                return this.toProgressiveField;
            }
            set {
                this.toProgressiveField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toProgressiveSpecified {
            get {
                return this.toProgressiveFieldSpecified;
            }
            set {
                this.toProgressiveFieldSpecified = value;
            }
        }
    }
}
