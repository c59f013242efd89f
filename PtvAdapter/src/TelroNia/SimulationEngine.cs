namespace TelroNia
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class SimulationEngine {
        
        private int statusField;

        private ServiceException serviceExceptionField;

        private int messageField;

        private System.DateTime timeToNextSimField;

        private long initField;

        private long lastDayField;

        private string actionField;

        private long endsField;

        private string simtField;

        private double progressField;

        private string sdayField;

        private SimulationGroup[] simulationGroupField;

        private string appNameField;

        /// <remarks/>
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        /// <remarks/>
        public ServiceException ServiceException {
            get {
                return this.serviceExceptionField;
            }
            set {
                this.serviceExceptionField = value;
            }
        }

        /// <remarks/>
        public int Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime TimeToNextSim {
            get {
                return this.timeToNextSimField;
            }
            set {
                this.timeToNextSimField = value;
            }
        }

        /// <remarks/>
        public long init {
            get {
                return this.initField;
            }
            set {
                this.initField = value;
            }
        }

        /// <remarks/>
        public long lastDay {
            get {
                return this.lastDayField;
            }
            set {
                this.lastDayField = value;
            }
        }

        /// <remarks/>
        public string Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }

        /// <remarks/>
        public long ends {
            get {
                return this.endsField;
            }
            set {
                this.endsField = value;
            }
        }

        /// <remarks/>
        public string simt {
            get {
                return this.simtField;
            }
            set {
                this.simtField = value;
            }
        }

        /// <remarks/>
        public double Progress {
            get {
                return this.progressField;
            }
            set {
                this.progressField = value;
            }
        }

        /// <remarks/>
        public string sday {
            get {
                return this.sdayField;
            }
            set {
                this.sdayField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("simulationGroup")]
        public SimulationGroup[] simulationGroup {
            get {
                return this.simulationGroupField;
            }
            set {
                this.simulationGroupField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string appName {
            get {
                return this.appNameField;
            }
            set {
                this.appNameField = value;
            }
        }
    }
}
