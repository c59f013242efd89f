namespace TelroNia {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://sistemaits.com/Hyperpath/Solution")]
    public partial class multiRoutes_type {
        
        private multi_route_type[] routeField;
        
        private initEndTimes_type initEndTimesField;
        
        private string tdesField;
        
        private string tlnkField;
        
        [System.Xml.Serialization.XmlElementAttribute("route")]
        public multi_route_type[] route {
            get {
                return this.routeField;
            }
            set {
                this.routeField = value;
            }
        }
        
        public initEndTimes_type initEndTimes {
            get {
                return this.initEndTimesField;
            }
            set {
                this.initEndTimesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string tdes {
            get {
                return this.tdesField;
            }
            set {
                this.tdesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string tlnk {
            get {
                return this.tlnkField;
            }
            set {
                this.tlnkField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://sistemaits.com/Hyperpath/Solution")]
    public partial class route_type {
        
        private od_term_type origField;
        
        private path_type pathField;
        
        private initEndTimes_type initEndTimesField;
        
        private string indxField;
        
        public od_term_type orig {
            get {
                return this.origField;
            }
            set {
                this.origField = value;
            }
        }
        
        public path_type path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        public initEndTimes_type initEndTimes {
            get {
                return this.initEndTimesField;
            }
            set {
                this.initEndTimesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string indx {
            get {
                return this.indxField;
            }
            set {
                this.indxField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://sistemaits.com/Hyperpath/Solution")]
    public partial class journey_type {
        
        private pathAdditionalInformations_type infoField;
        
        private route_type[] routeField;
        
        private string tdesField;
        
        private string tlnkField;
        
        public pathAdditionalInformations_type info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("route")]
        public route_type[] route {
            get {
                return this.routeField;
            }
            set {
                this.routeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string tdes {
            get {
                return this.tdesField;
            }
            set {
                this.tdesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string tlnk {
            get {
                return this.tlnkField;
            }
            set {
                this.tlnkField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://sistemaits.com/Hyperpath/Solution")]
    [System.Xml.Serialization.XmlRootAttribute("response", Namespace="http://sistemaits.com/Hyperpath/Solution", IsNullable=false)]
    public partial class response_type {
        
        private object itemField;
        
        private string reqiField;
        
        private response_typeStat statField;
        
        private string langField;

        [System.Xml.Serialization.XmlElementAttribute("clin", typeof(contourLines_type))]
        [System.Xml.Serialization.XmlElementAttribute("erro", typeof(result_error_type))]
        [System.Xml.Serialization.XmlElementAttribute("jsol", typeof(journey_type))]
        [System.Xml.Serialization.XmlElementAttribute("mtrx", typeof(mtrx_type))]
        [System.Xml.Serialization.XmlElementAttribute("mult", typeof(multiRoutes_type))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string reqi {
            get {
                return this.reqiField;
            }
            set {
                this.reqiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public response_typeStat stat {
            get {
                return this.statField;
            }
            set {
                this.statField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lang {
            get {
                return this.langField;
            }
            set {
                this.langField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TrafficImpactExtension", Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class TrafficImpactExtension1 {
        
        private string capacityAbsoluteField;
        
        private float greenShareField;
        
        private bool greenShareFieldSpecified;
        
        private float velocityAbsoluteField;
        
        private bool velocityAbsoluteFieldSpecified;
        
        private float velocityRelativeField;
        
        private bool velocityRelativeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string capacityAbsolute {
            get {
                return this.capacityAbsoluteField;
            }
            set {
                this.capacityAbsoluteField = value;
            }
        }
        
        public float greenShare {
            get {
                return this.greenShareField;
            }
            set {
                this.greenShareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool greenShareSpecified {
            get {
                return this.greenShareFieldSpecified;
            }
            set {
                this.greenShareFieldSpecified = value;
            }
        }
        
        public float velocityAbsolute {
            get {
                return this.velocityAbsoluteField;
            }
            set {
                this.velocityAbsoluteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool velocityAbsoluteSpecified {
            get {
                return this.velocityAbsoluteFieldSpecified;
            }
            set {
                this.velocityAbsoluteFieldSpecified = value;
            }
        }
        
        public float velocityRelative {
            get {
                return this.velocityRelativeField;
            }
            set {
                this.velocityRelativeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool velocityRelativeSpecified {
            get {
                return this.velocityRelativeFieldSpecified;
            }
            set {
                this.velocityRelativeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicSignalProgramInsert))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicInterStageProgram))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicStageProgram))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicSignalGroupProgram))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalSimpleAction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TurnSignalAction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StreetSignalAction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalElaborateAction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalGroupAction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalStageAction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalControllerUpdate))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class SignalOperatorAction {
        
        private System.DateTime situationVersionTimeField;

        private bool situationVersionTimeFieldSpecified;

        private Validity validityField;

        private string generalPublicCommentField;

        private string idField;

        private int versionField;

        public System.DateTime situationVersionTime {
            get {
                return this.situationVersionTimeField;
            }
            set {
                this.situationVersionTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool situationVersionTimeSpecified {
            get {
                return this.situationVersionTimeFieldSpecified;
            }
            set {
                this.situationVersionTimeFieldSpecified = value;
            }
        }
        
        public Validity validity {
            get {
                return this.validityField;
            }
            set {
                this.validityField = value;
            }
        }
        
        public string generalPublicComment {
            get {
                return this.generalPublicCommentField;
            }
            set {
                this.generalPublicCommentField = value;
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
        public int version {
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
    public partial class Validity {
        
        private ValidityStatusEnum validityStatusField;
        
        private bool overrunningField;
        
        private bool overrunningFieldSpecified;
        
        private OverallPeriod validityTimeSpecificationField;
        
        private _ExtensionType validityExtensionField;
        
        public ValidityStatusEnum validityStatus {
            get {
                return this.validityStatusField;
            }
            set {
                this.validityStatusField = value;
            }
        }
        
        public bool overrunning {
            get {
                return this.overrunningField;
            }
            set {
                this.overrunningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overrunningSpecified {
            get {
                return this.overrunningFieldSpecified;
            }
            set {
                this.overrunningFieldSpecified = value;
            }
        }
        
        public OverallPeriod validityTimeSpecification {
            get {
                return this.validityTimeSpecificationField;
            }
            set {
                this.validityTimeSpecificationField = value;
            }
        }
        
        public _ExtensionType validityExtension {
            get {
                return this.validityExtensionField;
            }
            set {
                this.validityExtensionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class OverallPeriod {
        
        private System.DateTime overallStartTimeField;
        
        private System.DateTime overallEndTimeField;
        
        private bool overallEndTimeFieldSpecified;
        
        private Period[] validPeriodField;
        
        private Period[] exceptionPeriodField;
        
        private _ExtensionType overallPeriodExtensionField;
        
        public System.DateTime overallStartTime {
            get {
                return this.overallStartTimeField;
            }
            set {
                this.overallStartTimeField = value;
            }
        }
        
        public System.DateTime overallEndTime {
            get {
                return this.overallEndTimeField;
            }
            set {
                this.overallEndTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overallEndTimeSpecified {
            get {
                return this.overallEndTimeFieldSpecified;
            }
            set {
                this.overallEndTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("validPeriod")]
        public Period[] validPeriod {
            get {
                return this.validPeriodField;
            }
            set {
                this.validPeriodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("exceptionPeriod")]
        public Period[] exceptionPeriod {
            get {
                return this.exceptionPeriodField;
            }
            set {
                this.exceptionPeriodField = value;
            }
        }
        
        public _ExtensionType overallPeriodExtension {
            get {
                return this.overallPeriodExtensionField;
            }
            set {
                this.overallPeriodExtensionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Period {
        
        private System.DateTime startOfPeriodField;

        private bool startOfPeriodFieldSpecified;

        private System.DateTime endOfPeriodField;

        private bool endOfPeriodFieldSpecified;

        private MultilingualString periodNameField;
        
        private TimePeriodOfDay[] recurringTimePeriodOfDayField;
        
        private DayWeekMonth[] recurringDayWeekMonthPeriodField;
        
        private _PeriodExtensionType periodExtensionField;
        
        public System.DateTime startOfPeriod {
            get {
                return this.startOfPeriodField;
            }
            set {
                this.startOfPeriodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startOfPeriodSpecified {
            get {
                return this.startOfPeriodFieldSpecified;
            }
            set {
                this.startOfPeriodFieldSpecified = value;
            }
        }
        
        public System.DateTime endOfPeriod {
            get {
                return this.endOfPeriodField;
            }
            set {
                this.endOfPeriodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endOfPeriodSpecified {
            get {
                return this.endOfPeriodFieldSpecified;
            }
            set {
                this.endOfPeriodFieldSpecified = value;
            }
        }
        
        public MultilingualString periodName {
            get {
                return this.periodNameField;
            }
            set {
                this.periodNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("recurringTimePeriodOfDay")]
        public TimePeriodOfDay[] recurringTimePeriodOfDay {
            get {
                return this.recurringTimePeriodOfDayField;
            }
            set {
                this.recurringTimePeriodOfDayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("recurringDayWeekMonthPeriod")]
        public DayWeekMonth[] recurringDayWeekMonthPeriod {
            get {
                return this.recurringDayWeekMonthPeriodField;
            }
            set {
                this.recurringDayWeekMonthPeriodField = value;
            }
        }
        
        public _PeriodExtensionType periodExtension {
            get {
                return this.periodExtensionField;
            }
            set {
                this.periodExtensionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class TimePeriodByHour : TimePeriodOfDay {
        
        private System.DateTime startTimeOfPeriodField;
        
        private System.DateTime endTimeOfPeriodField;
        
        private _ExtensionType timePeriodByHourExtensionField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime startTimeOfPeriod {
            get {
                return this.startTimeOfPeriodField;
            }
            set {
                this.startTimeOfPeriodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime endTimeOfPeriod {
            get {
                return this.endTimeOfPeriodField;
            }
            set {
                this.endTimeOfPeriodField = value;
            }
        }
        
        public _ExtensionType timePeriodByHourExtension {
            get {
                return this.timePeriodByHourExtensionField;
            }
            set {
                this.timePeriodByHourExtensionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class DayWeekMonth {
        
        private DayEnum[] applicableDayField;
        
        private WeekOfMonthEnum[] applicableWeekField;
        
        private MonthOfYearEnum[] applicableMonthField;
        
        private _ExtensionType dayWeekMonthExtensionField;
        
        [System.Xml.Serialization.XmlElementAttribute("applicableDay")]
        public DayEnum[] applicableDay {
            get {
                return this.applicableDayField;
            }
            set {
                this.applicableDayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("applicableWeek")]
        public WeekOfMonthEnum[] applicableWeek {
            get {
                return this.applicableWeekField;
            }
            set {
                this.applicableWeekField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("applicableMonth")]
        public MonthOfYearEnum[] applicableMonth {
            get {
                return this.applicableMonthField;
            }
            set {
                this.applicableMonthField = value;
            }
        }
        
        public _ExtensionType dayWeekMonthExtension {
            get {
                return this.dayWeekMonthExtensionField;
            }
            set {
                this.dayWeekMonthExtensionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class DayType {
        
        private GeneralDayTypeEnum generalDayTypeField;
        
        private bool generalDayTypeFieldSpecified;
        
        private PublicHoliday[] publicHolidayField;
        
        private _ExtensionType dayTypeExtensionField;
        
        public GeneralDayTypeEnum generalDayType {
            get {
                return this.generalDayTypeField;
            }
            set {
                this.generalDayTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool generalDayTypeSpecified {
            get {
                return this.generalDayTypeFieldSpecified;
            }
            set {
                this.generalDayTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("publicHoliday")]
        public PublicHoliday[] publicHoliday {
            get {
                return this.publicHolidayField;
            }
            set {
                this.publicHolidayField = value;
            }
        }
        
        public _ExtensionType dayTypeExtension {
            get {
                return this.dayTypeExtensionField;
            }
            set {
                this.dayTypeExtensionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class PublicHoliday {
        
        private CountryEnum countryField;
        
        private string countrySubdivisionField;
        
        private string regionField;
        
        private PublicHolidayTypeEnum publicHolidayTypeField;
        
        private _ExtensionType publicHolidayExtensionField;
        
        public CountryEnum country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        public string countrySubdivision {
            get {
                return this.countrySubdivisionField;
            }
            set {
                this.countrySubdivisionField = value;
            }
        }
        
        public string region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        public PublicHolidayTypeEnum publicHolidayType {
            get {
                return this.publicHolidayTypeField;
            }
            set {
                this.publicHolidayTypeField = value;
            }
        }
        
        public _ExtensionType publicHolidayExtension {
            get {
                return this.publicHolidayExtensionField;
            }
            set {
                this.publicHolidayExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicInterStageProgram))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicStageProgram))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DynamicSignalGroupProgram))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public abstract partial class DynamicSignalProgramInsert : SignalOperatorAction {

        private int controllerIDField;

        private int newProgramIDField;

        private bool newProgramIDFieldSpecified;

        private int cycleTimeField;

        private bool cycleTimeFieldSpecified;

        private int offsetField;

        private bool offsetFieldSpecified;

        private string nameField;

        public int controllerID {
            get {
                return this.controllerIDField;
            }
            set {
                this.controllerIDField = value;
            }
        }

        public int newProgramID {
            get {
                return this.newProgramIDField;
            }
            set {
                this.newProgramIDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool newProgramIDSpecified {
            get {
                return this.newProgramIDFieldSpecified;
            }
            set {
                this.newProgramIDFieldSpecified = value;
            }
        }

        public int cycleTime {
            get {
                return this.cycleTimeField;
            }
            set {
                this.cycleTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cycleTimeSpecified {
            get {
                return this.cycleTimeFieldSpecified;
            }
            set {
                this.cycleTimeFieldSpecified = value;
            }
        }

        public int offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetSpecified {
            get {
                return this.offsetFieldSpecified;
            }
            set {
                this.offsetFieldSpecified = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
