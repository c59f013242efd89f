namespace TelroNia
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class ControllerDiagnosticsData {
        
        private int statusCodeField;

        private int signalProgramIdField;

        private bool signalProgramIdFieldSpecified;

        private int overrideField;

        private bool overrideFieldSpecified;

private int cycleTimeField;

        private bool cycleTimeFieldSpecified;

        private int cycleOffsetField;

        private bool cycleOffsetFieldSpecified;

        private int controllerIdField;

        /// <remarks/>
        public int statusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }

        /// <remarks/>
        public int signalProgramId {
            get {
                return this.signalProgramIdField;
            }
            set {
                this.signalProgramIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signalProgramIdSpecified {
            get {
                return this.signalProgramIdFieldSpecified;
            }
            set {
                this.signalProgramIdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int @override {
            get {
                return this.overrideField;
            }
            set {
                this.overrideField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overrideSpecified {
            get {
                return this.overrideFieldSpecified;
            }
            set {
                this.overrideFieldSpecified = value;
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
        public int cycleOffset {
            get {
                return this.cycleOffsetField;
            }
            set {
                this.cycleOffsetField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cycleOffsetSpecified {
            get {
                return this.cycleOffsetFieldSpecified;
            }
            set {
                this.cycleOffsetFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int controllerId {
            get {
                return this.controllerIdField;
            }
            set {
                this.controllerIdField = value;
            }
        }
    }
}
