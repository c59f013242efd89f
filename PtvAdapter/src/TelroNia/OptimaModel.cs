namespace TelroNia
{
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class ParkingCustomerFacilities {
        
        private bool cardPhoneAvailableField;
        
        private bool cardPhoneAvailableFieldSpecified;
        
        private bool coinPhoneAvailableField;
        
        private bool coinPhoneAvailableFieldSpecified;
        
        private bool disabledToiletFacilitiesAvailableField;
        
        private bool disabledToiletFacilitiesAvailableFieldSpecified;
        
        private bool elevatorAvailableField;
        
        private bool elevatorAvailableFieldSpecified;
        
        private string numberOfDisabledToiletsField;
        
        private string numberOfElevatorsField;
        
        private string numberOfShowerFacilitiesField;
        
        private string numberOfToiletsField;
        
        private bool picnicFacilitiesProvidedField;
        
        private bool picnicFacilitiesProvidedFieldSpecified;
        
        private bool showerFacilitiesAvailableField;
        
        private bool showerFacilitiesAvailableFieldSpecified;
        
        private bool toiletFacilitiesAvailableField;
        
        private bool toiletFacilitiesAvailableFieldSpecified;
        
        private _ExtensionType parkingCustomerFacilitiesExtensionField;
        
        public bool cardPhoneAvailable {
            get {
                return this.cardPhoneAvailableField;
            }
            set {
                this.cardPhoneAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cardPhoneAvailableSpecified {
            get {
                return this.cardPhoneAvailableFieldSpecified;
            }
            set {
                this.cardPhoneAvailableFieldSpecified = value;
            }
        }
        
        public bool coinPhoneAvailable {
            get {
                return this.coinPhoneAvailableField;
            }
            set {
                this.coinPhoneAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool coinPhoneAvailableSpecified {
            get {
                return this.coinPhoneAvailableFieldSpecified;
            }
            set {
                this.coinPhoneAvailableFieldSpecified = value;
            }
        }
        
        public bool disabledToiletFacilitiesAvailable {
            get {
                return this.disabledToiletFacilitiesAvailableField;
            }
            set {
                this.disabledToiletFacilitiesAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disabledToiletFacilitiesAvailableSpecified {
            get {
                return this.disabledToiletFacilitiesAvailableFieldSpecified;
            }
            set {
                this.disabledToiletFacilitiesAvailableFieldSpecified = value;
            }
        }
        
        public bool elevatorAvailable {
            get {
                return this.elevatorAvailableField;
            }
            set {
                this.elevatorAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elevatorAvailableSpecified {
            get {
                return this.elevatorAvailableFieldSpecified;
            }
            set {
                this.elevatorAvailableFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numberOfDisabledToilets {
            get {
                return this.numberOfDisabledToiletsField;
            }
            set {
                this.numberOfDisabledToiletsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numberOfElevators {
            get {
                return this.numberOfElevatorsField;
            }
            set {
                this.numberOfElevatorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numberOfShowerFacilities {
            get {
                return this.numberOfShowerFacilitiesField;
            }
            set {
                this.numberOfShowerFacilitiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numberOfToilets {
            get {
                return this.numberOfToiletsField;
            }
            set {
                this.numberOfToiletsField = value;
            }
        }
        
        public bool picnicFacilitiesProvided {
            get {
                return this.picnicFacilitiesProvidedField;
            }
            set {
                this.picnicFacilitiesProvidedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool picnicFacilitiesProvidedSpecified {
            get {
                return this.picnicFacilitiesProvidedFieldSpecified;
            }
            set {
                this.picnicFacilitiesProvidedFieldSpecified = value;
            }
        }
        
        public bool showerFacilitiesAvailable {
            get {
                return this.showerFacilitiesAvailableField;
            }
            set {
                this.showerFacilitiesAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool showerFacilitiesAvailableSpecified {
            get {
                return this.showerFacilitiesAvailableFieldSpecified;
            }
            set {
                this.showerFacilitiesAvailableFieldSpecified = value;
            }
        }
        
        public bool toiletFacilitiesAvailable {
            get {
                return this.toiletFacilitiesAvailableField;
            }
            set {
                this.toiletFacilitiesAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toiletFacilitiesAvailableSpecified {
            get {
                return this.toiletFacilitiesAvailableFieldSpecified;
            }
            set {
                this.toiletFacilitiesAvailableFieldSpecified = value;
            }
        }
        
        public _ExtensionType parkingCustomerFacilitiesExtension {
            get {
                return this.parkingCustomerFacilitiesExtensionField;
            }
            set {
                this.parkingCustomerFacilitiesExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class ParkingTariffTable {
        
        private System.DateTime lastUpdatedField;
        
        private bool lastUpdatedFieldSpecified;
        
        private ParkingChargeBand[] parkingChargeBandField;
        
        private _ExtensionType parkingTariffTableExtensionField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("parkingChargeBand")]
        public ParkingChargeBand[] parkingChargeBand {
            get {
                return this.parkingChargeBandField;
            }
            set {
                this.parkingChargeBandField = value;
            }
        }
        
        public _ExtensionType parkingTariffTableExtension {
            get {
                return this.parkingTariffTableExtensionField;
            }
            set {
                this.parkingTariffTableExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class ParkingChargeBand {
        
        private decimal parkingChargeField;
        
        private string parkingChargeCurrencyField;
        
        private float maximumParkingDurationField;
        
        private bool maximumParkingDurationFieldSpecified;
        
        private Period[] periodDuringWhichChargeApplicableField;
        
        private VehicleCharacteristics[] characteristicsOfVehiclesForWhichChargeApplicableField;
        
        private _ExtensionType parkingChargeBandExtensionField;
        
        public decimal parkingCharge {
            get {
                return this.parkingChargeField;
            }
            set {
                this.parkingChargeField = value;
            }
        }
        
        public string parkingChargeCurrency {
            get {
                return this.parkingChargeCurrencyField;
            }
            set {
                this.parkingChargeCurrencyField = value;
            }
        }
        
        public float maximumParkingDuration {
            get {
                return this.maximumParkingDurationField;
            }
            set {
                this.maximumParkingDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maximumParkingDurationSpecified {
            get {
                return this.maximumParkingDurationFieldSpecified;
            }
            set {
                this.maximumParkingDurationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("periodDuringWhichChargeApplicable")]
        public Period[] periodDuringWhichChargeApplicable {
            get {
                return this.periodDuringWhichChargeApplicableField;
            }
            set {
                this.periodDuringWhichChargeApplicableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("characteristicsOfVehiclesForWhichChargeApplicable")]
        public VehicleCharacteristics[] characteristicsOfVehiclesForWhichChargeApplicable {
            get {
                return this.characteristicsOfVehiclesForWhichChargeApplicableField;
            }
            set {
                this.characteristicsOfVehiclesForWhichChargeApplicableField = value;
            }
        }
        
        public _ExtensionType parkingChargeBandExtension {
            get {
                return this.parkingChargeBandExtensionField;
            }
            set {
                this.parkingChargeBandExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class ParkingFacilityConfiguration {
        
        private string almostFullDecreasingField;
        
        private string almostFullIncreasingField;
        
        private string entranceFullField;
        
        private string fullDecreasingField;
        
        private string fullIncreasingField;
        
        private _ExtensionType parkingFacilityConfigurationExtensionField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string almostFullDecreasing {
            get {
                return this.almostFullDecreasingField;
            }
            set {
                this.almostFullDecreasingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string almostFullIncreasing {
            get {
                return this.almostFullIncreasingField;
            }
            set {
                this.almostFullIncreasingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string entranceFull {
            get {
                return this.entranceFullField;
            }
            set {
                this.entranceFullField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string fullDecreasing {
            get {
                return this.fullDecreasingField;
            }
            set {
                this.fullDecreasingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string fullIncreasing {
            get {
                return this.fullIncreasingField;
            }
            set {
                this.fullIncreasingField = value;
            }
        }
        
        public _ExtensionType parkingFacilityConfigurationExtension {
            get {
                return this.parkingFacilityConfigurationExtensionField;
            }
            set {
                this.parkingFacilityConfigurationExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class ParkingFacilityAdditionalServices {
        
        private bool foodShoppingAvailableField;
        
        private bool foodShoppingAvailableFieldSpecified;
        
        private bool garageRepairServiceAvailableField;
        
        private bool garageRepairServiceAvailableFieldSpecified;
        
        private bool petrolStationAvailableField;
        
        private bool petrolStationAvailableFieldSpecified;
        
        private bool restaurantServiceAvailableField;
        
        private bool restaurantServiceAvailableFieldSpecified;
        
        private bool sparePartsShoppingAvailableField;
        
        private bool sparePartsShoppingAvailableFieldSpecified;
        
        private _ExtensionType parkingFacilityAdditionalServicesExtensionField;
        
        public bool foodShoppingAvailable {
            get {
                return this.foodShoppingAvailableField;
            }
            set {
                this.foodShoppingAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool foodShoppingAvailableSpecified {
            get {
                return this.foodShoppingAvailableFieldSpecified;
            }
            set {
                this.foodShoppingAvailableFieldSpecified = value;
            }
        }
        
        public bool garageRepairServiceAvailable {
            get {
                return this.garageRepairServiceAvailableField;
            }
            set {
                this.garageRepairServiceAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool garageRepairServiceAvailableSpecified {
            get {
                return this.garageRepairServiceAvailableFieldSpecified;
            }
            set {
                this.garageRepairServiceAvailableFieldSpecified = value;
            }
        }
        
        public bool petrolStationAvailable {
            get {
                return this.petrolStationAvailableField;
            }
            set {
                this.petrolStationAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool petrolStationAvailableSpecified {
            get {
                return this.petrolStationAvailableFieldSpecified;
            }
            set {
                this.petrolStationAvailableFieldSpecified = value;
            }
        }
        
        public bool restaurantServiceAvailable {
            get {
                return this.restaurantServiceAvailableField;
            }
            set {
                this.restaurantServiceAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool restaurantServiceAvailableSpecified {
            get {
                return this.restaurantServiceAvailableFieldSpecified;
            }
            set {
                this.restaurantServiceAvailableFieldSpecified = value;
            }
        }
        
        public bool sparePartsShoppingAvailable {
            get {
                return this.sparePartsShoppingAvailableField;
            }
            set {
                this.sparePartsShoppingAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sparePartsShoppingAvailableSpecified {
            get {
                return this.sparePartsShoppingAvailableFieldSpecified;
            }
            set {
                this.sparePartsShoppingAvailableFieldSpecified = value;
            }
        }
        
        public _ExtensionType parkingFacilityAdditionalServicesExtension {
            get {
                return this.parkingFacilityAdditionalServicesExtensionField;
            }
            set {
                this.parkingFacilityAdditionalServicesExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class Contact {
        
        private string contactNameField;
        
        private string contactAddressField;
        
        private string contactTelephoneNumberField;
        
        private bool serviceAvailable24hField;
        
        private bool serviceAvailable24hFieldSpecified;
        
        private string contactResponsibilityField;
        
        private string additionalContactInformationField;
        
        private _ExtensionType contactExtensionField;
        
        public string contactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }
        
        public string contactAddress {
            get {
                return this.contactAddressField;
            }
            set {
                this.contactAddressField = value;
            }
        }
        
        public string contactTelephoneNumber {
            get {
                return this.contactTelephoneNumberField;
            }
            set {
                this.contactTelephoneNumberField = value;
            }
        }
        
        public bool serviceAvailable24h {
            get {
                return this.serviceAvailable24hField;
            }
            set {
                this.serviceAvailable24hField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool serviceAvailable24hSpecified {
            get {
                return this.serviceAvailable24hFieldSpecified;
            }
            set {
                this.serviceAvailable24hFieldSpecified = value;
            }
        }
        
        public string contactResponsibility {
            get {
                return this.contactResponsibilityField;
            }
            set {
                this.contactResponsibilityField = value;
            }
        }
        
        public string additionalContactInformation {
            get {
                return this.additionalContactInformationField;
            }
            set {
                this.additionalContactInformationField = value;
            }
        }
        
        public _ExtensionType contactExtension {
            get {
                return this.contactExtensionField;
            }
            set {
                this.contactExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class _ParkingFacilityIndexAssignedParkingSpaces {
        
        private AssignedParkingSpaces assignedParkingSpacesField;
        
        private int indexField;
        
        public AssignedParkingSpaces assignedParkingSpaces {
            get {
                return this.assignedParkingSpacesField;
            }
            set {
                this.assignedParkingSpacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class AssignedParkingSpaces {
        
        private string numberOfAssignedParkingSpacesField;
        
        private DescriptionOfAssignedParkingSpaces descriptionOfAssignedParkingSpacesField;
        
        private Point[] dedicatedEntranceLocationField;
        
        private Point[] dedicatedExitLocationField;
        
        private _ExtensionType assignedParkingSpacesExtensionField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numberOfAssignedParkingSpaces {
            get {
                return this.numberOfAssignedParkingSpacesField;
            }
            set {
                this.numberOfAssignedParkingSpacesField = value;
            }
        }
        
        public DescriptionOfAssignedParkingSpaces descriptionOfAssignedParkingSpaces {
            get {
                return this.descriptionOfAssignedParkingSpacesField;
            }
            set {
                this.descriptionOfAssignedParkingSpacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dedicatedEntranceLocation")]
        public Point[] dedicatedEntranceLocation {
            get {
                return this.dedicatedEntranceLocationField;
            }
            set {
                this.dedicatedEntranceLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dedicatedExitLocation")]
        public Point[] dedicatedExitLocation {
            get {
                return this.dedicatedExitLocationField;
            }
            set {
                this.dedicatedExitLocationField = value;
            }
        }
        
        public _ExtensionType assignedParkingSpacesExtension {
            get {
                return this.assignedParkingSpacesExtensionField;
            }
            set {
                this.assignedParkingSpacesExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class DescriptionOfAssignedParkingSpaces {
        
        private ParkingDurationEnum parkingDurationField;
        
        private bool parkingDurationFieldSpecified;
        
        private ParkingPersonTypeEnum personTypeForWhichSpacesAssignedField;
        
        private bool personTypeForWhichSpacesAssignedFieldSpecified;
        
        private bool spacesAssignedForAnyHazardousMaterialLoadsField;
        
        private bool spacesAssignedForAnyHazardousMaterialLoadsFieldSpecified;
        
        private bool parkingCameraObservationField;
        
        private bool parkingCameraObservationFieldSpecified;
        
        private bool driveThroughPossibleField;
        
        private bool driveThroughPossibleFieldSpecified;
        
        private string parkingFloorOrLevelField;
        
        private bool disabledAccessToParkingSpacesField;
        
        private bool disabledAccessToParkingSpacesFieldSpecified;
        
        private bool parkingNearbyEntranceField;
        
        private bool parkingNearbyEntranceFieldSpecified;
        
        private bool assignedParkingReservationServiceAvailableField;
        
        private bool assignedParkingReservationServiceAvailableFieldSpecified;
        
        private VehicleCharacteristics[] characteristicsOfVehiclesForWhichSpacesAssignedField;
        
        private HazardousMaterials[] hazadousMaterialsForWhichSpacesAssignedField;
        
        private HazardousMaterials[] prohibitedHazardousMaterialsOnAssignedSpacesField;
        
        private _ExtensionType descriptionOfAssignedParkingSpacesExtensionField;
        
        public ParkingDurationEnum parkingDuration {
            get {
                return this.parkingDurationField;
            }
            set {
                this.parkingDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkingDurationSpecified {
            get {
                return this.parkingDurationFieldSpecified;
            }
            set {
                this.parkingDurationFieldSpecified = value;
            }
        }
        
        public ParkingPersonTypeEnum personTypeForWhichSpacesAssigned {
            get {
                return this.personTypeForWhichSpacesAssignedField;
            }
            set {
                this.personTypeForWhichSpacesAssignedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool personTypeForWhichSpacesAssignedSpecified {
            get {
                return this.personTypeForWhichSpacesAssignedFieldSpecified;
            }
            set {
                this.personTypeForWhichSpacesAssignedFieldSpecified = value;
            }
        }
        
        public bool spacesAssignedForAnyHazardousMaterialLoads {
            get {
                return this.spacesAssignedForAnyHazardousMaterialLoadsField;
            }
            set {
                this.spacesAssignedForAnyHazardousMaterialLoadsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool spacesAssignedForAnyHazardousMaterialLoadsSpecified {
            get {
                return this.spacesAssignedForAnyHazardousMaterialLoadsFieldSpecified;
            }
            set {
                this.spacesAssignedForAnyHazardousMaterialLoadsFieldSpecified = value;
            }
        }
        
        public bool parkingCameraObservation {
            get {
                return this.parkingCameraObservationField;
            }
            set {
                this.parkingCameraObservationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkingCameraObservationSpecified {
            get {
                return this.parkingCameraObservationFieldSpecified;
            }
            set {
                this.parkingCameraObservationFieldSpecified = value;
            }
        }
        
        public bool driveThroughPossible {
            get {
                return this.driveThroughPossibleField;
            }
            set {
                this.driveThroughPossibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool driveThroughPossibleSpecified {
            get {
                return this.driveThroughPossibleFieldSpecified;
            }
            set {
                this.driveThroughPossibleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string parkingFloorOrLevel {
            get {
                return this.parkingFloorOrLevelField;
            }
            set {
                this.parkingFloorOrLevelField = value;
            }
        }
        
        public bool disabledAccessToParkingSpaces {
            get {
                return this.disabledAccessToParkingSpacesField;
            }
            set {
                this.disabledAccessToParkingSpacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disabledAccessToParkingSpacesSpecified {
            get {
                return this.disabledAccessToParkingSpacesFieldSpecified;
            }
            set {
                this.disabledAccessToParkingSpacesFieldSpecified = value;
            }
        }
        
        public bool parkingNearbyEntrance {
            get {
                return this.parkingNearbyEntranceField;
            }
            set {
                this.parkingNearbyEntranceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkingNearbyEntranceSpecified {
            get {
                return this.parkingNearbyEntranceFieldSpecified;
            }
            set {
                this.parkingNearbyEntranceFieldSpecified = value;
            }
        }
        
        public bool assignedParkingReservationServiceAvailable {
            get {
                return this.assignedParkingReservationServiceAvailableField;
            }
            set {
                this.assignedParkingReservationServiceAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assignedParkingReservationServiceAvailableSpecified {
            get {
                return this.assignedParkingReservationServiceAvailableFieldSpecified;
            }
            set {
                this.assignedParkingReservationServiceAvailableFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("characteristicsOfVehiclesForWhichSpacesAssigned")]
        public VehicleCharacteristics[] characteristicsOfVehiclesForWhichSpacesAssigned {
            get {
                return this.characteristicsOfVehiclesForWhichSpacesAssignedField;
            }
            set {
                this.characteristicsOfVehiclesForWhichSpacesAssignedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hazadousMaterialsForWhichSpacesAssigned")]
        public HazardousMaterials[] hazadousMaterialsForWhichSpacesAssigned {
            get {
                return this.hazadousMaterialsForWhichSpacesAssignedField;
            }
            set {
                this.hazadousMaterialsForWhichSpacesAssignedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("prohibitedHazardousMaterialsOnAssignedSpaces")]
        public HazardousMaterials[] prohibitedHazardousMaterialsOnAssignedSpaces {
            get {
                return this.prohibitedHazardousMaterialsOnAssignedSpacesField;
            }
            set {
                this.prohibitedHazardousMaterialsOnAssignedSpacesField = value;
            }
        }
        
        public _ExtensionType descriptionOfAssignedParkingSpacesExtension {
            get {
                return this.descriptionOfAssignedParkingSpacesExtensionField;
            }
            set {
                this.descriptionOfAssignedParkingSpacesExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class TaggedValue {
        
        private string tagField;
        
        private MultilingualString valueField;
        
        private _ExtensionType taggedValueExtensionField;
        
        public string tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
        
        public MultilingualString value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public _ExtensionType taggedValueExtension {
            get {
                return this.taggedValueExtensionField;
            }
            set {
                this.taggedValueExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class ParkingFacilityTableStatusPublication {
        
        private HeaderInformation headerInformationField;
        
        private ParkingAreaStatus[] parkingAreaStatusField;
        
        private ParkingFacilityStatus[] parkingFacilityStatusField;
        
        public HeaderInformation headerInformation {
            get {
                return this.headerInformationField;
            }
            set {
                this.headerInformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parkingAreaStatus")]
        public ParkingAreaStatus[] parkingAreaStatus {
            get {
                return this.parkingAreaStatusField;
            }
            set {
                this.parkingAreaStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parkingFacilityStatus")]
        public ParkingFacilityStatus[] parkingFacilityStatus {
            get {
                return this.parkingFacilityStatusField;
            }
            set {
                this.parkingFacilityStatusField = value;
            }
        }
    }
}

#pragma warning restore 1591
