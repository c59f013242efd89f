namespace TelroNia {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public class SimulationParameters {
        
        private string assignmentTypeField;
        
        private int numberOfIterationField;
        
        private bool warmStartField;
        
        private bool scenarioEventsOnlyField;
        
        private bool useTrafficstateField;
        
        private System.DateTime startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private System.DateTime endTimeField;
        
        private bool endTimeFieldSpecified;
        
        public SimulationParameters() {
            this.warmStartField = false;
            this.scenarioEventsOnlyField = true;
            this.useTrafficstateField = true;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string assignmentType {
            get {
                return this.assignmentTypeField;
            }
            set {
                this.assignmentTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfIteration {
            get {
                return this.numberOfIterationField;
            }
            set {
                this.numberOfIterationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool warmStart {
            get {
                return this.warmStartField;
            }
            set {
                this.warmStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool scenarioEventsOnly {
            get {
                return this.scenarioEventsOnlyField;
            }
            set {
                this.scenarioEventsOnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool useTrafficstate {
            get {
                return this.useTrafficstateField;
            }
            set {
                this.useTrafficstateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime endTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified {
            get {
                return this.endTimeFieldSpecified;
            }
            set {
                this.endTimeFieldSpecified = value;
            }
        }
    }
}
