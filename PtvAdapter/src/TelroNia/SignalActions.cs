namespace TelroNia {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class DynamicInterStageProgram : DynamicSignalProgramInsert {

        private GreenIntervalTiming[] greenIntervalTimingField;

        /// <remarks/>
        [XmlElementAttribute("greenIntervalTiming")]
        public GreenIntervalTiming[] greenIntervalTiming {
            get {
                return this.greenIntervalTimingField;
            }
            set {
                this.greenIntervalTimingField = value;
            }
        }
    }

    /// <summary>
    /// Element order as ControllerCycleExtensions writes greenIntervalTiming.
    /// </summary>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class GreenIntervalTiming {

        private int signalizationObjectIDField;

        private int greenStartTimeField;

        /// <remarks/>
        public int signalizationObjectID {
            get {
                return this.signalizationObjectIDField;
            }
            set {
                this.signalizationObjectIDField = value;
            }
        }

        /// <remarks/>
        public int greenStartTime {
            get {
                return this.greenStartTimeField;
            }
            set {
                this.greenStartTimeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class DynamicStageProgram : DynamicSignalProgramInsert {
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class DynamicSignalGroupProgram : DynamicSignalProgramInsert {
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [XmlIncludeAttribute(typeof(TurnSignalAction))]
    [XmlIncludeAttribute(typeof(StreetSignalAction))]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public abstract partial class SignalSimpleAction : SignalOperatorAction {
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class TurnSignalAction : SignalSimpleAction {
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [XmlIncludeAttribute(typeof(SignalGroupAction))]
    [XmlIncludeAttribute(typeof(SignalStageAction))]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public abstract partial class SignalElaborateAction : SignalOperatorAction {
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class SignalGroupAction : SignalElaborateAction {
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class SignalStageAction : SignalElaborateAction {
    }
}
