namespace TelroNia
{
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class MeasuredDataPublication : PayloadPublication
    {
        
        private _MeasurementSiteTableVersionedReference measurementSiteTableReferenceField;
        
        private HeaderInformation headerInformationField;
        
        private SiteMeasurements[] siteMeasurementsField;
        
        private _ExtensionType measuredDataPublicationExtensionField;
        
        public _MeasurementSiteTableVersionedReference measurementSiteTableReference {
            get {
                return this.measurementSiteTableReferenceField;
            }
            set {
                this.measurementSiteTableReferenceField = value;
            }
        }
        
        public HeaderInformation headerInformation {
            get {
                return this.headerInformationField;
            }
            set {
                this.headerInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("siteMeasurements")]
        public SiteMeasurements[] siteMeasurements {
            get {
                return this.siteMeasurementsField;
            }
            set {
                this.siteMeasurementsField = value;
            }
        }
        
        public _ExtensionType measuredDataPublicationExtension {
            get {
                return this.measuredDataPublicationExtensionField;
            }
            set {
                this.measuredDataPublicationExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class SiteMeasurements
    {
        
        private _MeasurementSiteRecordVersionedReference measurementSiteReferenceField;
        
        private System.DateTime measurementTimeDefaultField;
        
        private _SiteMeasurementsIndexMeasuredValue[] measuredValueField;
        
        private _ExtensionType siteMeasurementsExtensionField;
        
        public _MeasurementSiteRecordVersionedReference measurementSiteReference {
            get {
                return this.measurementSiteReferenceField;
            }
            set {
                this.measurementSiteReferenceField = value;
            }
        }
        
        public System.DateTime measurementTimeDefault {
            get {
                return this.measurementTimeDefaultField;
            }
            set {
                this.measurementTimeDefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("measuredValue")]
        public _SiteMeasurementsIndexMeasuredValue[] measuredValue {
            get {
                return this.measuredValueField;
            }
            set {
                this.measuredValueField = value;
            }
        }
        
        public _ExtensionType siteMeasurementsExtension {
            get {
                return this.siteMeasurementsExtensionField;
            }
            set {
                this.siteMeasurementsExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class MeasuredValue
    {
        
        private MultilingualString measurementEquipmentTypeUsedField;
        
        private LocationCharacteristicsOverride locationCharacteristicsOverrideField;
        
        private MeasurementEquipmentFault[] measurementEquipmentFaultField;
        
        private BasicData basicDataField;
        
        private _ExtensionType measuredValueExtensionField;
        
        public MultilingualString measurementEquipmentTypeUsed {
            get {
                return this.measurementEquipmentTypeUsedField;
            }
            set {
                this.measurementEquipmentTypeUsedField = value;
            }
        }
        
        public LocationCharacteristicsOverride locationCharacteristicsOverride {
            get {
                return this.locationCharacteristicsOverrideField;
            }
            set {
                this.locationCharacteristicsOverrideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("measurementEquipmentFault")]
        public MeasurementEquipmentFault[] measurementEquipmentFault {
            get {
                return this.measurementEquipmentFaultField;
            }
            set {
                this.measurementEquipmentFaultField = value;
            }
        }
        
        public BasicData basicData {
            get {
                return this.basicDataField;
            }
            set {
                this.basicDataField = value;
            }
        }
        
        public _ExtensionType measuredValueExtension {
            get {
                return this.measuredValueExtensionField;
            }
            set {
                this.measuredValueExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class LocationCharacteristicsOverride
    {
        
        private LaneEnum measurementLanesOverrideField;
        
        private bool measurementLanesOverrideFieldSpecified;
        
        private bool reversedFlowField;
        
        private bool reversedFlowFieldSpecified;
        
        private _ExtensionType locationCharacteristicsOverrideExtensionField;
        
        public LaneEnum measurementLanesOverride {
            get {
                return this.measurementLanesOverrideField;
            }
            set {
                this.measurementLanesOverrideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measurementLanesOverrideSpecified {
            get {
                return this.measurementLanesOverrideFieldSpecified;
            }
            set {
                this.measurementLanesOverrideFieldSpecified = value;
            }
        }
        
        public bool reversedFlow {
            get {
                return this.reversedFlowField;
            }
            set {
                this.reversedFlowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reversedFlowSpecified {
            get {
                return this.reversedFlowFieldSpecified;
            }
            set {
                this.reversedFlowFieldSpecified = value;
            }
        }
        
        public _ExtensionType locationCharacteristicsOverrideExtension {
            get {
                return this.locationCharacteristicsOverrideExtensionField;
            }
            set {
                this.locationCharacteristicsOverrideExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class ParkingFacilityTable
    {
        
        private MultilingualString parkingFacilityTableNameField;
        
        private System.DateTime parkingFacilityTableVersionTimeField;
        
        private ParkingArea[] parkingAreaField;
        
        private ParkingFacility[] parkingFacilityField;
        
        private _ExtensionType parkingFacilityTableExtensionField;
        
        public MultilingualString parkingFacilityTableName {
            get {
                return this.parkingFacilityTableNameField;
            }
            set {
                this.parkingFacilityTableNameField = value;
            }
        }
        
        public System.DateTime parkingFacilityTableVersionTime {
            get {
                return this.parkingFacilityTableVersionTimeField;
            }
            set {
                this.parkingFacilityTableVersionTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parkingArea")]
        public ParkingArea[] parkingArea {
            get {
                return this.parkingAreaField;
            }
            set {
                this.parkingAreaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parkingFacility")]
        public ParkingFacility[] parkingFacility {
            get {
                return this.parkingFacilityField;
            }
            set {
                this.parkingFacilityField = value;
            }
        }
        
        public _ExtensionType parkingFacilityTableExtension {
            get {
                return this.parkingFacilityTableExtensionField;
            }
            set {
                this.parkingFacilityTableExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class ParkingArea
    {
        
        private MultilingualString parkingAreaNameField;
        
        private string totalParkingCapacityField;
        
        private string totalParkingCapacityLongTermField;
        
        private string totalParkingCapacityShortTermField;
        
        private Area areaField;
        
        private ParkingFacility[] parkingFacilityField;
        
        private _ExtensionType parkingAreaExtensionField;
        
        private string idField;
        
        private string versionField;
        
        public MultilingualString parkingAreaName {
            get {
                return this.parkingAreaNameField;
            }
            set {
                this.parkingAreaNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacity {
            get {
                return this.totalParkingCapacityField;
            }
            set {
                this.totalParkingCapacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacityLongTerm {
            get {
                return this.totalParkingCapacityLongTermField;
            }
            set {
                this.totalParkingCapacityLongTermField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacityShortTerm {
            get {
                return this.totalParkingCapacityShortTermField;
            }
            set {
                this.totalParkingCapacityShortTermField = value;
            }
        }
        
        public Area area {
            get {
                return this.areaField;
            }
            set {
                this.areaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parkingFacility")]
        public ParkingFacility[] parkingFacility {
            get {
                return this.parkingFacilityField;
            }
            set {
                this.parkingFacilityField = value;
            }
        }
        
        public _ExtensionType parkingAreaExtension {
            get {
                return this.parkingAreaExtensionField;
            }
            set {
                this.parkingAreaExtensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class ParkingFacility
    {
        
        private PaymentMethodForParkingEnum methodOfPaymentForParkingField;
        
        private bool methodOfPaymentForParkingFieldSpecified;
        
        private bool overnightParkingPermittedField;
        
        private bool overnightParkingPermittedFieldSpecified;
        
        private string parkingFaciIityIdentityField;
        
        private MultilingualString parkingFacilityAliasField;
        
        private string parkingFacilityDescriptionField;
        
        private ParkingFacilityLayoutEnum parkingFacilityLayoutField;
        
        private bool parkingFacilityLayoutFieldSpecified;
        
        private MultilingualString parkingFacilityNameField;
        
        private System.DateTime parkingFacilityRecordVersionTimeField;
        
        private ParkingFacilityTypeEnum parkingFacilityTypeField;
        
        private bool parkingFacilityTypeFieldSpecified;
        
        private string parkingFacilityUrlField;
        
        private bool parkingReservationServiceAvailableField;
        
        private bool parkingReservationServiceAvailableFieldSpecified;
        
        private bool picnicPermittedField;
        
        private bool picnicPermittedFieldSpecified;
        
        private string principalParkingCapacityField;
        
        private bool prohibitedForAnyHazardousMaterialLoadsField;
        
        private bool prohibitedForAnyHazardousMaterialLoadsFieldSpecified;
        
        private string totalParkingCapacityLongTermField;
        
        private string totalParkingCapacityShortTermField;
        
        private string totalParkingCapacityField;
        
        private _VmsUnitRecordVersionedReference[] vmsUnitUsedToManageParkingFacilityField;
        
        private OpeningTimes openingTimesField;
        
        private Location facilityLocationField;
        
        private Point[] entranceLocationField;
        
        private Point[] exitLocationField;
        
        private VehicleCharacteristics[] characteristicsOfPermittedVehiclesField;
        
        private VehicleCharacteristics[] characteristicsOfProhibitedVehiclesField;
        
        private HazardousMaterials[] prohibitedHazardousMaterialsField;
        
        private HazardousMaterials[] permittedHazardousMaterialsField;
        
        private ParkingCustomerFacilities parkingCustomerFacilitiesField;
        
        private ParkingTariffTable parkingTariffTableField;
        
        private ParkingFacilityConfiguration parkingFacilityConfigurationField;
        
        private ParkingFacilityAdditionalServices additionalServicesNot24hoursField;
        
        private Contact[] emergencyContactField;
        
        private Contact ownerField;
        
        private Contact[] operatorField;
        
        private Contact[] servicePartnerField;
        
        private _ParkingFacilityIndexAssignedParkingSpaces[] assignedParkingSpacesField;
        
        private TaggedValue[] carParkDetailsField;
        
        private TaggedValue[] nonParkingFacilitiesField;
        
        private ParkingFacilityAdditionalServices additionalServices24hoursField;
        
        private _ExtensionType parkingFacilityExtensionField;
        
        private string idField;
        
        private string versionField;
        
        public PaymentMethodForParkingEnum methodOfPaymentForParking {
            get {
                return this.methodOfPaymentForParkingField;
            }
            set {
                this.methodOfPaymentForParkingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool methodOfPaymentForParkingSpecified {
            get {
                return this.methodOfPaymentForParkingFieldSpecified;
            }
            set {
                this.methodOfPaymentForParkingFieldSpecified = value;
            }
        }
        
        public bool overnightParkingPermitted {
            get {
                return this.overnightParkingPermittedField;
            }
            set {
                this.overnightParkingPermittedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overnightParkingPermittedSpecified {
            get {
                return this.overnightParkingPermittedFieldSpecified;
            }
            set {
                this.overnightParkingPermittedFieldSpecified = value;
            }
        }
        
        public string parkingFaciIityIdentity {
            get {
                return this.parkingFaciIityIdentityField;
            }
            set {
                this.parkingFaciIityIdentityField = value;
            }
        }
        
        public MultilingualString parkingFacilityAlias {
            get {
                return this.parkingFacilityAliasField;
            }
            set {
                this.parkingFacilityAliasField = value;
            }
        }
        
        public string parkingFacilityDescription {
            get {
                return this.parkingFacilityDescriptionField;
            }
            set {
                this.parkingFacilityDescriptionField = value;
            }
        }
        
        public ParkingFacilityLayoutEnum parkingFacilityLayout {
            get {
                return this.parkingFacilityLayoutField;
            }
            set {
                this.parkingFacilityLayoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkingFacilityLayoutSpecified {
            get {
                return this.parkingFacilityLayoutFieldSpecified;
            }
            set {
                this.parkingFacilityLayoutFieldSpecified = value;
            }
        }
        
        public MultilingualString parkingFacilityName {
            get {
                return this.parkingFacilityNameField;
            }
            set {
                this.parkingFacilityNameField = value;
            }
        }
        
        public System.DateTime parkingFacilityRecordVersionTime {
            get {
                return this.parkingFacilityRecordVersionTimeField;
            }
            set {
                this.parkingFacilityRecordVersionTimeField = value;
            }
        }
        
        public ParkingFacilityTypeEnum parkingFacilityType {
            get {
                return this.parkingFacilityTypeField;
            }
            set {
                this.parkingFacilityTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkingFacilityTypeSpecified {
            get {
                return this.parkingFacilityTypeFieldSpecified;
            }
            set {
                this.parkingFacilityTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string parkingFacilityUrl {
            get {
                return this.parkingFacilityUrlField;
            }
            set {
                this.parkingFacilityUrlField = value;
            }
        }
        
        public bool parkingReservationServiceAvailable {
            get {
                return this.parkingReservationServiceAvailableField;
            }
            set {
                this.parkingReservationServiceAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkingReservationServiceAvailableSpecified {
            get {
                return this.parkingReservationServiceAvailableFieldSpecified;
            }
            set {
                this.parkingReservationServiceAvailableFieldSpecified = value;
            }
        }
        
        public bool picnicPermitted {
            get {
                return this.picnicPermittedField;
            }
            set {
                this.picnicPermittedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool picnicPermittedSpecified {
            get {
                return this.picnicPermittedFieldSpecified;
            }
            set {
                this.picnicPermittedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string principalParkingCapacity {
            get {
                return this.principalParkingCapacityField;
            }
            set {
                this.principalParkingCapacityField = value;
            }
        }
        
        public bool prohibitedForAnyHazardousMaterialLoads {
            get {
                return this.prohibitedForAnyHazardousMaterialLoadsField;
            }
            set {
                this.prohibitedForAnyHazardousMaterialLoadsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prohibitedForAnyHazardousMaterialLoadsSpecified {
            get {
                return this.prohibitedForAnyHazardousMaterialLoadsFieldSpecified;
            }
            set {
                this.prohibitedForAnyHazardousMaterialLoadsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacityLongTerm {
            get {
                return this.totalParkingCapacityLongTermField;
            }
            set {
                this.totalParkingCapacityLongTermField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacityShortTerm {
            get {
                return this.totalParkingCapacityShortTermField;
            }
            set {
                this.totalParkingCapacityShortTermField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacity {
            get {
                return this.totalParkingCapacityField;
            }
            set {
                this.totalParkingCapacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vmsUnitUsedToManageParkingFacility")]
        public _VmsUnitRecordVersionedReference[] vmsUnitUsedToManageParkingFacility {
            get {
                return this.vmsUnitUsedToManageParkingFacilityField;
            }
            set {
                this.vmsUnitUsedToManageParkingFacilityField = value;
            }
        }
        
        public OpeningTimes openingTimes {
            get {
                return this.openingTimesField;
            }
            set {
                this.openingTimesField = value;
            }
        }
        
        public Location facilityLocation {
            get {
                return this.facilityLocationField;
            }
            set {
                this.facilityLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("entranceLocation")]
        public Point[] entranceLocation {
            get {
                return this.entranceLocationField;
            }
            set {
                this.entranceLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("exitLocation")]
        public Point[] exitLocation {
            get {
                return this.exitLocationField;
            }
            set {
                this.exitLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("characteristicsOfPermittedVehicles")]
        public VehicleCharacteristics[] characteristicsOfPermittedVehicles {
            get {
                return this.characteristicsOfPermittedVehiclesField;
            }
            set {
                this.characteristicsOfPermittedVehiclesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("characteristicsOfProhibitedVehicles")]
        public VehicleCharacteristics[] characteristicsOfProhibitedVehicles {
            get {
                return this.characteristicsOfProhibitedVehiclesField;
            }
            set {
                this.characteristicsOfProhibitedVehiclesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("prohibitedHazardousMaterials")]
        public HazardousMaterials[] prohibitedHazardousMaterials {
            get {
                return this.prohibitedHazardousMaterialsField;
            }
            set {
                this.prohibitedHazardousMaterialsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("permittedHazardousMaterials")]
        public HazardousMaterials[] permittedHazardousMaterials {
            get {
                return this.permittedHazardousMaterialsField;
            }
            set {
                this.permittedHazardousMaterialsField = value;
            }
        }
        
        public ParkingCustomerFacilities parkingCustomerFacilities {
            get {
                return this.parkingCustomerFacilitiesField;
            }
            set {
                this.parkingCustomerFacilitiesField = value;
            }
        }
        
        public ParkingTariffTable parkingTariffTable {
            get {
                return this.parkingTariffTableField;
            }
            set {
                this.parkingTariffTableField = value;
            }
        }
        
        public ParkingFacilityConfiguration parkingFacilityConfiguration {
            get {
                return this.parkingFacilityConfigurationField;
            }
            set {
                this.parkingFacilityConfigurationField = value;
            }
        }
        
        public ParkingFacilityAdditionalServices additionalServicesNot24hours {
            get {
                return this.additionalServicesNot24hoursField;
            }
            set {
                this.additionalServicesNot24hoursField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("emergencyContact")]
        public Contact[] emergencyContact {
            get {
                return this.emergencyContactField;
            }
            set {
                this.emergencyContactField = value;
            }
        }
        
        public Contact owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("operator")]
        public Contact[] @operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("servicePartner")]
        public Contact[] servicePartner {
            get {
                return this.servicePartnerField;
            }
            set {
                this.servicePartnerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("assignedParkingSpaces")]
        public _ParkingFacilityIndexAssignedParkingSpaces[] assignedParkingSpaces {
            get {
                return this.assignedParkingSpacesField;
            }
            set {
                this.assignedParkingSpacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("carParkDetails")]
        public TaggedValue[] carParkDetails {
            get {
                return this.carParkDetailsField;
            }
            set {
                this.carParkDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("nonParkingFacilities")]
        public TaggedValue[] nonParkingFacilities {
            get {
                return this.nonParkingFacilitiesField;
            }
            set {
                this.nonParkingFacilitiesField = value;
            }
        }
        
        public ParkingFacilityAdditionalServices additionalServices24hours {
            get {
                return this.additionalServices24hoursField;
            }
            set {
                this.additionalServices24hoursField = value;
            }
        }
        
        public _ExtensionType parkingFacilityExtension {
            get {
                return this.parkingFacilityExtensionField;
            }
            set {
                this.parkingFacilityExtensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class OpeningTimes
    {
        
        private System.DateTime lastUpdatedField;
        
        private bool lastUpdatedFieldSpecified;
        
        private bool openAllYearField;
        
        private bool openAllYearFieldSpecified;
        
        private Period[] periodField;
        
        private _ExtensionType openingTimesExtensionField;
        
        public System.DateTime lastUpdated {
            get {
                return this.lastUpdatedField;
            }
            set {
                this.lastUpdatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastUpdatedSpecified {
            get {
                return this.lastUpdatedFieldSpecified;
            }
            set {
                this.lastUpdatedFieldSpecified = value;
            }
        }
        
        public bool openAllYear {
            get {
                return this.openAllYearField;
            }
            set {
                this.openAllYearField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool openAllYearSpecified {
            get {
                return this.openAllYearFieldSpecified;
            }
            set {
                this.openAllYearFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("period")]
        public Period[] period {
            get {
                return this.periodField;
            }
            set {
                this.periodField = value;
            }
        }
        
        public _ExtensionType openingTimesExtension {
            get {
                return this.openingTimesExtensionField;
            }
            set {
                this.openingTimesExtensionField = value;
            }
        }
    }
}
