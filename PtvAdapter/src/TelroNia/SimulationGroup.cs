namespace TelroNia
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class SimulationGroup {
        
        private Simulation[] simulationField;

        private SimulationParameters simulationParametersField;

        private int idnoField;

        private bool idnoFieldSpecified;

        private string userField;

        private bool publicVisibilityField;

        private string descriptionField;

        private int statusField;

        private System.DateTime timestampField;

        private bool timestampFieldSpecified;

        public SimulationGroup() {
            this.publicVisibilityField = true;
            this.statusField = 0;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("simulation")]
        public Simulation[] simulation {
            get {
                return this.simulationField;
            }
            set {
                this.simulationField = value;
            }
        }

        /// <remarks/>
        public SimulationParameters simulationParameters {
            get {
                return this.simulationParametersField;
            }
            set {
                this.simulationParametersField = value;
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
        public string user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool publicVisibility {
            get {
                return this.publicVisibilityField;
            }
            set {
                this.publicVisibilityField = value;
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
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timestampSpecified {
            get {
                return this.timestampFieldSpecified;
            }
            set {
                this.timestampFieldSpecified = value;
            }
        }
    }
}
