namespace TelroNia {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// payloadPublication is declared as SituationPublication, the only publication the adapter
    /// builds or reads (callers index payloadPublication.situation), so it is written without xsi:type.
    /// </summary>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [XmlRootAttribute("d2LogicalModel", Namespace="http://datex2.eu/schema/2/2_0", IsNullable=false)]
    public partial class D2LogicalModel {

        private Exchange exchangeField;

        private SituationPublication payloadPublicationField;

        private string modelBaseVersionField;

        public D2LogicalModel() {
            this.modelBaseVersionField = "2";
        }

        /// <remarks/>
        public Exchange exchange {
            get {
                return this.exchangeField;
            }
            set {
                this.exchangeField = value;
            }
        }

        /// <remarks/>
        public SituationPublication payloadPublication {
            get {
                return this.payloadPublicationField;
            }
            set {
                this.payloadPublicationField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string modelBaseVersion {
            get {
                return this.modelBaseVersionField;
            }
            set {
                this.modelBaseVersionField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Exchange {

        private string clientIdentificationField;

        private InternationalIdentifier supplierIdentificationField;

        /// <remarks/>
        public string clientIdentification {
            get {
                return this.clientIdentificationField;
            }
            set {
                this.clientIdentificationField = value;
            }
        }

        /// <remarks/>
        public InternationalIdentifier supplierIdentification {
            get {
                return this.supplierIdentificationField;
            }
            set {
                this.supplierIdentificationField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class InternationalIdentifier {

        private CountryEnum countryField;

        private string nationalIdentifierField;

        /// <remarks/>
        public CountryEnum country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }

        /// <remarks/>
        public string nationalIdentifier {
            get {
                return this.nationalIdentifierField;
            }
            set {
                this.nationalIdentifierField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public abstract partial class PayloadPublication {

        private DateTime publicationTimeField;

        private InternationalIdentifier publicationCreatorField;

        private string langField;

        /// <remarks/>
        public DateTime publicationTime {
            get {
                return this.publicationTimeField;
            }
            set {
                this.publicationTimeField = value;
            }
        }

        /// <remarks/>
        public InternationalIdentifier publicationCreator {
            get {
                return this.publicationCreatorField;
            }
            set {
                this.publicationCreatorField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class SituationPublication : PayloadPublication {

        private Situation[] situationField;

        private _SituationPublicationExtensionType situationPublicationExtensionField;

        /// <remarks/>
        [XmlElementAttribute("situation")]
        public Situation[] situation {
            get {
                return this.situationField;
            }
            set {
                this.situationField = value;
            }
        }

        /// <remarks/>
        public _SituationPublicationExtensionType situationPublicationExtension {
            get {
                return this.situationPublicationExtensionField;
            }
            set {
                this.situationPublicationExtensionField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _SituationPublicationExtensionType {

        private SignalOperatorAction[] signalActionPublicationField;

        /// <remarks>Items are signalOperatorAction elements, as in the StageTiming and interstage templates.</remarks>
        [XmlArrayItemAttribute("signalOperatorAction", IsNullable=false)]
        public SignalOperatorAction[] signalActionPublication {
            get {
                return this.signalActionPublicationField;
            }
            set {
                this.signalActionPublicationField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Situation {

        private HeaderInformation headerInformationField;

        private SituationRecord[] situationRecordField;

        private string idField;

        private string versionField;

        /// <remarks/>
        public HeaderInformation headerInformation {
            get {
                return this.headerInformationField;
            }
            set {
                this.headerInformationField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute("situationRecord")]
        public SituationRecord[] situationRecord {
            get {
                return this.situationRecordField;
            }
            set {
                this.situationRecordField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class HeaderInformation {

        private ConfidentialityValueEnum confidentialityField;

        private InformationStatusEnum informationStatusField;

        /// <remarks/>
        public ConfidentialityValueEnum confidentiality {
            get {
                return this.confidentialityField;
            }
            set {
                this.confidentialityField = value;
            }
        }

        /// <remarks/>
        public InformationStatusEnum informationStatus {
            get {
                return this.informationStatusField;
            }
            set {
                this.informationStatusField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [XmlIncludeAttribute(typeof(AbnormalTraffic))]
    [XmlIncludeAttribute(typeof(Accident))]
    [XmlIncludeAttribute(typeof(AnimalPresenceObstruction))]
    [XmlIncludeAttribute(typeof(AuthorityOperation))]
    [XmlIncludeAttribute(typeof(CarParks))]
    [XmlIncludeAttribute(typeof(Conditions))]
    [XmlIncludeAttribute(typeof(ConstructionWorks))]
    [XmlIncludeAttribute(typeof(DisturbanceActivity))]
    [XmlIncludeAttribute(typeof(EnvironmentalObstruction))]
    [XmlIncludeAttribute(typeof(EquipmentOrSystemFault))]
    [XmlIncludeAttribute(typeof(GeneralNetworkManagement))]
    [XmlIncludeAttribute(typeof(GeneralObstruction))]
    [XmlIncludeAttribute(typeof(InfrastructureDamageObstruction))]
    [XmlIncludeAttribute(typeof(MaintenanceWorks))]
    [XmlIncludeAttribute(typeof(NonWeatherRelatedRoadConditions))]
    [XmlIncludeAttribute(typeof(OperatorAction))]
    [XmlIncludeAttribute(typeof(PoorEnvironmentConditions))]
    [XmlIncludeAttribute(typeof(PublicEvent))]
    [XmlIncludeAttribute(typeof(ReroutingManagement))]
    [XmlIncludeAttribute(typeof(RoadOrCarriagewayOrLaneManagement))]
    [XmlIncludeAttribute(typeof(RoadsideServiceDisruption))]
    [XmlIncludeAttribute(typeof(TransitInformation))]
    [XmlIncludeAttribute(typeof(VehicleObstruction))]
    [XmlIncludeAttribute(typeof(WeatherRelatedRoadConditions))]
    [XmlIncludeAttribute(typeof(WinterDrivingManagement))]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public abstract partial class SituationRecord {

        private DateTime situationRecordCreationTimeField;

        private DateTime situationRecordVersionTimeField;

        private ProbabilityOfOccurrenceEnum probabilityOfOccurrenceField;

        private SeverityEnum severityField;

        private bool severityFieldSpecified;

        private Source sourceField;

        private Impact impactField;

        private GroupOfLocations groupOfLocationsField;

        private string idField;

        private string versionField;

        /// <remarks/>
        public DateTime situationRecordCreationTime {
            get {
                return this.situationRecordCreationTimeField;
            }
            set {
                this.situationRecordCreationTimeField = value;
            }
        }

        /// <remarks/>
        public DateTime situationRecordVersionTime {
            get {
                return this.situationRecordVersionTimeField;
            }
            set {
                this.situationRecordVersionTimeField = value;
            }
        }

        /// <remarks/>
        public ProbabilityOfOccurrenceEnum probabilityOfOccurrence {
            get {
                return this.probabilityOfOccurrenceField;
            }
            set {
                this.probabilityOfOccurrenceField = value;
            }
        }

        /// <remarks/>
        public SeverityEnum severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool severitySpecified {
            get {
                return this.severityFieldSpecified;
            }
            set {
                this.severityFieldSpecified = value;
            }
        }

        /// <remarks/>
        public Source source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }

        /// <remarks/>
        public Impact impact {
            get {
                return this.impactField;
            }
            set {
                this.impactField = value;
            }
        }

        /// <remarks/>
        public GroupOfLocations groupOfLocations {
            get {
                return this.groupOfLocationsField;
            }
            set {
                this.groupOfLocationsField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Source {

        private MultilingualString sourceNameField;

        /// <remarks/>
        public MultilingualString sourceName {
            get {
                return this.sourceNameField;
            }
            set {
                this.sourceNameField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class MultilingualString {

        private MultilingualStringValue[] valuesField;

        /// <remarks/>
        [XmlArrayItemAttribute("value", IsNullable=false)]
        public MultilingualStringValue[] values {
            get {
                return this.valuesField;
            }
            set {
                this.valuesField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class MultilingualStringValue {

        private string valueField;

        /// <remarks/>
        [XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Impact {

        private string numberOfLanesRestrictedField;

        private string numberOfOperationalLanesField;

        private TrafficConstrictionTypeEnum trafficConstrictionTypeField;

        private bool trafficConstrictionTypeFieldSpecified;

        private Delays delaysField;

        private _ExtensionType impactExtensionField;

        /// <remarks/>
        [XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numberOfLanesRestricted {
            get {
                return this.numberOfLanesRestrictedField;
            }
            set {
                this.numberOfLanesRestrictedField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numberOfOperationalLanes {
            get {
                return this.numberOfOperationalLanesField;
            }
            set {
                this.numberOfOperationalLanesField = value;
            }
        }

        /// <remarks/>
        public TrafficConstrictionTypeEnum trafficConstrictionType {
            get {
                return this.trafficConstrictionTypeField;
            }
            set {
                this.trafficConstrictionTypeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool trafficConstrictionTypeSpecified {
            get {
                return this.trafficConstrictionTypeFieldSpecified;
            }
            set {
                this.trafficConstrictionTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public Delays delays {
            get {
                return this.delaysField;
            }
            set {
                this.delaysField = value;
            }
        }

        /// <remarks/>
        public _ExtensionType impactExtension {
            get {
                return this.impactExtensionField;
            }
            set {
                this.impactExtensionField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Delays {

        private DelaysTypeEnum delaysTypeField;

        private bool delaysTypeFieldSpecified;

        /// <remarks/>
        public DelaysTypeEnum delaysType {
            get {
                return this.delaysTypeField;
            }
            set {
                this.delaysTypeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool delaysTypeSpecified {
            get {
                return this.delaysTypeFieldSpecified;
            }
            set {
                this.delaysTypeFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _ExtensionType {

        private System.Xml.XmlElement[] anyField;

        /// <remarks/>
        [XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _PeriodExtensionType {
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [XmlIncludeAttribute(typeof(TimePeriodByHour))]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public abstract partial class TimePeriodOfDay {
    }
}
