namespace TelroNia
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class SignalControllerUpdate : SignalOperatorAction {
        
        private int controllerIDField;

        private int programIDField;

        private bool programIDFieldSpecified;

        private int cycleTimeField;

        private bool cycleTimeFieldSpecified;

        private int offsetField;

        private bool offsetFieldSpecified;

        /// <remarks/>
        public int controllerID {
            get {
                return this.controllerIDField;
            }
            set {
                this.controllerIDField = value;
            }
        }

        /// <remarks/>
        public int programID {
            get {
                return this.programIDField;
            }
            set {
                this.programIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool programIDSpecified {
            get {
                return this.programIDFieldSpecified;
            }
            set {
                this.programIDFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int cycleTime {
            get {
                return this.cycleTimeField;
            }
            set {
                this.cycleTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cycleTimeSpecified {
            get {
                return this.cycleTimeFieldSpecified;
            }
            set {
                this.cycleTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetSpecified {
            get {
                return this.offsetFieldSpecified;
            }
            set {
                this.offsetFieldSpecified = value;
            }
        }
    }
}
