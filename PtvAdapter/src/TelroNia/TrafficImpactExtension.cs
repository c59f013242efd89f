namespace TelroNia
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://briveren.com/datex2/ext")]
    public partial class TrafficImpactExtension {
        
        private string capacityAbsoluteField;

        private float greenShareField;

        private bool greenShareFieldSpecified;

        private float velocityAbsoluteField;

        private bool velocityAbsoluteFieldSpecified;

        private float velocityRelativeField;

        private bool velocityRelativeFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string capacityAbsolute {
            get {
                return this.capacityAbsoluteField;
            }
            set {
                this.capacityAbsoluteField = value;
            }
        }

        /// <remarks/>
        public float greenShare {
            get {
                return this.greenShareField;
            }
            set {
                this.greenShareField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool greenShareSpecified {
            get {
                return this.greenShareFieldSpecified;
            }
            set {
                this.greenShareFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float velocityAbsolute {
            get {
                return this.velocityAbsoluteField;
            }
            set {
                this.velocityAbsoluteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool velocityAbsoluteSpecified {
            get {
                return this.velocityAbsoluteFieldSpecified;
            }
            set {
                this.velocityAbsoluteFieldSpecified = value;
            }
        }

        /// <remarks/>
        public float velocityRelative {
            get {
                return this.velocityRelativeField;
            }
            set {
                this.velocityRelativeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool velocityRelativeSpecified {
            get {
                return this.velocityRelativeFieldSpecified;
            }
            set {
                this.velocityRelativeFieldSpecified = value;
            }
        }
    }
}
