namespace TelroNia
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class Simulation {
        
        private Scenario[] scenarioField;

        private int idnoField;

        private bool idnoFieldSpecified;

        private string descriptionField;

        private System.DateTime instField;

        private bool instFieldSpecified;

        private int dayTypeField;

        private bool dayTypeFieldSpecified;

        private bool baseField;

        private System.DateTime simulationStartField;

        private bool simulationStartFieldSpecified;

        private System.DateTime simulationPeriodStartField;

        private bool simulationPeriodStartFieldSpecified;

        private System.DateTime simulationPeriodEndField;

        private bool simulationPeriodEndFieldSpecified;

        private string applicationNameField;

        private string simulationGroupField;

        private int statusField;

        private bool statusFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("scenario")]
        public Scenario[] scenario {
            get {
                return this.scenarioField;
            }
            set {
                this.scenarioField = value;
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
        public System.DateTime inst {
            get {
                return this.instField;
            }
            set {
                this.instField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instSpecified {
            get {
                return this.instFieldSpecified;
            }
            set {
                this.instFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int dayType {
            get {
                return this.dayTypeField;
            }
            set {
                this.dayTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dayTypeSpecified {
            get {
                return this.dayTypeFieldSpecified;
            }
            set {
                this.dayTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool @base {
            get {
                return this.baseField;
            }
            set {
                this.baseField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime simulationStart {
            get {
                return this.simulationStartField;
            }
            set {
                this.simulationStartField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool simulationStartSpecified {
            get {
                return this.simulationStartFieldSpecified;
            }
            set {
                this.simulationStartFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime simulationPeriodStart {
            get {
                return this.simulationPeriodStartField;
            }
            set {
                this.simulationPeriodStartField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool simulationPeriodStartSpecified {
            get {
                return this.simulationPeriodStartFieldSpecified;
            }
            set {
                this.simulationPeriodStartFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime simulationPeriodEnd {
            get {
                return this.simulationPeriodEndField;
            }
            set {
                this.simulationPeriodEndField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool simulationPeriodEndSpecified {
            get {
                return this.simulationPeriodEndFieldSpecified;
            }
            set {
                this.simulationPeriodEndFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string applicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string simulationGroup {
            get {
                return this.simulationGroupField;
            }
            set {
                this.simulationGroupField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
    }
}
