namespace TelroNia
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
	[XmlIncludeAttribute(typeof(DetectorTraffic))]
    [XmlIncludeAttribute(typeof(ClocTraffic))]
    [XmlIncludeAttribute(typeof(StreetTraffic))]
    [XmlIncludeAttribute(typeof(PLOCTraffic))]
    [XmlIncludeAttribute(typeof(OpenLRTraffic))]
    public abstract class _Traffic {
        
        private System.DateTime creationTimeField;
        
        private bool creationTimeFieldSpecified;
        
        private int instField;
        
        private bool instFieldSpecified;
        
        private System.DateTime startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private System.DateTime endTimeField;
        
        private bool endTimeFieldSpecified;
        
        private double spedField;
        
        private bool spedFieldSpecified;
        
        private int foreField;
        
        private bool foreFieldSpecified;
        
        private double flowField;
        
        private bool flowFieldSpecified;
        
        private double densField;
        
        private bool densFieldSpecified;
        
        private double timeField;
        
        private bool timeFieldSpecified;
        
        private double iflwField;
        
        private bool iflwFieldSpecified;
        
        private double oflwField;
        
        private bool oflwFieldSpecified;
        
        private double oucaField;
        
        private bool oucaFieldSpecified;
        
        private double quelField;
        
        private bool quelFieldSpecified;
        
        private double quenField;
        
        private bool quenFieldSpecified;
        
        private int estaField;
        
        private bool estaFieldSpecified;
        
        private double nvehField;
        
        private bool nvehFieldSpecified;
        
        private double storField;
        
        private bool storFieldSpecified;
        
        private double queuField;
        
        private bool queuFieldSpecified;
        
        private int istaField;
        
        private bool istaFieldSpecified;
        
        private int statusField;
        
        private bool statusFieldSpecified;
        
        private double baseSpeedField;
        
        private bool baseSpeedFieldSpecified;
        
        private double accuField;
        
        private bool accuFieldSpecified;
        
        private string tsysField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime creationTime {
            get {
                return this.creationTimeField;
            }
            set {
                this.creationTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool creationTimeSpecified {
            get {
                return this.creationTimeFieldSpecified;
            }
            set {
                this.creationTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int inst {
            get {
                return this.instField;
            }
            set {
                this.instField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool instSpecified {
            get {
                return this.instFieldSpecified;
            }
            set {
                this.instFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sped {
            get {
                return this.spedField;
            }
            set {
                this.spedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spedSpecified {
            get {
                return this.spedFieldSpecified;
            }
            set {
                this.spedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fore {
            get {
                return this.foreField;
            }
            set {
                this.foreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool foreSpecified {
            get {
                return this.foreFieldSpecified;
            }
            set {
                this.foreFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double flow {
            get {
                return this.flowField;
            }
            set {
                this.flowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flowSpecified {
            get {
                return this.flowFieldSpecified;
            }
            set {
                this.flowFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dens {
            get {
                return this.densField;
            }
            set {
                this.densField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool densSpecified {
            get {
                return this.densFieldSpecified;
            }
            set {
                this.densFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeSpecified {
            get {
                return this.timeFieldSpecified;
            }
            set {
                this.timeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double iflw {
            get {
                return this.iflwField;
            }
            set {
                this.iflwField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iflwSpecified {
            get {
                return this.iflwFieldSpecified;
            }
            set {
                this.iflwFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double oflw {
            get {
                return this.oflwField;
            }
            set {
                this.oflwField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool oflwSpecified {
            get {
                return this.oflwFieldSpecified;
            }
            set {
                this.oflwFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ouca {
            get {
                return this.oucaField;
            }
            set {
                this.oucaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool oucaSpecified {
            get {
                return this.oucaFieldSpecified;
            }
            set {
                this.oucaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double quel {
            get {
                return this.quelField;
            }
            set {
                this.quelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quelSpecified {
            get {
                return this.quelFieldSpecified;
            }
            set {
                this.quelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double quen {
            get {
                return this.quenField;
            }
            set {
                this.quenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quenSpecified {
            get {
                return this.quenFieldSpecified;
            }
            set {
                this.quenFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int esta {
            get {
                return this.estaField;
            }
            set {
                this.estaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool estaSpecified {
            get {
                return this.estaFieldSpecified;
            }
            set {
                this.estaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double nveh {
            get {
                return this.nvehField;
            }
            set {
                this.nvehField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nvehSpecified {
            get {
                return this.nvehFieldSpecified;
            }
            set {
                this.nvehFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double stor {
            get {
                return this.storField;
            }
            set {
                this.storField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storSpecified {
            get {
                return this.storFieldSpecified;
            }
            set {
                this.storFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double queu {
            get {
                return this.queuField;
            }
            set {
                this.queuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool queuSpecified {
            get {
                return this.queuFieldSpecified;
            }
            set {
                this.queuFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ista {
            get {
                return this.istaField;
            }
            set {
                this.istaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool istaSpecified {
            get {
                return this.istaFieldSpecified;
            }
            set {
                this.istaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double baseSpeed {
            get {
                return this.baseSpeedField;
            }
            set {
                this.baseSpeedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baseSpeedSpecified {
            get {
                return this.baseSpeedFieldSpecified;
            }
            set {
                this.baseSpeedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double accu {
            get {
                return this.accuField;
            }
            set {
                this.accuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accuSpecified {
            get {
                return this.accuFieldSpecified;
            }
            set {
                this.accuFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tsys {
            get {
                return this.tsysField;
            }
            set {
                this.tsysField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public class DetectorTraffic : _Traffic {
        
        private string codeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public class ClocTraffic : _Traffic {
        
        private int clocField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cloc {
            get {
                return this.clocField;
            }
            set {
                this.clocField = value;
            }
        }
    }
}
