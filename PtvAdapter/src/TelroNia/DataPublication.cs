namespace TelroNia {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class ParkingAreaStatus {
        
        private float parkingAreaOccupancyField;
        
        private bool parkingAreaOccupancyFieldSpecified;
        
        private ParkingOccupancyTrendEnum parkingAreaOccupancyTrendField;
        
        private bool parkingAreaOccupancyTrendFieldSpecified;
        
        private _ParkingAreaVersionedReference parkingAreaReferenceField;
        
        private string parkingAreaTotalNumberOfVacantParkingSpacesField;
        
        private string totalParkingCapacityLongTermOverrideField;
        
        private string totalParkingCapacityOverrideField;
        
        private string totalParkingCapacityShortTermOverrideField;
        
        private ParkingFacilityStatus[] parkingFacilityStatusField;
        
        private _ExtensionType parkingAreaStatusExtensionField;
        
        public float parkingAreaOccupancy {
            get {
                return this.parkingAreaOccupancyField;
            }
            set {
                this.parkingAreaOccupancyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkingAreaOccupancySpecified {
            get {
                return this.parkingAreaOccupancyFieldSpecified;
            }
            set {
                this.parkingAreaOccupancyFieldSpecified = value;
            }
        }
        
        public ParkingOccupancyTrendEnum parkingAreaOccupancyTrend {
            get {
                return this.parkingAreaOccupancyTrendField;
            }
            set {
                this.parkingAreaOccupancyTrendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkingAreaOccupancyTrendSpecified {
            get {
                return this.parkingAreaOccupancyTrendFieldSpecified;
            }
            set {
                this.parkingAreaOccupancyTrendFieldSpecified = value;
            }
        }
        
        public _ParkingAreaVersionedReference parkingAreaReference {
            get {
                return this.parkingAreaReferenceField;
            }
            set {
                this.parkingAreaReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string parkingAreaTotalNumberOfVacantParkingSpaces {
            get {
                return this.parkingAreaTotalNumberOfVacantParkingSpacesField;
            }
            set {
                this.parkingAreaTotalNumberOfVacantParkingSpacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacityLongTermOverride {
            get {
                return this.totalParkingCapacityLongTermOverrideField;
            }
            set {
                this.totalParkingCapacityLongTermOverrideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacityOverride {
            get {
                return this.totalParkingCapacityOverrideField;
            }
            set {
                this.totalParkingCapacityOverrideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacityShortTermOverride {
            get {
                return this.totalParkingCapacityShortTermOverrideField;
            }
            set {
                this.totalParkingCapacityShortTermOverrideField = value;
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
        
        public _ExtensionType parkingAreaStatusExtension {
            get {
                return this.parkingAreaStatusExtensionField;
            }
            set {
                this.parkingAreaStatusExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class ParkingFacilityStatus {
        
        private ParkAndRideStatusEnum parkAndRideStatusField;
        
        private bool parkAndRideStatusFieldSpecified;
        
        private string parkingFacilityExitRateField;
        
        private ParkingFacilityFaultEnum[] parkingFacilityFaultField;
        
        private string parkingFacilityFillRateField;
        
        private float parkingFacilityOccupancyField;
        
        private bool parkingFacilityOccupancyFieldSpecified;
        
        private ParkingOccupancyTrendEnum parkingFacilityOccupancyTrendField;
        
        private bool parkingFacilityOccupancyTrendFieldSpecified;
        
        private float parkingFacilityQueuingTimeField;
        
        private bool parkingFacilityQueuingTimeFieldSpecified;
        
        private _ParkingFacilityVersionedReference parkingFacilityReferenceField;
        
        private ParkingFacilityStatusEnum[] parkingFacilityStatusField;
        
        private System.DateTime parkingFacilityStatusTimeField;
        
        private string totalNumberOfOccupiedParkingSpacesField;
        
        private string totalNumberOfVacantParkingSpacesField;
        
        private string totalParkingCapacityLongTermOverrideField;
        
        private string totalParkingCapacityOverrideField;
        
        private string totalParkingCapacityShortTermOverrideField;
        
        private _ParkingFacilityStatusIndexAssignedParkingSpacesStatus[] assignedParkingSpacesStatusField;
        
        private _ExtensionType parkingFacilityStatusExtensionField;
        
        public ParkAndRideStatusEnum parkAndRideStatus {
            get {
                return this.parkAndRideStatusField;
            }
            set {
                this.parkAndRideStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkAndRideStatusSpecified {
            get {
                return this.parkAndRideStatusFieldSpecified;
            }
            set {
                this.parkAndRideStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string parkingFacilityExitRate {
            get {
                return this.parkingFacilityExitRateField;
            }
            set {
                this.parkingFacilityExitRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parkingFacilityFault")]
        public ParkingFacilityFaultEnum[] parkingFacilityFault {
            get {
                return this.parkingFacilityFaultField;
            }
            set {
                this.parkingFacilityFaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string parkingFacilityFillRate {
            get {
                return this.parkingFacilityFillRateField;
            }
            set {
                this.parkingFacilityFillRateField = value;
            }
        }
        
        public float parkingFacilityOccupancy {
            get {
                return this.parkingFacilityOccupancyField;
            }
            set {
                this.parkingFacilityOccupancyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkingFacilityOccupancySpecified {
            get {
                return this.parkingFacilityOccupancyFieldSpecified;
            }
            set {
                this.parkingFacilityOccupancyFieldSpecified = value;
            }
        }
        
        public ParkingOccupancyTrendEnum parkingFacilityOccupancyTrend {
            get {
                return this.parkingFacilityOccupancyTrendField;
            }
            set {
                this.parkingFacilityOccupancyTrendField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkingFacilityOccupancyTrendSpecified {
            get {
                return this.parkingFacilityOccupancyTrendFieldSpecified;
            }
            set {
                this.parkingFacilityOccupancyTrendFieldSpecified = value;
            }
        }
        
        public float parkingFacilityQueuingTime {
            get {
                return this.parkingFacilityQueuingTimeField;
            }
            set {
                this.parkingFacilityQueuingTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parkingFacilityQueuingTimeSpecified {
            get {
                return this.parkingFacilityQueuingTimeFieldSpecified;
            }
            set {
                this.parkingFacilityQueuingTimeFieldSpecified = value;
            }
        }
        
        public _ParkingFacilityVersionedReference parkingFacilityReference {
            get {
                return this.parkingFacilityReferenceField;
            }
            set {
                this.parkingFacilityReferenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parkingFacilityStatus")]
        public ParkingFacilityStatusEnum[] parkingFacilityStatus {
            get {
                return this.parkingFacilityStatusField;
            }
            set {
                this.parkingFacilityStatusField = value;
            }
        }
        
        public System.DateTime parkingFacilityStatusTime {
            get {
                return this.parkingFacilityStatusTimeField;
            }
            set {
                this.parkingFacilityStatusTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalNumberOfOccupiedParkingSpaces {
            get {
                return this.totalNumberOfOccupiedParkingSpacesField;
            }
            set {
                this.totalNumberOfOccupiedParkingSpacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalNumberOfVacantParkingSpaces {
            get {
                return this.totalNumberOfVacantParkingSpacesField;
            }
            set {
                this.totalNumberOfVacantParkingSpacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacityLongTermOverride {
            get {
                return this.totalParkingCapacityLongTermOverrideField;
            }
            set {
                this.totalParkingCapacityLongTermOverrideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacityOverride {
            get {
                return this.totalParkingCapacityOverrideField;
            }
            set {
                this.totalParkingCapacityOverrideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string totalParkingCapacityShortTermOverride {
            get {
                return this.totalParkingCapacityShortTermOverrideField;
            }
            set {
                this.totalParkingCapacityShortTermOverrideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("assignedParkingSpacesStatus")]
        public _ParkingFacilityStatusIndexAssignedParkingSpacesStatus[] assignedParkingSpacesStatus {
            get {
                return this.assignedParkingSpacesStatusField;
            }
            set {
                this.assignedParkingSpacesStatusField = value;
            }
        }
        
        public _ExtensionType parkingFacilityStatusExtension {
            get {
                return this.parkingFacilityStatusExtensionField;
            }
            set {
                this.parkingFacilityStatusExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class _ParkingFacilityStatusIndexAssignedParkingSpacesStatus {
        
        private AssignedParkingSpacesStatus assignedParkingSpacesStatusField;
        
        private int indexField;
        
        public AssignedParkingSpacesStatus assignedParkingSpacesStatus {
            get {
                return this.assignedParkingSpacesStatusField;
            }
            set {
                this.assignedParkingSpacesStatusField = value;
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
    public class AssignedParkingSpacesStatus {
        
        private float assignedParkingSpacesOccupancyField;
        
        private bool assignedParkingSpacesOccupancyFieldSpecified;
        
        private string numberOfAssignedSpacesOverrideField;
        
        private string numberOfOccupiedAssignedParkingSpacesField;
        
        private string numberOfVacantAssignedParkingSpacesField;
        
        private _ExtensionType assignedParkingSpacesStatusExtensionField;
        
        public float assignedParkingSpacesOccupancy {
            get {
                return this.assignedParkingSpacesOccupancyField;
            }
            set {
                this.assignedParkingSpacesOccupancyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assignedParkingSpacesOccupancySpecified {
            get {
                return this.assignedParkingSpacesOccupancyFieldSpecified;
            }
            set {
                this.assignedParkingSpacesOccupancyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numberOfAssignedSpacesOverride {
            get {
                return this.numberOfAssignedSpacesOverrideField;
            }
            set {
                this.numberOfAssignedSpacesOverrideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numberOfOccupiedAssignedParkingSpaces {
            get {
                return this.numberOfOccupiedAssignedParkingSpacesField;
            }
            set {
                this.numberOfOccupiedAssignedParkingSpacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string numberOfVacantAssignedParkingSpaces {
            get {
                return this.numberOfVacantAssignedParkingSpacesField;
            }
            set {
                this.numberOfVacantAssignedParkingSpacesField = value;
            }
        }
        
        public _ExtensionType assignedParkingSpacesStatusExtension {
            get {
                return this.assignedParkingSpacesStatusExtensionField;
            }
            set {
                this.assignedParkingSpacesStatusExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class ElaboratedDataPublication : PayloadPublication {
        
        private bool forecastDefaultField;
        
        private bool forecastDefaultFieldSpecified;
        
        private float periodDefaultField;
        
        private bool periodDefaultFieldSpecified;
        
        private System.DateTime timeDefaultField;
        
        private bool timeDefaultFieldSpecified;
        
        private HeaderInformation headerInformationField;
        
        private ReferenceSettings referenceSettingsField;
        
        private ElaboratedData[] elaboratedDataField;
        
        private _ExtensionType elaboratedDataPublicationExtensionField;
        
        public bool forecastDefault {
            get {
                return this.forecastDefaultField;
            }
            set {
                this.forecastDefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool forecastDefaultSpecified {
            get {
                return this.forecastDefaultFieldSpecified;
            }
            set {
                this.forecastDefaultFieldSpecified = value;
            }
        }
        
        public float periodDefault {
            get {
                return this.periodDefaultField;
            }
            set {
                this.periodDefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool periodDefaultSpecified {
            get {
                return this.periodDefaultFieldSpecified;
            }
            set {
                this.periodDefaultFieldSpecified = value;
            }
        }
        
        public System.DateTime timeDefault {
            get {
                return this.timeDefaultField;
            }
            set {
                this.timeDefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeDefaultSpecified {
            get {
                return this.timeDefaultFieldSpecified;
            }
            set {
                this.timeDefaultFieldSpecified = value;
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
        
        public ReferenceSettings referenceSettings {
            get {
                return this.referenceSettingsField;
            }
            set {
                this.referenceSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("elaboratedData")]
        public ElaboratedData[] elaboratedData {
            get {
                return this.elaboratedDataField;
            }
            set {
                this.elaboratedDataField = value;
            }
        }
        
        public _ExtensionType elaboratedDataPublicationExtension {
            get {
                return this.elaboratedDataPublicationExtensionField;
            }
            set {
                this.elaboratedDataPublicationExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class ReferenceSettings {
        
        private _PredefinedNonOrderedLocationGroupVersionedReference predefinedNonOrderedLocationGroupReferenceField;
        
        private TrafficStatusEnum trafficStatusDefaultField;
        
        private bool trafficStatusDefaultFieldSpecified;
        
        private _ExtensionType referenceSettingsExtensionField;
        
        public _PredefinedNonOrderedLocationGroupVersionedReference predefinedNonOrderedLocationGroupReference {
            get {
                return this.predefinedNonOrderedLocationGroupReferenceField;
            }
            set {
                this.predefinedNonOrderedLocationGroupReferenceField = value;
            }
        }
        
        public TrafficStatusEnum trafficStatusDefault {
            get {
                return this.trafficStatusDefaultField;
            }
            set {
                this.trafficStatusDefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trafficStatusDefaultSpecified {
            get {
                return this.trafficStatusDefaultFieldSpecified;
            }
            set {
                this.trafficStatusDefaultFieldSpecified = value;
            }
        }
        
        public _ExtensionType referenceSettingsExtension {
            get {
                return this.referenceSettingsExtensionField;
            }
            set {
                this.referenceSettingsExtensionField = value;
            }
        }
    }
}
