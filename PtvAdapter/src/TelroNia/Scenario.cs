namespace TelroNia
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class Scenario {
        
        private D2LogicalModel d2EnvelopeField;

        private int[] kpiIDsField;

        private int idnoField;

        private bool idnoFieldSpecified;

        private string descriptionField;

        private int activeField;

        public Scenario() {
            this.activeField = 0;
        }

        /// <remarks/>
        public D2LogicalModel d2Envelope {
            get {
                return this.d2EnvelopeField;
            }
            set {
                this.d2EnvelopeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("kpiId", IsNullable=false)]
        public int[] kpiIDs {
            get {
                return this.kpiIDsField;
            }
            set {
                this.kpiIDsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int idno {
            get {
                return this.idnoField;
            }
            set {
                this.idnoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idnoSpecified {
            get {
                return this.idnoFieldSpecified;
            }
            set {
                this.idnoFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
    }
}
