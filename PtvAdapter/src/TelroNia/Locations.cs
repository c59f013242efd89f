namespace TelroNia {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [XmlIncludeAttribute(typeof(Location))]
    [XmlIncludeAttribute(typeof(Point))]
    [XmlIncludeAttribute(typeof(Linear))]
    [XmlIncludeAttribute(typeof(NonOrderedLocationGroupByList))]
    [XmlIncludeAttribute(typeof(ItineraryByIndexedLocations))]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public abstract partial class GroupOfLocations {
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [XmlIncludeAttribute(typeof(Point))]
    [XmlIncludeAttribute(typeof(Linear))]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public abstract partial class Location : GroupOfLocations {

        private SupplementaryPositionalDescription supplementaryPositionalDescriptionField;

        /// <remarks/>
        public SupplementaryPositionalDescription supplementaryPositionalDescription {
            get {
                return this.supplementaryPositionalDescriptionField;
            }
            set {
                this.supplementaryPositionalDescriptionField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Point : Location {

        private PointByCoordinates pointByCoordinatesField;

        /// <remarks/>
        public PointByCoordinates pointByCoordinates {
            get {
                return this.pointByCoordinatesField;
            }
            set {
                this.pointByCoordinatesField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class PointByCoordinates {

        private PointCoordinates pointCoordinatesField;

        /// <remarks/>
        public PointCoordinates pointCoordinates {
            get {
                return this.pointCoordinatesField;
            }
            set {
                this.pointCoordinatesField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class PointCoordinates {

        private float latitudeField;

        private float longitudeField;

        /// <remarks/>
        public float latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }

        /// <remarks/>
        public float longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Linear : Location {

        private LinearWithinLinearElement linearWithinLinearElementField;

        private _ExtensionType linearExtensionField;

        /// <remarks/>
        public LinearWithinLinearElement linearWithinLinearElement {
            get {
                return this.linearWithinLinearElementField;
            }
            set {
                this.linearWithinLinearElementField = value;
            }
        }

        /// <remarks/>
        public _ExtensionType linearExtension {
            get {
                return this.linearExtensionField;
            }
            set {
                this.linearExtensionField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class LinearWithinLinearElement {

        private LinearReferencingDirectionEnum directionRelativeOnLinearSectionField;

        private bool directionRelativeOnLinearSectionFieldSpecified;

        private LinearElement linearElementField;

        /// <remarks/>
        public LinearReferencingDirectionEnum directionRelativeOnLinearSection {
            get {
                return this.directionRelativeOnLinearSectionField;
            }
            set {
                this.directionRelativeOnLinearSectionField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool directionRelativeOnLinearSectionSpecified {
            get {
                return this.directionRelativeOnLinearSectionFieldSpecified;
            }
            set {
                this.directionRelativeOnLinearSectionFieldSpecified = value;
            }
        }

        /// <remarks/>
        public LinearElement linearElement {
            get {
                return this.linearElementField;
            }
            set {
                this.linearElementField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class LinearElement {

        private string roadNumberField;

        /// <remarks/>
        public string roadNumber {
            get {
                return this.roadNumberField;
            }
            set {
                this.roadNumberField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class NonOrderedLocationGroupByList : GroupOfLocations {

        private Location[] locationContainedInGroupField;

        /// <remarks/>
        [XmlElementAttribute("locationContainedInGroup")]
        public Location[] locationContainedInGroup {
            get {
                return this.locationContainedInGroupField;
            }
            set {
                this.locationContainedInGroupField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class ItineraryByIndexedLocations : GroupOfLocations {

        private _LocationContainedInItinerary[] locationContainedInItineraryField;

        /// <remarks/>
        [XmlElementAttribute("locationContainedInItinerary")]
        public _LocationContainedInItinerary[] locationContainedInItinerary {
            get {
                return this.locationContainedInItineraryField;
            }
            set {
                this.locationContainedInItineraryField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _LocationContainedInItinerary {

        private Location locationField;

        private int indexField;

        /// <remarks/>
        public Location location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public int index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class SupplementaryPositionalDescription {

        private AffectedCarriagewayAndLanes[] affectedCarriagewayAndLanesField;

        /// <remarks/>
        [XmlElementAttribute("affectedCarriagewayAndLanes")]
        public AffectedCarriagewayAndLanes[] affectedCarriagewayAndLanes {
            get {
                return this.affectedCarriagewayAndLanesField;
            }
            set {
                this.affectedCarriagewayAndLanesField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class AffectedCarriagewayAndLanes {

        private LaneEnum[] laneField;

        /// <remarks/>
        [XmlElementAttribute("lane")]
        public LaneEnum[] lane {
            get {
                return this.laneField;
            }
            set {
                this.laneField = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [XmlIncludeAttribute(typeof(StreetLocationTDE))]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public abstract partial class LinearLocationTDE {
    }
}
