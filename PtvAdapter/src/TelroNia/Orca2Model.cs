namespace TelroNia {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Names the code does not show are in the plain xsd.exe form: root element = type name, in the
    /// orca2 namespace of the other orca2 classes; "exchange" as in DATEX II. "payloadPublication" with a
    /// publicationTime attribute is what MidTermForecastsTask and ResponseLogger read from PTV replies.
    /// Simple values are attributes, as in the other orca2 classes.
    /// </summary>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    [XmlRootAttribute(Namespace="http://briveren.com/orca2/1", IsNullable=false)]
    public partial class Orca2Model {

        private object[] itemsField;

        /// <remarks/>
        [XmlElementAttribute("exchange", typeof(Exchange1))]
        [XmlElementAttribute("payloadPublication", typeof(_PayloadPublication))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(TypeName="Exchange", Namespace="http://briveren.com/orca2/1")]
    public partial class Exchange1 {

        private string providerField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string provider {
            get {
                return this.providerField;
            }
            set {
                this.providerField = value;
            }
        }
    }

    /// <summary>
    /// Base of the orca2 publications (as its MetaInfo type name implies); written as payloadPublication with xsi:type.
    /// </summary>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [XmlIncludeAttribute(typeof(ScenarioManagement))]
    [XmlIncludeAttribute(typeof(SimulationPayload))]
    [XmlIncludeAttribute(typeof(MeasuredPublication))]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public abstract partial class _PayloadPublication {

        private _PayloadPublicationMetaInfo metaInfoField;

        private DateTime publicationTimeField;

        /// <remarks/>
        public _PayloadPublicationMetaInfo MetaInfo {
            get {
                return this.metaInfoField;
            }
            set {
                this.metaInfoField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public DateTime publicationTime {
            get {
                return this.publicationTimeField;
            }
            set {
                this.publicationTimeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class _PayloadPublicationMetaInfo {

        private LocationUsedTDE locationUsedField;

        /// <remarks/>
        public LocationUsedTDE LocationUsed {
            get {
                return this.locationUsedField;
            }
            set {
                this.locationUsedField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class LocationUsedTDE {

        private TDELocationType typeField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public TDELocationType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class ScenarioManagement : _PayloadPublication {

        private Scenario[] scenarioField;

        /// <remarks/>
        [XmlElementAttribute("scenario")]
        public Scenario[] scenario {
            get {
                return this.scenarioField;
            }
            set {
                this.scenarioField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class SimulationPayload : _PayloadPublication {

        private SimulationGroup[] simulationGroupField;

        /// <remarks/>
        [XmlElementAttribute("simulationGroup")]
        public SimulationGroup[] simulationGroup {
            get {
                return this.simulationGroupField;
            }
            set {
                this.simulationGroupField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class MeasuredPublication : _PayloadPublication {

        private MeasuredData[] measuredDataField;

        /// <remarks/>
        [XmlElementAttribute("measuredData")]
        public MeasuredData[] measuredData {
            get {
                return this.measuredDataField;
            }
            set {
                this.measuredDataField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class MeasuredData {

        private _Traffic[] trafficElementField;

        private DateTime creationTimeField;

        private bool creationTimeFieldSpecified;

        /// <remarks/>
        [XmlElementAttribute("trafficElement")]
        public _Traffic[] trafficElement {
            get {
                return this.trafficElementField;
            }
            set {
                this.trafficElementField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public DateTime creationTime {
            get {
                return this.creationTimeField;
            }
            set {
                this.creationTimeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool creationTimeSpecified {
            get {
                return this.creationTimeFieldSpecified;
            }
            set {
                this.creationTimeFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// strt and fsnd are long, like StreetLocationTDETemplate and Utils.TrafficElement.
    /// </summary>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class StreetTraffic : _Traffic {

        private long strtField;

        private long fsndField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public long strt {
            get {
                return this.strtField;
            }
            set {
                this.strtField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public long fsnd {
            get {
                return this.fsndField;
            }
            set {
                this.fsndField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class PLOCTraffic : _Traffic {
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://briveren.com/orca2/1")]
    public partial class OpenLRTraffic : _Traffic {
    }
}
