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
    public partial class AbnormalTraffic : SituationRecord {

        private AbnormalTrafficTypeEnum abnormalTrafficTypeField;

        private bool abnormalTrafficTypeFieldSpecified;

        private RelativeTrafficFlowEnum relativeTrafficFlowField;

        private bool relativeTrafficFlowFieldSpecified;

        private TrafficTrendTypeEnum trafficTrendTypeField;

        private bool trafficTrendTypeFieldSpecified;

        /// <remarks/>
        public AbnormalTrafficTypeEnum abnormalTrafficType {
            get {
                return this.abnormalTrafficTypeField;
            }
            set {
                this.abnormalTrafficTypeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool abnormalTrafficTypeSpecified {
            get {
                return this.abnormalTrafficTypeFieldSpecified;
            }
            set {
                this.abnormalTrafficTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public RelativeTrafficFlowEnum relativeTrafficFlow {
            get {
                return this.relativeTrafficFlowField;
            }
            set {
                this.relativeTrafficFlowField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool relativeTrafficFlowSpecified {
            get {
                return this.relativeTrafficFlowFieldSpecified;
            }
            set {
                this.relativeTrafficFlowFieldSpecified = value;
            }
        }

        /// <remarks/>
        public TrafficTrendTypeEnum trafficTrendType {
            get {
                return this.trafficTrendTypeField;
            }
            set {
                this.trafficTrendTypeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool trafficTrendTypeSpecified {
            get {
                return this.trafficTrendTypeFieldSpecified;
            }
            set {
                this.trafficTrendTypeFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Accident : SituationRecord {

        private AccidentTypeEnum[] accidentTypeField;

        /// <remarks/>
        [XmlElementAttribute("accidentType")]
        public AccidentTypeEnum[] accidentType {
            get {
                return this.accidentTypeField;
            }
            set {
                this.accidentTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class AnimalPresenceObstruction : SituationRecord {

        private AnimalPresenceTypeEnum animalPresenceTypeField;

        /// <remarks/>
        public AnimalPresenceTypeEnum animalPresenceType {
            get {
                return this.animalPresenceTypeField;
            }
            set {
                this.animalPresenceTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class AuthorityOperation : SituationRecord {

        private AuthorityOperationTypeEnum authorityOperationTypeField;

        /// <remarks/>
        public AuthorityOperationTypeEnum authorityOperationType {
            get {
                return this.authorityOperationTypeField;
            }
            set {
                this.authorityOperationTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class CarParks : SituationRecord {

        private CarParkStatusEnum carParkStatusField;

        private bool carParkStatusFieldSpecified;

        /// <remarks/>
        public CarParkStatusEnum carParkStatus {
            get {
                return this.carParkStatusField;
            }
            set {
                this.carParkStatusField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool carParkStatusSpecified {
            get {
                return this.carParkStatusFieldSpecified;
            }
            set {
                this.carParkStatusFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Conditions : SituationRecord {

        private DrivingConditionTypeEnum drivingConditionTypeField;

        private bool drivingConditionTypeFieldSpecified;

        /// <remarks/>
        public DrivingConditionTypeEnum drivingConditionType {
            get {
                return this.drivingConditionTypeField;
            }
            set {
                this.drivingConditionTypeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool drivingConditionTypeSpecified {
            get {
                return this.drivingConditionTypeFieldSpecified;
            }
            set {
                this.drivingConditionTypeFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class ConstructionWorks : SituationRecord {

        private Subjects subjectsField;

        private ConstructionWorkTypeEnum constructionWorkTypeField;

        private bool constructionWorkTypeFieldSpecified;

        /// <remarks/>
        public Subjects subjects {
            get {
                return this.subjectsField;
            }
            set {
                this.subjectsField = value;
            }
        }

        /// <remarks/>
        public ConstructionWorkTypeEnum constructionWorkType {
            get {
                return this.constructionWorkTypeField;
            }
            set {
                this.constructionWorkTypeField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool constructionWorkTypeSpecified {
            get {
                return this.constructionWorkTypeFieldSpecified;
            }
            set {
                this.constructionWorkTypeFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class DisturbanceActivity : SituationRecord {

        private DisturbanceActivityTypeEnum disturbanceActivityTypeField;

        /// <remarks/>
        public DisturbanceActivityTypeEnum disturbanceActivityType {
            get {
                return this.disturbanceActivityTypeField;
            }
            set {
                this.disturbanceActivityTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class EnvironmentalObstruction : SituationRecord {

        private EnvironmentalObstructionTypeEnum environmentalObstructionTypeField;

        /// <remarks/>
        public EnvironmentalObstructionTypeEnum environmentalObstructionType {
            get {
                return this.environmentalObstructionTypeField;
            }
            set {
                this.environmentalObstructionTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class EquipmentOrSystemFault : SituationRecord {

        private EquipmentOrSystemFaultTypeEnum equipmentOrSystemFaultTypeField;

        private EquipmentOrSystemTypeEnum faultyEquipmentOrSystemTypeField;

        /// <remarks/>
        public EquipmentOrSystemFaultTypeEnum equipmentOrSystemFaultType {
            get {
                return this.equipmentOrSystemFaultTypeField;
            }
            set {
                this.equipmentOrSystemFaultTypeField = value;
            }
        }

        /// <remarks/>
        public EquipmentOrSystemTypeEnum faultyEquipmentOrSystemType {
            get {
                return this.faultyEquipmentOrSystemTypeField;
            }
            set {
                this.faultyEquipmentOrSystemTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class GeneralNetworkManagement : SituationRecord {

        private GeneralNetworkManagementTypeEnum generalNetworkManagementTypeField;

        /// <remarks/>
        public GeneralNetworkManagementTypeEnum generalNetworkManagementType {
            get {
                return this.generalNetworkManagementTypeField;
            }
            set {
                this.generalNetworkManagementTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class GeneralObstruction : SituationRecord {

        private ObstructionTypeEnum[] obstructionTypeField;

        /// <remarks/>
        [XmlElementAttribute("obstructionType")]
        public ObstructionTypeEnum[] obstructionType {
            get {
                return this.obstructionTypeField;
            }
            set {
                this.obstructionTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class InfrastructureDamageObstruction : SituationRecord {

        private InfrastructureDamageTypeEnum infrastructureDamageTypeField;

        /// <remarks/>
        public InfrastructureDamageTypeEnum infrastructureDamageType {
            get {
                return this.infrastructureDamageTypeField;
            }
            set {
                this.infrastructureDamageTypeField = value;
            }
        }
    }

    /// <summary>
    /// roadworksDuration and roadworksScale have no Specified flag: the code sets them without one.
    /// </summary>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class MaintenanceWorks : SituationRecord {

        private RoadworksDurationEnum roadworksDurationField;

        private RoadworksScaleEnum roadworksScaleField;

        private MaintenanceVehicles maintenanceVehiclesField;

        private RoadMaintenanceTypeEnum[] roadMaintenanceTypeField;

        /// <remarks/>
        public RoadworksDurationEnum roadworksDuration {
            get {
                return this.roadworksDurationField;
            }
            set {
                this.roadworksDurationField = value;
            }
        }

        /// <remarks/>
        public RoadworksScaleEnum roadworksScale {
            get {
                return this.roadworksScaleField;
            }
            set {
                this.roadworksScaleField = value;
            }
        }

        /// <remarks/>
        public MaintenanceVehicles maintenanceVehicles {
            get {
                return this.maintenanceVehiclesField;
            }
            set {
                this.maintenanceVehiclesField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute("roadMaintenanceType")]
        public RoadMaintenanceTypeEnum[] roadMaintenanceType {
            get {
                return this.roadMaintenanceTypeField;
            }
            set {
                this.roadMaintenanceTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class NonWeatherRelatedRoadConditions : SituationRecord {

        private NonWeatherRelatedRoadConditionTypeEnum[] nonWeatherRelatedRoadConditionTypeField;

        /// <remarks/>
        [XmlElementAttribute("nonWeatherRelatedRoadConditionType")]
        public NonWeatherRelatedRoadConditionTypeEnum[] nonWeatherRelatedRoadConditionType {
            get {
                return this.nonWeatherRelatedRoadConditionTypeField;
            }
            set {
                this.nonWeatherRelatedRoadConditionTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class OperatorAction : SituationRecord {

        private string actionPlanIdentifierField;

        /// <remarks/>
        public string actionPlanIdentifier {
            get {
                return this.actionPlanIdentifierField;
            }
            set {
                this.actionPlanIdentifierField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class PoorEnvironmentConditions : SituationRecord {

        private PoorEnvironmentTypeEnum[] poorEnvironmentTypeField;

        /// <remarks/>
        [XmlElementAttribute("poorEnvironmentType")]
        public PoorEnvironmentTypeEnum[] poorEnvironmentType {
            get {
                return this.poorEnvironmentTypeField;
            }
            set {
                this.poorEnvironmentTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class PublicEvent : SituationRecord {

        private PublicEventTypeEnum publicEventTypeField;

        /// <remarks/>
        public PublicEventTypeEnum publicEventType {
            get {
                return this.publicEventTypeField;
            }
            set {
                this.publicEventTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class ReroutingManagement : SituationRecord {

        private GroupOfLocations[] alternativeRouteField;

        /// <remarks>DATEX II types this Itinerary; the code only looks for ItineraryByIndexedLocations.</remarks>
        [XmlElementAttribute("alternativeRoute")]
        public GroupOfLocations[] alternativeRoute {
            get {
                return this.alternativeRouteField;
            }
            set {
                this.alternativeRouteField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class RoadOrCarriagewayOrLaneManagement : SituationRecord {

        private RoadOrCarriagewayOrLaneManagementTypeEnum roadOrCarriagewayOrLaneManagementTypeField;

        /// <remarks/>
        public RoadOrCarriagewayOrLaneManagementTypeEnum roadOrCarriagewayOrLaneManagementType {
            get {
                return this.roadOrCarriagewayOrLaneManagementTypeField;
            }
            set {
                this.roadOrCarriagewayOrLaneManagementTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class RoadsideServiceDisruption : SituationRecord {

        private RoadsideServiceDisruptionTypeEnum[] roadsideServiceDisruptionTypeField;

        /// <remarks/>
        [XmlElementAttribute("roadsideServiceDisruptionType")]
        public RoadsideServiceDisruptionTypeEnum[] roadsideServiceDisruptionType {
            get {
                return this.roadsideServiceDisruptionTypeField;
            }
            set {
                this.roadsideServiceDisruptionTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class TransitInformation : SituationRecord {

        private string journeyReferenceField;

        private TransitServiceInformationEnum transitServiceInformationField;

        /// <remarks/>
        public string journeyReference {
            get {
                return this.journeyReferenceField;
            }
            set {
                this.journeyReferenceField = value;
            }
        }

        /// <remarks/>
        public TransitServiceInformationEnum transitServiceInformation {
            get {
                return this.transitServiceInformationField;
            }
            set {
                this.transitServiceInformationField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VehicleObstruction : SituationRecord {

        private VehicleObstructionTypeEnum vehicleObstructionTypeField;

        /// <remarks/>
        public VehicleObstructionTypeEnum vehicleObstructionType {
            get {
                return this.vehicleObstructionTypeField;
            }
            set {
                this.vehicleObstructionTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class WeatherRelatedRoadConditions : SituationRecord {

        private WeatherRelatedRoadConditionTypeEnum[] weatherRelatedRoadConditionTypeField;

        /// <remarks/>
        [XmlElementAttribute("weatherRelatedRoadConditionType")]
        public WeatherRelatedRoadConditionTypeEnum[] weatherRelatedRoadConditionType {
            get {
                return this.weatherRelatedRoadConditionTypeField;
            }
            set {
                this.weatherRelatedRoadConditionTypeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class WinterDrivingManagement : SituationRecord {

        private WinterEquipmentManagementTypeEnum winterEquipmentManagementTypeField;

        private VehicleCharacteristics[] forVehiclesWithCharacteristicsOfField;

        /// <remarks/>
        public WinterEquipmentManagementTypeEnum winterEquipmentManagementType {
            get {
                return this.winterEquipmentManagementTypeField;
            }
            set {
                this.winterEquipmentManagementTypeField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute("forVehiclesWithCharacteristicsOf")]
        public VehicleCharacteristics[] forVehiclesWithCharacteristicsOf {
            get {
                return this.forVehiclesWithCharacteristicsOfField;
            }
            set {
                this.forVehiclesWithCharacteristicsOfField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Subjects {

        private SubjectTypeOfWorksEnum subjectTypeOfWorksField;

        /// <remarks/>
        public SubjectTypeOfWorksEnum subjectTypeOfWorks {
            get {
                return this.subjectTypeOfWorksField;
            }
            set {
                this.subjectTypeOfWorksField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class MaintenanceVehicles {

        private MaintenanceVehicleActionsEnum[] maintenanceVehicleActionsField;

        /// <remarks/>
        [XmlElementAttribute("maintenanceVehicleActions")]
        public MaintenanceVehicleActionsEnum[] maintenanceVehicleActions {
            get {
                return this.maintenanceVehicleActionsField;
            }
            set {
                this.maintenanceVehicleActionsField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VehicleCharacteristics {

        private VehicleEquipmentEnum vehicleEquipmentField;

        private bool vehicleEquipmentFieldSpecified;

        /// <remarks/>
        public VehicleEquipmentEnum vehicleEquipment {
            get {
                return this.vehicleEquipmentField;
            }
            set {
                this.vehicleEquipmentField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool vehicleEquipmentSpecified {
            get {
                return this.vehicleEquipmentFieldSpecified;
            }
            set {
                this.vehicleEquipmentFieldSpecified = value;
            }
        }
    }
}
