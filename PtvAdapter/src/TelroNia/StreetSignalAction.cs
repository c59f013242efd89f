namespace TelroNia
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class StreetSignalAction : SignalSimpleAction {
        
        private StreetLocationTDE streetLocationField;

        private double greenShareField;

        private bool greenShareFieldSpecified;

        private int cycleTimeField;

        private bool cycleTimeFieldSpecified;

        /// <remarks/>
        public StreetLocationTDE streetLocation {
            get {
                return this.streetLocationField;
            }
            set {
                this.streetLocationField = value;
            }
        }

        /// <remarks/>
        public double greenShare {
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
    }
}
