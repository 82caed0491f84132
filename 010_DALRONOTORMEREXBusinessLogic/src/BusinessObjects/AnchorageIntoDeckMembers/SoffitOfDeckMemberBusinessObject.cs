/*
 * Holds the inputs, selections and results of one soffit-of-deck-member anchor design, and turns
 * them into the text, labels and images a report needs. Many input setters store their value and
 * then call TriggerCalculation. TriggerCalculation passes the property name and value to
 * SoffitOfDeckMember.Instance.CalculateSODM, unless CanCalculate is false or Globals.Default shows
 * a language change or unit switch. The class is [Serializable], and XmlIgnore keeps the
 * calculation flags and most Image properties out of XML, so the public read-write properties are
 * what gets saved and loaded. Report getters choose clauses, equation strings and image files from
 * Globals.Default (selected design method and current design unit), not from this object's own
 * SelectedDesignMethod. Several getters read SelectedAnchor, design or result, so those must be
 * set before a report is built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessObject;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using static DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember;
using InsertSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers
{
    /// <summary>
    ///     Soffit Of Deck Member Design Data
    /// </summary>
    [Serializable]
    public class SoffitOfDeckMemberBusinessObject
    {
        #region Private Fields

        /// <summary>
        /// File identity and timestamps are stored only through the FileUniqueID, FileCreatedDate
        /// and FileUpdatedDate properties; no logic in this class reads or compares them.
        /// </summary>
        private string _fileUniqueID;
        private DateTime _fileCreatedDate;
        private DateTime _fileUpdatedDate;
        private string _designDate;
        private string _designNotes;
        private DesignMethod _selectedDesignMethod;
        private DesignPresets _selectedDesignPreset;
        private string _projectName;
        private string _projectAddress;
        private string _company;
        private string _projectEngineer;
        private string _address;
        private string _phone;
        private string _email;
        private string _approval;
        private DateTime _validFromDate;
        private string _validFromDateString;
        private DateTime _validToDate;
        private DateTime _validRevisionDate;
        private string _validRevisionDateString;
        /// <summary>
        /// Backing fields for inputs whose setters end by calling TriggerCalculation, so each write
        /// can start a recalculation once CanCalculate is true.
        /// </summary>
        private BaseMaterialType _selectedBaseMaterialType;
        private double _baseMaterialStrength;
        private SpacingTension _selectedSpacingTension;
        private SpacingShear _selectedSpacingShear;
        private Method _selectedMethod;
        private Direction _selectedDirection;
        private Location _selectedLocation;

        private AnchorFamily _selectedAnchor;

        private AnchorMaterial _selectedAnchorMaterial;

        private AnchorSize _selectedAnchorSize;

        private Hnom _selectedHNOM;

        private double _baseMaterialThickness;

        private HoleCondition _selectedHoleCondition;

        private bool _isTorquedAnchor;
        private double _coverEdge;
        /// <summary>
        /// Nullable so that a design can carry no minimum edge distance or spacing; the A_Cmin and
        /// A_Smin setters store null as given.
        /// </summary>
        private double? a_Cmin;
        private double? a_Smin;
        private double _initialEmbedment;
        private double _coverBase;
        private InsertFamilyType _selectedInsertFamilyType;

        private InsertMaterialType _selectedInsertMaterialType;

        private InsertSize _selectedInsertSize;
        private LoadCombination _selectedLoadcombination;
        private double _forceZAxis;
        private double _forceXAxis;
        private double _forceYAxis;
        private LoadState _selectedLoadState;
        private SeismicConditionV _selectedSeismicConditionV;
        private SeismicConditionN _selectedSeismicConditionN;
        private double _loadReversalX;
        private double _loadReversalY;
        private State _selectedState;
        private BaseMaterialForm _selectedBaseMaterialFormType;
        private string _combinationSet;
        private string _combinationSetEng;
        private string _anchorMaterialforReport;
        private string anchorMaterialforReport1;
        private string _baseMaterialConcreteType;
        private Shared.Utility.DynamicUnitsConversions uc = new Shared.Utility.DynamicUnitsConversions();
        /// <summary>
        /// Starting value returned by CLOmega until a different value is assigned; its setter can
        /// also force this same text back in.
        /// </summary>
        private string _cLOmega = "User Defined Loads";
        /// <summary>
        /// Captured once when the object is constructed; every report Image property builds its
        /// file path by appending "/Images/PrintImages/CBP/..." to this folder.
        /// </summary>
        private string path = Utilities.GetApplicationFolder();

        #endregion

        #region Publaic Properties 

        /// <summary>
        /// Defaults to the construction moment, and is nullable and settable; it has no XmlIgnore,
        /// so a loaded design keeps the stored value instead of the current time.
        /// </summary>
        public DateTime? DesignDateforReport { get; set; } = DateTime.Now;

        /// <summary>
        ///     Indicator to caluclate if Hnom is saved after the switch event.
        /// </summary>
        public bool IsHnomSavedAfterSwitch { get; set; } = false;

        /// <summary>
        ///     Indicator to caluclate is datapopulation complete before calulation.
        /// </summary>
        [XmlIgnore]
        public bool CanCalculate { get; set; }

        /// <summary>
        ///     Indicator to caluclate is datapopulation complete before calulation.
        /// </summary>
        [XmlIgnore]
        public bool IsDataPopulationComplete { get; set; } = false;

        /// <summary>
        /// Plain wrappers over the file identity fields; because they are public read-write
        /// properties, XML serialization writes and restores them.
        /// </summary>
        public string FileUniqueID
        {
            get => _fileUniqueID;
            set => _fileUniqueID = value;
        }

        public DateTime FileCreatedDate
        {
            get => _fileCreatedDate;
            set => _fileCreatedDate = value;
        }

        public DateTime FileUpdatedDate
        {
            get => _fileUpdatedDate;
            set => _fileUpdatedDate = value;
        }

        #region Design

        /// <summary>
        /// Holds settings used for a CBP calculation
        /// </summary>
        public Design design { get; set; }

        /// <summary>
        /// Holds the resultant forces after applying actions based on anchor location
        /// </summary>
        public Force force { get; set; }

        /// <summary>
        /// Holds the calculation results
        /// </summary>
        public CalculationResult result { get; set; }

        #endregion

        #region Design Information Started

        /// <summary>
        /// Stored verbatim with no validation; ApplicationVersion is separate from ProductVersion,
        /// which is computed from Globals.Default and is not saved.
        /// </summary>
        public string DesignName { get; set; }
        public string DesignType { get; set; }
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Stores dates normalized to the current culture's short-date pattern, so the text depends
        /// on the culture active when the value was set.
        /// </summary>
        public string DesignDate
        {
            get => _designDate;
            set
            {
                // Null, empty or whitespace input is kept unchanged. Text that DateTime.TryParse
                // understands under CurrentCulture is reformatted with the "d" pattern. Any other
                // text is stored exactly as typed.
                if (string.IsNullOrWhiteSpace(value)) _designDate = value;
                else
                    _designDate = DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out var issueDate)
                        ? issueDate.ToString("d", CultureInfo.CurrentCulture)
                        : value;
            }
        }

        public string DesignLanguage { get; set; }

        /// <summary>
        /// As in most setters here, the inequality check only skips writing an identical value, so
        /// the stored result is the same as a plain assignment.
        /// </summary>
        public string DesignNotes
        {
            get => _designNotes;
            set
            {
                if (value != _designNotes) _designNotes = value;
            }
        }

        /// <summary>
        /// Saved with the design, but none of the report getters below read it: they use
        /// Globals.Default.SelectedDesignMethod or CurrentDesignMethodValue instead.
        /// </summary>
        public DesignMethod SelectedDesignMethod
        {
            get => _selectedDesignMethod;
            set
            {
                if (value != _selectedDesignMethod) _selectedDesignMethod = value;
            }
        }

        public DesignPresets SelectedDesignPreset
        {
            get => _selectedDesignPreset;
            set
            {
                if (value != _selectedDesignPreset) _selectedDesignPreset = value;
            }
        }

        #endregion Design Information Security

        #region Property Information Started

        /// <summary>
        /// Project and contact fields never trigger a calculation; they are report text only.
        /// </summary>
        public string ProjectName
        {
            get => _projectName;
            set
            {
                if (value != _projectName) _projectName = value;
            }
        }

        public string ProjectAddress
        {
            get => _projectAddress;
            set
            {
                if (value != _projectAddress) _projectAddress = value;
            }
        }

        public string Company
        {
            get => _company;
            set
            {
                if (value != _company) _company = value;
            }
        }

        public string ProjectEngineer
        {
            get => _projectEngineer;
            set
            {
                if (value != _projectEngineer) _projectEngineer = value;
            }
        }

        public string Address
        {
            get => _address;
            set
            {
                if (value != _address) _address = value;
            }
        }

        public string Phone
        {
            get => _phone;
            set
            {
                if (value != _phone) _phone = value;
            }
        }

        public string Email
        {
            get => _email;
            set
            {
                if (value != _email) _email = value;
            }
        }

        public string ProductVersion
        {
            get
            {
                var version = "1.0.0.0";
                if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
                {
                    var strArray = Globals.Default.ApplicationVersion.Split('.');
                    version = strArray[0] + "." + strArray[1] + "." + strArray[2] + "." + strArray[3];
                }
                    

                return version;
            }
        }

        /// <summary>
        /// Built from SelectedAnchor on every read, with tab characters removed from the
        /// abbreviation; for example "AB\tC" with report number "123" gives "ABC 123". With no
        /// anchor selected, both null-conditional parts are null and the result is a single space.
        /// </summary>
        public string Approval
        {
            get => SelectedAnchor?.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + SelectedAnchor?.ApprovalReportNumber;
            set
            {
                if (value != _approval) _approval = value;
            }
        }

        /// <summary>
        /// Read straight from SelectedAnchor.ApprovalStartDate, so reading it with SelectedAnchor
        /// null throws a NullReferenceException.
        /// </summary>
        public DateTime ValidFromDate
        {
            get => SelectedAnchor.ApprovalStartDate;
            set
            {
                if (value != _validFromDate) _validFromDate = value;
            }
        }

        /// <summary>
        /// DateTime.MinValue is shown as "-"; any other date is formatted "MMM,yyyy", an
        /// abbreviated month name, a comma and a four-digit year with no space, in the current
        /// culture.
        /// </summary>
        public string ValidFromDateString
        {
            get => ValidFromDate == DateTime.MinValue
                ? "-"
                : ValidFromDate.ToString("MMM,yyyy");
            set
            {
                if (value != _validFromDateString) _validFromDateString = value;
            }
        }

        /// <summary>
        /// Like ValidFromDate, derived from SelectedAnchor.ApprovalEndDate and therefore needs a
        /// selected anchor.
        /// </summary>
        public DateTime ValidToDate
        {
            get => SelectedAnchor.ApprovalEndDate;
            set
            {
                if (value != _validToDate) _validToDate = value;
            }
        }

        /// <summary>
        /// Uses the same "-" for DateTime.MinValue and the same "MMM,yyyy" format as
        /// ValidFromDateString, applied to ValidToDate.
        /// </summary>
        public string ValidToDateString
        {
            get => ValidToDate == DateTime.MinValue
                ? "-"
                : ValidToDate.ToString("MMM,yyyy");
            set
            {
                if (value != _validFromDateString) _validFromDateString = value;
            }
        }

        /// <summary>
        /// Derived from SelectedAnchor.ApprovalDateRevision; it needs a selected anchor for the
        /// same reason as the other validity dates.
        /// </summary>
        public DateTime ValidRevisionDate
        {
            get => SelectedAnchor.ApprovalDateRevision;
            set
            {
                if (value != _validRevisionDate) _validRevisionDate = value;
            }
        }

        /// <summary>
        /// Same rule as the other validity strings: MinValue prints "-", otherwise "MMM,yyyy".
        /// </summary>
        public string ValidRevisionDateString
        {
            get => ValidRevisionDate == DateTime.MinValue
                ? "-"
                : ValidRevisionDate.ToString("MMM,yyyy");
            set
            {
                if (value != _validRevisionDateString) _validRevisionDateString = value;
            }
        }

        #endregion Property Information Security

        #region Start Design

        /// <summary>
        /// A fixed "psi" caption, not localized and independent of the current design unit.
        /// </summary>
        public string LabelPSI
        {
            get
            {
                return "psi";
            }
        }

        /// <summary>
        ///     Sets or gets the selected base material type.
        /// </summary>
        public BaseMaterialType SelectedBaseMaterialType
        {
            get => _selectedBaseMaterialType;
            // Unlike most setters, there is no equality check: every assignment stores the value
            // and calls TriggerCalculation.
            set
            {
                _selectedBaseMaterialType = value;
                TriggerCalculation(nameof(SelectedBaseMaterialType), SelectedBaseMaterialType);
            }
        }

        /// <summary>
        ///     Sets or gets the base material compressive strength.
        /// </summary>
        public double BaseMaterialStrength
        {
            get => _baseMaterialStrength;
            // The calculation is triggered even when the value did not change, so assigning the
            // same strength again still runs CalculateSODM while the gate is open.
            set
            {
                if (value != _baseMaterialStrength) _baseMaterialStrength = value;

                // The property name from nameof and the current value are the pair CalculateSODM
                // receives; renaming the property changes the key it sees.
                TriggerCalculation(nameof(BaseMaterialStrength), BaseMaterialStrength);
            }
        }

        /// <summary>
        ///     Sets or gets the selected tension spacing.
        /// </summary>
        public SpacingTension SelectedSpacingTension
        {
            get => _selectedSpacingTension;
            set
            {
                if (value != _selectedSpacingTension) _selectedSpacingTension = value;

                TriggerCalculation(nameof(SelectedSpacingTension), SelectedSpacingTension);
            }
        }

        /// <summary>
        /// Same store-then-trigger pattern as SelectedSpacingTension, for the shear spacing
        /// selection.
        /// </summary>
        public SpacingShear SelectedSpacingShear
        {
            get => _selectedSpacingShear;
            set
            {
                if (value != _selectedSpacingShear) _selectedSpacingShear = value;

                TriggerCalculation(nameof(SelectedSpacingShear), SelectedSpacingShear);
            }
        }

        /// <summary>
        ///     Sets or gets the Selected Method.
        /// </summary>
        public Method SelectedMethod
        {
            // Changing the method selection recalculates through TriggerCalculation when allowed.
            get => _selectedMethod;
            set
            {
                if (value != _selectedMethod) _selectedMethod = value;

                TriggerCalculation(nameof(SelectedMethod), SelectedMethod);
            }
        }

        /// <summary>
        ///     Sets or gets the Selected Direction.
        /// </summary>
        public Direction SelectedDirection
        {
            // Direction and location selections also feed BaseMaterialConcreteType, which appends
            // SelectedLocation.Name to its text.
            get => _selectedDirection;
            set
            {
                if (value != _selectedDirection) _selectedDirection = value;

                TriggerCalculation(nameof(SelectedDirection), SelectedDirection);
            }
        }

        /// <summary>
        ///     Sets or gets the Selected Location.
        /// </summary>
        public Location SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                if (value != _selectedLocation) _selectedLocation = value;

                TriggerCalculation(nameof(SelectedLocation), SelectedLocation);
            }
        }

        /// <summary>
        ///     Sets or gets the selected anchor.
        /// </summary>
        public AnchorFamily SelectedAnchor
        {
            // No calculation is triggered here; Approval, the Valid* dates and
            // AnchorMaterialforReport all read this value, and the date getters fail while it is
            // null.
            get => _selectedAnchor;
            set => _selectedAnchor = value;
        }

        /// <summary>
        ///     Sets or gets the selected anchor material type.
        /// </summary>
        public AnchorMaterial SelectedAnchorMaterial
        {
            // Selection only, with no recalculation; AnchorMaterialforReport reads MaterialType,
            // MaterialGrade and MaterialClassName from it.
            get => _selectedAnchorMaterial;
            set
            {
                if (value != _selectedAnchorMaterial) _selectedAnchorMaterial = value;
            }
        }

        /// <summary>
        ///     Sets or gets the selected anchor size.
        /// </summary>
        public AnchorSize SelectedAnchorSize
        {
            // Its AnchorDisplaySize is the size shown in AnchorMaterialforReport whenever the
            // anchor branch is chosen there.
            get => _selectedAnchorSize;
            set
            {
                if (value != _selectedAnchorSize) _selectedAnchorSize = value;
            }
        }

        /// <summary>
        ///     Sets or gets the selected HNOM.
        /// </summary>
        public Hnom SelectedHnom
        {
            // Plain storage with no equality check and no recalculation.
            get => _selectedHNOM;
            set => _selectedHNOM = value;
        }

        /// <summary>
        ///     Sets the base material thickness.
        /// </summary>
        public double BaseMaterialThickness
        {
            // Thickness changes recalculate even when the value is unchanged, as with the other
            // numeric inputs.
            get => _baseMaterialThickness;
            set
            {
                if (value != _baseMaterialThickness) _baseMaterialThickness = value;

                TriggerCalculation(nameof(BaseMaterialThickness), BaseMaterialThickness);
            }
        }

        /// <summary>
        ///     Sets or gets the selected drill condition.
        /// </summary>
        public HoleCondition SelectedHoleCondition
        {
            // Follows the store-then-trigger pattern; the boxed enum value is what CalculateSODM
            // receives.
            get => _selectedHoleCondition;
            set
            {
                if (value != _selectedHoleCondition) _selectedHoleCondition = value;

                TriggerCalculation(nameof(SelectedHoleCondition), SelectedHoleCondition);
            }
        }

        /// <summary>
        /// Set torqued anchor bool.
        /// </summary>
        public bool IsTorquedAnchor
        {
            // The bool is boxed into the object parameter of TriggerCalculation.
            get => _isTorquedAnchor;
            set
            {
                if (value != _isTorquedAnchor) _isTorquedAnchor = value;

                TriggerCalculation(nameof(IsTorquedAnchor), IsTorquedAnchor);
            }
        }

        /// <summary>
        /// Set cover edge.
        /// </summary>
        public double CoverEdge
        {
            // Edge cover triggers a calculation, while InitialEmbedment below does not.
            get => _coverEdge;
            set
            {
                if (value != _coverEdge) _coverEdge = value;

                TriggerCalculation(nameof(CoverEdge), CoverEdge);
            }
        }

        /// <summary>
        /// Auto-properties with no recalculation; they hold whatever the caller writes.
        /// </summary>
        public double Hef { get; set; }

        public double Hmin { get; set; }

        /// <summary>
        ///     Sets or gets the cmin for the anchor.
        /// </summary>
        public double? A_Cmin
        {
            // Nullable comparison treats two nulls as equal, so assigning null over null leaves
            // the field untouched.
            get => a_Cmin;
            set
            {
                if (value != a_Cmin) a_Cmin = value;
            }
        }

        /// <summary>
        ///     Sets or gets the smin for the anchor.
        /// </summary>
        public double? A_Smin
        {
            get => a_Smin;
            set
            {
                if (value != a_Smin) a_Smin = value;
            }
        }

        /// <summary>
        /// Set initial embedment.
        /// </summary>
        public double InitialEmbedment {
            // Stored without calling TriggerCalculation, so a new embedment value alone does not
            // recalculate.
            get => _initialEmbedment;
            set
            {
                if (value != _initialEmbedment) _initialEmbedment = value;
            }
        }

        /// <summary>
        /// Set cover base.
        /// </summary>
        public double CoverBase {
            // Base cover, unlike InitialEmbedment, does call TriggerCalculation after storing.
            get => _coverBase;
            set
            {
                if (value != _coverBase) _coverBase = value;

                TriggerCalculation(nameof(CoverBase), CoverBase);
            }
        }

        /// <summary>
        /// Set or gets the Selected Insert family Type.
        /// </summary>
        public InsertFamilyType SelectedInsertFamilyType
        {
            // Insert family, material and size selections never recalculate; together they decide
            // whether AnchorMaterialforReport uses insert text.
            get => _selectedInsertFamilyType;
            set
            {
                if (value != _selectedInsertFamilyType) _selectedInsertFamilyType = value;
            }
        }

        /// <summary>
        /// Set or gets the Selected Insert material Type.
        /// </summary>
        public InsertMaterialType SelectedInsertMaterialType
        {
            get => _selectedInsertMaterialType;
            set
            {
                if (value != _selectedInsertMaterialType) _selectedInsertMaterialType = value;
            }
        }

        /// <summary>
        /// Set or gets the Selected Insert Size
        /// </summary>
        public InsertSize SelectedInsertSize
        {
            get => _selectedInsertSize;
            set
            {
                if (_selectedInsertSize != value) _selectedInsertSize = value;
            }
        }

        /// <summary>
        ///     Sets or gets the selected load combination.
        /// </summary>
        public LoadCombination SelectedLoadcombination
        {
            // Changing the load combination recalculates through the same gate as the force
            // inputs.
            get => _selectedLoadcombination;
            set
            {
                if (value != _selectedLoadcombination) _selectedLoadcombination = value;
                TriggerCalculation(nameof(SelectedLoadcombination), SelectedLoadcombination);
            }
        }

        /// <summary>
        ///     Sets or gets the Z axis for the force input.
        /// </summary>
        public double ForceZAxis
        {
            // Each axis setter triggers separately, so writing X, Y and Z in turn can run
            // CalculateSODM three times while the gate is open.
            get => _forceZAxis;
            set
            {
                if (value != _forceZAxis) _forceZAxis = value;
                TriggerCalculation(nameof(ForceZAxis), ForceZAxis);
            }
        }

        /// <summary>
        ///     Sets or gets the X axis for the force input.
        /// </summary>
        public double ForceXAxis
        {
            get => _forceXAxis;
            set
            {
                if (value != _forceXAxis) _forceXAxis = value;
                TriggerCalculation(nameof(ForceXAxis), ForceXAxis);
            }
        }

        /// <summary>
        ///     Sets or gets the Y axis for the force input.
        /// </summary>
        public double ForceYAxis
        {
            get => _forceYAxis;
            set
            {
                if (value != _forceYAxis) _forceYAxis = value;
                TriggerCalculation(nameof(ForceYAxis), ForceYAxis);
            }
        }

        /// <summary>
        /// Load state selection follows the store-then-trigger pattern.
        /// </summary>
        public LoadState SelectedLoadState
        {
            get => _selectedLoadState;
            set
            {
                if (value != _selectedLoadState) _selectedLoadState = value;
                TriggerCalculation(nameof(SelectedLoadState), SelectedLoadState);
            }
        }

        /// <summary>
        /// Shear seismic condition; its saved value is separate from
        /// design.Actions.SeismicConditionV, which Vsar_Report_Shear_SteelStrength reads.
        /// </summary>
        public SeismicConditionV SelectedSeismicConditionV
        {
            get => _selectedSeismicConditionV;
            set
            {
                if (value != _selectedSeismicConditionV) _selectedSeismicConditionV = value;

                TriggerCalculation(nameof(SelectedSeismicConditionV), SelectedSeismicConditionV);
            }
        }

        /// <summary>
        /// Tension seismic condition, stored and then passed to TriggerCalculation.
        /// </summary>
        public SeismicConditionN SelectedSeismicConditionN
        {
            get => _selectedSeismicConditionN;
            set
            {
                if (value != _selectedSeismicConditionN) _selectedSeismicConditionN = value;

                TriggerCalculation(nameof(SelectedSeismicConditionN), SelectedSeismicConditionN);
            }
        }

        /// <summary>
        /// Recalculates only through the normal CanCalculate gate, unlike LoadReversalY.
        /// </summary>
        public double LoadReversalX
        {
            get => _loadReversalX;
            set
            {
                if (value != _loadReversalX) _loadReversalX = value;

                TriggerCalculation(nameof(LoadReversalX), LoadReversalX);
            }
        }

        /// <summary>
        /// TriggerCalculation gives this property a branch that does not check CanCalculate, so it
        /// can recalculate before data population has finished.
        /// </summary>
        public double LoadReversalY
        {
            get => _loadReversalY;
            set
            {
                if (value != _loadReversalY) _loadReversalY = value;

                TriggerCalculation(nameof(LoadReversalY), LoadReversalY);
            }
        }

        /// <summary>
        /// State selection follows the same trigger pattern as the other inputs.
        /// </summary>
        public State SelectedState
        {
            get => _selectedState;
            set
            {
                if (value != _selectedState) _selectedState = value;

                TriggerCalculation(nameof(SelectedState), SelectedState);
            }
        }

        /// <summary>
        ///     Sets or gets the selected base material form.
        /// </summary>
        public BaseMaterialForm SelectedBaseMaterialFormType
        {
            // Base material form selection; stored and then forwarded to TriggerCalculation.
            get => _selectedBaseMaterialFormType;
            set
            {
                if (value != _selectedBaseMaterialFormType) _selectedBaseMaterialFormType = value;

                TriggerCalculation(nameof(SelectedBaseMaterialFormType), SelectedBaseMaterialFormType);
            }
        }

        /// <summary>
        /// Set combination set.
        /// </summary>
        public string CombinationSet
        {
            // Holds the combination set name shown in reports; no calculation is triggered.
            get => _combinationSet;
            set
            {
                if (value != _combinationSet) _combinationSet = value;

                // The check runs after assignment, so an incoming exact "User Defined Loads" is
                // replaced by LocalizedText.UserDefinedLoad. Any other text, such as "User
                // Defined", is kept as typed.
                if (_combinationSet == "User Defined Loads")
                {
                    _combinationSet = LocalizedText.UserDefinedLoad;
                }
            }
        }

        /// <summary>
        /// Stored as given, with no localization step, unlike CombinationSet.
        /// </summary>
        public string CombinationSetEng
        {
            get => _combinationSetEng;
            set
            {
                if (value != _combinationSetEng) _combinationSetEng = value;
            }
        }

        #endregion Design Security

        #region Result

        /// <summary>
        /// Result data kept on the design object; these are plain auto-properties filled by
        /// callers, and byte arrays serialize to XML as base64.
        /// </summary>
        public _2DLayoutData PlateAndAnchorData { get; set; }

        public byte[] VisualImage { get; set; }
        public string SpecText { get; set; }

        /// <summary>
        /// Despite its name this holds an AnchorForce; the CalculationResult-typed results live in
        /// the lowercase result property that PhiC_Tension_ConcreteBreakout_Value reads.
        /// </summary>
        public AnchorForce CalculationResult { get; set; }
        #endregion Result Security

        #region Anchor Report

        /// <summary>
        /// Raw image bytes for the report's anchor picture, kept in the saved design.
        /// </summary>
        public byte[] SelectedAnchorImage { get; set; }


        #endregion

        #region Report

        /// <summary>
        /// Composes "&lt;size&gt; Ø &lt;family or material text&gt;" from the current selections on
        /// each read, writes it to the backing field and returns it. The branches depend on
        /// SelectedAnchor.AnchorGroupId and on which selections are non-null.
        /// </summary>
        public string AnchorMaterialforReport
        {
            get
            {
                // With no anchor selected, the last composed or assigned text in the backing field
                // is returned unchanged.
                if (SelectedAnchor != null)
                {
                    // Group id 1: when both anchor size and anchor material are set, a complete
                    // insert selection is preferred, and plain anchor material text is used
                    // otherwise.
                    if (SelectedAnchor.AnchorGroupId == 1)
                    {
                        if (SelectedAnchorSize != null && SelectedAnchorMaterial != null)
                        {
                            if (SelectedInsertSize != null && SelectedInsertFamilyType != null &&
                                SelectedInsertMaterialType != null)
                            {
                                var material = SelectedInsertMaterialType.ProductMaterial ;
                                if (SelectedInsertSize.DisplayNominalDiameter != null)
                                {
                                    // For example, diameter "D1", family "F" and material "M" give
                                    // "D1 Ø F M".
                                    _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + material;
                                }
                                else if (SelectedAnchorSize.AnchorDisplaySize != null)
                                {
                                    // Reached only when the insert diameter is null. If the anchor
                                    // display size is also null, neither branch runs and the
                                    // previous field value is returned.
                                    _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedAnchorMaterial.MaterialType + " " + SelectedAnchorMaterial.MaterialGrade + " " + SelectedAnchorMaterial.MaterialClassName;
                                }
                            }
                            else
                            {
                                // Incomplete insert selection: the anchor size is followed by
                                // material type, grade and class name, separated by single spaces.
                                _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedAnchorMaterial.MaterialType + " " + SelectedAnchorMaterial.MaterialGrade + " " + SelectedAnchorMaterial.MaterialClassName;
                            }
                        }
                        else if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null )
                        {
                            // Group id 1 without anchor size or material still reports the insert
                            // if all three insert selections are present.
                            var material = SelectedInsertMaterialType.ProductMaterial;
                            _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " +  SelectedInsertFamilyType.InsertFamilyName + " " + material;
                        }
                        else
                        {
                            // No usable combination gives an empty string, which also replaces any
                            // earlier text in the field.
                            _anchorMaterialforReport = string.Empty;
                        }
                    }
                    else if (SelectedAnchor.AnchorGroupId == 2)
                    {
                        // Group id 2 uses insert selections only; anchor size and material are
                        // ignored.
                        if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                        {
                            var material = SelectedInsertMaterialType.ProductMaterial;
                            _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + material;
                        }
                        else
                        {
                            _anchorMaterialforReport = string.Empty;

                        }
                    }
                    else
                    {
                        // Other group ids first pair the anchor display size with the insert
                        // family and material. They then try insert-only text, then anchor
                        // material text, and finally an empty string.
                        if (SelectedAnchorSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null )
                        {
                            var material = SelectedInsertMaterialType.ProductMaterial;
                            _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + material;
                        }
                        else if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                        {
                            var material = SelectedInsertMaterialType.ProductMaterial;
                            _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + material;
                        }
                        else if (SelectedAnchorSize != null && SelectedAnchorMaterial != null)
                        {
                            _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedAnchorMaterial.MaterialType + " " + SelectedAnchorMaterial.MaterialGrade + " " + SelectedAnchorMaterial.MaterialClassName;
                        }
                        else
                        {
                            _anchorMaterialforReport = string.Empty;
                        }
                    }
                    // Because the getter writes the field, the latest composed text survives into
                    // XML saves and into later reads made while SelectedAnchor is null.
                    return _anchorMaterialforReport;
                }

                return _anchorMaterialforReport;

            }
            set
            {
                // An assigned value lasts only until the next read with an anchor selected,
                // because that read recomposes the text.
                if (value != _anchorMaterialforReport) _anchorMaterialforReport = value;
            }
        }

        /// <summary>
        /// Plain stored text with no derivation, unlike AnchorMaterialforReport.
        /// </summary>
        public string AnchorMaterialforReport1
        {
            get => anchorMaterialforReport1;
            set
            {
                if (value != anchorMaterialforReport1) anchorMaterialforReport1 = value;
            }
        }

        /// <summary>
        /// Derived on each read; it returns an empty string unless both SelectedBaseMaterialType
        /// and SelectedLocation are set.
        /// </summary>
        public string BaseMaterialConcreteType
        {
            get
            {
                if (SelectedBaseMaterialType != null && SelectedLocation != null)
                {
                    var materialType = string.Empty;

                    // Value 1, 2 and 3 select normal-weight, sand-lightweight and all-lightweight
                    // text; any other value falls back to normal-weight.
                    switch (SelectedBaseMaterialType.Value)
                    {
                        case 1:
                            materialType = LocalizedText.NormalWeightConcrete;
                            break;

                        case 2:
                            materialType = LocalizedText.SandLightWeightConcrete;
                            break;

                        case 3:
                            materialType = LocalizedText.AllLightWeightConcrete;
                            break;

                        default:
                            materialType = LocalizedText.NormalWeightConcrete;
                            break;
                    }

                    // Only the concrete type is localized; " Over Steel Deck " is fixed English.
                    // Value 2 with location name "L1" gives the sand-lightweight text followed by
                    // " Over Steel Deck L1".
                    return materialType + " Over Steel Deck " + SelectedLocation.Name;
                }

                return string.Empty;
            }
            set
            {
                if (value != _baseMaterialConcreteType) _baseMaterialConcreteType = value;
            }
        }

        /// <summary>
        /// Starts as "User Defined Loads"; an assignment of a different value is accepted unless
        /// CombinationSet marks user-defined loads.
        /// </summary>
        public string CLOmega
        {
            get => _cLOmega;
            set
            {
                if (value != _cLOmega)
                {
                    // The comparison is against the literal English texts "User Defined Loads" and
                    // "User Defined". In that case the stored value is forced to "User Defined
                    // Loads" whatever was assigned.
                    if (this.CombinationSet == "User Defined Loads" || this.CombinationSet == "User Defined")
                    {
                        _cLOmega = "User Defined Loads";
                    }
                    else
                    {
                        _cLOmega = value;
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to true, so a new design uses the trilinear interaction unless turned off.
        /// </summary>
        private bool _isTrilinearInteraction = true;

        public bool IsTrilinearInteraction
        {
            get => _isTrilinearInteraction;
            set
            {
                if (value != _isTrilinearInteraction) _isTrilinearInteraction = value;

                // Passes the field rather than the property; both hold the same value at this
                // point.
                TriggerCalculation(nameof(IsTrilinearInteraction), _isTrilinearInteraction);
            }
        }

        /// <summary>
        /// Null until a caller assigns a list; nothing here creates or fills it.
        /// </summary>
        public List<WarningsforReport> WarningsandRemarksforReport { get; set; }
        #endregion Report

        #endregion

        #region Design report method Partial  

        #region CSA ACI 

        /// <summary>
        /// Clause text chosen by Globals.Default.SelectedDesignMethod.Value: the two CSA choices
        /// and the two AsiWithUnderlyingCriteria choices each get their own edition, and every
        /// other value falls to the last branch.
        /// </summary>
        public string Report_Tension_SteelStrength_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA)
                {
                    return "CSA A23.3-14 D.6.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "CSA A23.3-19 D.6.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria)
                {
                    return "ACI 318-14 17.4.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria1)
                {
                    return "ACI 318-19 17.6.1";
                }
                else return "ACI 318-11 D.5.1";
            }
        }

        /// <summary>
        /// Same five-way choice as the steel-strength text, pointing at the concrete breakout
        /// clause of each edition.
        /// </summary>
        public string Report_Concrete_Breakout_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA)
                {
                    return "CSA A23.3-14 D.6.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "CSA A23.3-19 D.6.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria)
                {
                    return "ACI 318-14 17.4.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria1)
                {
                    return "ACI 318-19 17.6.2";
                }
                else return "ACI 318-11 D.5.2";
            }
        }

        /// <summary>
        /// Same five-way choice, for the pullout clause.
        /// </summary>
        public string Report_Pullout_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA)
                {
                    return "CSA A23.3-14 D.6.3";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "CSA A23.3-19 D.6.3";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria)
                {
                    return "ACI 318-14 17.4.3";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria1)
                {
                    return "ACI 318-19 17.6.3";
                }
                else return "ACI 318-11 D.5.3";
            }
        }

        /// <summary>
        /// CSA and CSA1 show NsarLabel; every other method shows φNsaLabel, the lowercase-phi
        /// property.
        /// </summary>
        public string Nsar_Report_Tension_SteelStrength
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA)
                {
                    return NsarLabel;
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return NsarLabel;
                }
                else return φNsaLabel;
            }
        }

        /// <summary>
        /// Factored tension symbol: NfaLabel for the CSA choices, NuaLabel otherwise.
        /// </summary>
        public string Nfa_Report_Tension_SteelStrength
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA)
                {
                    return NfaLabel;
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return NfaLabel;
                }
                else return NuaLabel;
            }
        }

        /// <summary>
        /// The CSA choices get ΦsLabel ("φ~{s}"); other methods get a bare "φ".
        /// </summary>
        public string Phis_Report_Tension_SteelStrength
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA)
                {
                    return ΦsLabel;
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return ΦsLabel;
                }
                else return "φ";
            }
        }

        public string D1_Report_Tension_SteelStrength_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "Table D.1";
                }
                else return "Table 17.3.1.1";
            }
        }

        /// <summary>
        /// Only four outcomes, unlike Report_Concrete_Breakout_RefText: AsiWithUnderlyingCriteria,
        /// Asi and any other value all give the ACI 318-14 text.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA)
                {
                    return "CSA A23.3-14 D.6.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "CSA A23.3-19 D.6.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria1)
                {
                    return "ACI 318-19 17.6.2";
                }
                else return "ACI 318-14 17.4.2";
            }
        }

        /// <summary>
        /// Equation strings are concatenated from the label properties below, so changing a label
        /// changes every equation that uses it. The grouped (g) forms add ΨecNLabel before
        /// ΨedNLabel.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_EquationTextNcb
        {
            get { return NcbLabel + " = ( " + AncLabel + " / " + Anc0Label + " ) . " + ΨedNLabel + " . " + ΨcNLabel + " . " + ΨcpNLabel + " . " + NbLabel; }
        }

        public string Report_Tension_ConcreteBreakout_EquationTextNcbr
        {
            get { return NcbrLabel + " = ( " + AncLabel + " / " + Anc0Label + " ) . " + ΨedNLabel + " . " + ΨcNLabel + " . " + ΨcpNLabel + " . " + NbrLabel; }
        }

        public string Report_Tension_ConcreteBreakout_EquationTextNcbg
        {
            get { return NcbgLabel + " = ( " + AncLabel + " / " + Anc0Label + " ) . " + ΨecNLabel + " . " + ΨedNLabel + " . " + ΨcNLabel + " . " + ΨcpNLabel + " . " + NbLabel; }
        }

        public string Report_Tension_ConcreteBreakout_EquationTextNcbgr
        {
            get { return NcbgrLabel + " = ( " + AncLabel + " / " + Anc0Label + " ) . " + ΨecNLabel + " . " + ΨedNLabel + " . " + ΨcNLabel + " . " + ΨcpNLabel + " . " + NbrLabel; }
        }

        /// <summary>
        /// The h~{ef}^{1.5} part is written inline rather than through HefLabel, so editing
        /// HefLabel does not change this equation.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_EquationTextNb
        {
            get { return NbLabel + " = " + kcLabel + " . " + λaLabel + " .  ( " + fc2Label + " )^{0.5} . h~{ef}^{1.5}"; }
        }

        /// <summary>
        /// Differs from the Nb form by the φ~{c} factor after k~{c} and the trailing R.
        /// </summary>
        public string Report_Tension_ConcreteBreakout_EquationTextNbr
        {
            get { return NbrLabel + " = " + kcLabel + " . " + ΦcLabel + " . " + λaLabel + " .  ( " + fc2Label + " )^{0.5} . h~{ef}^{1.5} . R"; }
        }

        /// <summary>
        /// Uses Globals.Default.CurrentDesignMethodValue rather than SelectedDesignMethod.Value, so
        /// it follows whichever value that global holds.
        /// </summary>
        public string Report_Tension_PullOutStrength_EquationText
        {
            get
            {
                if (Globals.Default.CurrentDesignMethodValue == (int)DesignChoice.Asi || Globals.Default.CurrentDesignMethodValue == (int)DesignChoice.AsiWithUnderlyingCriteria || Globals.Default.CurrentDesignMethodValue == (int)DesignChoice.AsiWithUnderlyingCriteria1)
                {
                    // For the ACI-style choices, unit value 1 divides f'~{c} by 3000 and unit
                    // value 2 by 20.70; any other unit value falls through to the N~{cpr} form
                    // below.
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return NpnLabel + " = " + ΨcPLabel + " . N~{p}  . ( " + fc2Label + " / 3000 )^{n}";
                    }
                    else if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        return NpnLabel + " = " + ΨcPLabel + " . N~{p}  . ( " + fc2Label + " / 20.70 )^{n}";
                    }
                }

                // Non-ACI methods use N~{cpr} with φ~{c} and R and the unprimed f~{c} symbol; unit
                // 1 gives 3000 and every other unit gives 20.70.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return NcprLabel + " = " + ΨcPLabel + " . φ~{c} . N~{pr} . R . ( " + fcLabel + " / 3000 )^{n}";
                }
                else return NcprLabel + " = " + ΨcPLabel + " . φ~{c} . N~{pr} . R . ( " + fcLabel + " / 20.70 )^{n}";
            }
        }

        /// <summary>
        /// A fixed ACI-style interaction text divided by 1.2, with no CSA branch.
        /// </summary>
        public string Report_Interaction_EquationText1
        {
            get { return "( ( ( " + NuaLabel + " / φ . " + NnLabel + " ) + ( " + Vua + " / φ . " + VnLabel + " ) ) / 1.2 ) ≤  1.0 "; }
        }

        /// <summary>
        /// CSA choices write N~{f}/N~{r} and V~{f}/V~{r}; other methods write N~{ua}/φ∙N~{n} and
        /// V~{ua}/φ∙V~{n}, both with the 5/3 exponent.
        /// </summary>
        public string Report_Interaction_Trilinear_ACI_CSA
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "( N~{f} / N~{r} )^{5/3} + ( V~{f} / V~{r} )^{5/3} <= 1.0";
                }
                else return "( N~{ua} / φ ∙ N~{n} )^{5/3} + ( V~{ua} / φ ∙ V~{n} )^{5/3} <= 1.0";
            }
        }

        /// <summary>
        /// Tension term of the interaction check; the CSA form has no parentheses around the ratio.
        /// </summary>
        public string Report_Interaction_EquationText2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return " N~{f} / N~{r} ";
                }
                else return "( " + NuaLabel + " / φ. " + NnLabel + " )";
            }
        }

        /// <summary>
        /// Shear counterpart of Report_Interaction_EquationText2.
        /// </summary>
        public string Report_Interaction_EquationText3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return " V~{f} / V~{r} ";
                }
                else return "( " + Vua + " / φ. " + VnLabel + " )";
            }
        }

        /// <summary>
        /// The ς exponent form of the interaction sum, split by CSA versus other methods.
        /// </summary>
        public string Report_Interaction_EquationText4
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "( ( N~{f} / N~{r} )^ ς + ( V~{f} / V~{r} )^ ς ) ≤  1.0 ";
                }
                else return "( ( " + NuaLabel + " / φ . " + NnLabel + " )^ ς + ( " + Vua + " / φ . " + VnLabel + " )^ ς )  ≤  1.0 ";
            }
        }

        /// <summary>
        /// The CSA form carries the ^{ς} exponent, while the other form is the bare tension ratio.
        /// </summary>
        public string Report_Interaction_EquationText5
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return " ( N~{f} / N~{r} )^ {ς} ";
                }
                else return "( " + NuaLabel + " / φ . " + NnLabel + " )";
            }
        }

        /// <summary>
        /// Shear counterpart of Report_Interaction_EquationText5, with the same exponent
        /// difference.
        /// </summary>
        public string Report_Interaction_EquationText6
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return " ( V~{f} / V~{r} )^ {ς} ";
                }
                else return "( " + Vua + " / φ . " + VnLabel + " )";
            }
        }

        /// <summary>
        /// Only Asi and AsiWithUnderlyingCriteria have their own texts; the CSA choices,
        /// AsiWithUnderlyingCriteria1 and any other value all get "Eqn. D.15".
        /// </summary>
        public string D13_Report_Tension_Pullout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.Asi)
                {
                    return "Eqn. D-13";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria)
                {
                    return "Eqn. 17.4.3.1";
                }
                else return "Eqn. D.15";
            }
        }

        /// <summary>
        /// These four equation-reference getters share one rule: the CSA choices get the D.n number
        /// and every other method gets the 17.4.2 text.
        /// </summary>
        public string D3_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "Eqn. D.3";
                }
                else return "Eqn. 17.4.2.1a";
            }
        }

        public string D4_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "Eqn. D.4";
                }
                else return "Eqn. 17.4.2.1b";
            }
        }

        public string D6_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "Eqn. D.6";
                }
                else return "Eqn. 17.4.2.2a";
            }
        }

        public string D7_Report_Tension_ConcreteBreakout_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "Eqn. D.7";
                }
                else return "Eqn. 17.4.2.2b";
            }
        }

        /// <summary>
        /// Each read loads a new Image from disk. Image.FromFile throws when the file is absent and
        /// keeps the file open until the returned image is disposed, so callers should dispose what
        /// they get.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_ConcreteBreakout_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq1.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionCalcEquation3.png");
            }
        }

        [XmlIgnore]
        public Image Report_Tension_ConcreteBreakout_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq2.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionCalcEquation4.png");
            }
        }

        [XmlIgnore]
        public Image Report_Tension_ConcreteBreakout_Equation3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq3.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionCalcEquation5.png");
            }
        }

        /// <summary>
        /// Three outcomes: the CSA choices get their CSA image; otherwise unit value 1 picks the
        /// imperial-folder image and any other unit picks the MetricEquations image.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_ConcreteBreakout_Equation4
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_ConcreteBreakout_Eq4.png");
                }
                else if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation23.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Shear_Pryout_Equation.png");
            }
        }

        /// <summary>
        /// The CSA choices split by unit value 1 versus others; every other method gets one image
        /// regardless of unit.
        /// </summary>
        [XmlIgnore]
        public Image Report_Tension_PullOutStrength_Equation
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SODM_Pullout_Eq1.png");
                    }
                    else return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Tension_SODM_PulloutMetric_Eq1.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionDeckPulloutCalcEquation8.png");
            }
        }

        /// <summary>
        /// Chooses only by unit value, with no design-method check.
        /// </summary>
        public Image Report_Tension_PullOutStrength_SODM_Equation
        {
            get
            {
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportTensionDeckPulloutCalcEquation8.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Tension_Pullout_Equation2.png");
            }
        }

        /// <summary>
        /// Basic breakout symbol: NbrLabel for the CSA choices, NbLabel otherwise.
        /// </summary>
        public string Nbr_Report_Tension_ConcreteBreakout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return NbrLabel;
                }
                else return NbLabel;
            }
        }

        /// <summary>
        /// Concrete resistance factor symbol: ΦcLabel for the CSA choices, a bare "φ" otherwise.
        /// </summary>
        public string Phic_Report_Tension_ConcreteBreakout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return ΦcLabel;
                }
                else return "φ";
            }
        }

        /// <summary>
        /// Seismic factor symbol; non-CSA methods use φseisLabel, the lowercase-phi property.
        /// </summary>
        public string PhiSeis_Report_Tension_ConcreteBreakout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return RseisLabel;
                }
                else return φseisLabel;
            }
        }

        /// <summary>
        /// Same choice as PhiSeis_Report_Tension_ConcreteBreakout, kept as a separate property for
        /// the pullout section.
        /// </summary>
        public string PhiSeis_Report_Tension_SODM_PullStrength
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return RseisLabel;
                }
                else return φseisLabel;
            }
        }

        /// <summary>
        /// Reads design.Anchor.Grouping, so design and its Anchor must be set. Grouped anchors get
        /// the g labels; CSA gets N~{cbgr}/N~{cbr} and other methods N~{cbg}/N~{cb}.
        /// </summary>
        public string Ncbr_Report_Tension_ConcreteBreakout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return design.Anchor.Grouping ? NcbgrLabel : NcbrLabel;
                }
                else return design.Anchor.Grouping ? NcbgLabel : NcbLabel;
            }
        }

        /// <summary>
        /// The CSA choices return the constant 0.65. Every other method reads
        /// result.Tension.Breakout.PhiConcrete, so result must already hold calculation output.
        /// </summary>
        public double PhiC_Tension_ConcreteBreakout_Value
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return 0.65;
                }
                else return result.Tension.Breakout.PhiConcrete;
            }
        }

        /// <summary>
        /// The CSA choices show NprLabel ("N~{cpr}"); other methods show φNpnLabel.
        /// </summary>
        public string Npr_Report_Tension_Pullout
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return NprLabel;
                }
                else return φNpnLabel;
            }
        }

        /// <summary>
        /// Same five-way edition choice as the tension references, for the shear steel clause.
        /// </summary>
        public string Report_Shear_SteelStrength_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA)
                {
                    return "CSA A23.3-14 D.7.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "CSA A23.3-19 D.7.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria)
                {
                    return "ACI 318-14 17.5.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria1)
                {
                    return "ACI 318-19 17.7.1";
                }
                else return "ACI 318-11 D.6.1";
            }
        }

        public string Vsar_Report_Shear_SteelStrength
        {
            get
            {
                // Seismic ids 2, 4, 6 and 8 are the values this check treats as seismic; any other
                // id counts as non-seismic.
                var isSeismicCategory = design.Actions.SeismicCategoryId == 2 || design.Actions.SeismicCategoryId == 4 || design.Actions.SeismicCategoryId == 6 || design.Actions.SeismicCategoryId == 8;

                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    // The "None" comparison is exact and case-sensitive, so any other spelling
                    // counts as a seismic condition.
                    if (isSeismicCategory && design.Actions.SeismicConditionV != "None")
                    {
                        return VsareqLabel;
                    }
                    // The CSA choices return here; non-CSA methods continue below and use the same
                    // seismic test to pick between ΦVsaeq and ΦVsa.
                    return VsarLabel;
                }

                if (isSeismicCategory && design.Actions.SeismicConditionV != "None")
                {
                    return ΦVsaeq;
                }
                return ΦVsa;
            }
        }

        /// <summary>
        /// Shear demand symbol: vfaLabel for the CSA choices, Vua otherwise.
        /// </summary>
        public string Vfa_Report_Shear_LeverArm
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return vfaLabel;
                }
                else return Vua;
            }
        }

        /// <summary>
        /// Five-way edition choice for the interaction clause, with ACI 318-11 as the fallback.
        /// </summary>
        public string Report_Interaction_RefText
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA)
                {
                    return "CSA A23.3-14 D.8";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "CSA A23.3-19 D.8";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria)
                {
                    return "ACI 318-14 17.6";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria1)
                {
                    return "ACI 318-19 17.8";
                }
                else return "ACI 318-11 D.7";
            }
        }

        /// <summary>
        /// The CSA choices share "Eqn. D.46"; AsiWithUnderlyingCriteria gets 17.6.3; everything
        /// else, including AsiWithUnderlyingCriteria1, gets "Eqn.D - 42".
        /// </summary>
        public string D46_Report_Interaction_RefEq
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "Eqn. D.46";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.AsiWithUnderlyingCriteria)
                {
                    return "Eqn. 17.6.3";
                }
                else return "Eqn.D - 42";
            }
        }

        /// <summary>
        /// Interaction images 1 to 6 pair CSA_Interaction_EqN with ReportInteractionCalcEquation24
        /// to 29 in order; each read loads a new Image.
        /// </summary>
        [XmlIgnore]
        public Image Report_Interaction_Equation1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq1.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation24.png");
            }
        }

        /// <summary>
        /// Returns the same strings as Report_Interaction_Trilinear_ACI_CSA, so edits to one should
        /// be mirrored in the other.
        /// </summary>
        public string Report_Interaction_ACI_CSA_EquationText1
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return "( N~{f} / N~{r} )^{5/3} + ( V~{f} / V~{r} )^{5/3} <= 1.0";
                }
                else return "( N~{ua} / φ ∙ N~{n} )^{5/3} + ( V~{ua} / φ ∙ V~{n} )^{5/3} <= 1.0";
            }
        }

        [XmlIgnore]
        public Image Report_Interaction_Equation2
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq2.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation25.png");
            }
        }

        [XmlIgnore]
        public Image Report_Interaction_Equation3
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq3.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation26.png");
            }
        }

        [XmlIgnore]
        public Image Report_Interaction_Equation4
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq4.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation27.png");
            }
        }

        [XmlIgnore]
        public Image Report_Interaction_Equation5
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq5.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation28.png");
            }
        }

        [XmlIgnore]
        public Image Report_Interaction_Equation6
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq6.png");
                }
                else return Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation29.png");
            }
        }

        /// <summary>
        /// h_ef_label.
        /// </summary>
        public string hef2Label
        {
            // The label properties from here on return constant symbol strings that use the ~{…}
            // index notation; new labels should follow the same notation to match the others.
            get { return "h’~{ef}"; }
        }

        /// <summary>
        /// h_ef_label.
        /// </summary>
        public string HefLabel
        {
            get { return "h~{ef}"; }
        }

        /// <summary>
        /// h_nom.
        /// </summary>
        public string HnomLabel
        {
            get { return "h~{nom}"; }
        }

        /// <summary>
        /// hmin.
        /// </summary>
        public string HminLabel
        {
            get { return "h~{min}"; }
        }

        /// <summary>
        /// N_n_label.
        /// </summary>
        public string NnLabel
        {
            get { return "N~{n}"; }
        }

        /// <summary>
        /// N_s_label.
        /// </summary>
        public string NsLabel
        {
            // Returns "1/2N~{sa}" rather than a plain N~{s}.
            get { return "1/2N~{sa}"; }
        }

        /// <summary>
        /// N_sa_label.
        /// </summary>
        public string NsaLabel
        {
            get { return "N~{sa}"; }
        }

        /// <summary>
        /// N_ua_label.
        /// </summary>
        public string NuaLabel
        {
            get { return "N~{ua}"; }
        }

        /// <summary>
        /// phi_N_sa_label.
        /// </summary>
        public string ΦNsaLabel
        {
            // ΦNsaLabel (capital Phi) and φNsaLabel (lowercase phi) differ only in their first
            // letter and return the same "φN~{sa}"; Nsar_Report_Tension_SteelStrength uses the
            // lowercase one.
            get { return "φN~{sa}"; }
        }

        /// <summary>
        /// A_Nc_label.
        /// </summary>
        public string AncLabel
        {
            get { return "A~{Nc}"; }
        }

        /// <summary>
        /// A_Nc0_label.
        /// </summary>
        public string Anc0Label
        {
            get { return "A~{Nc0}"; }
        }

        /// <summary>
        /// phi_ec_N_label.
        /// </summary>
        public string ΨecNLabel
        {
            get { return "Ψ~{ec,N}"; }
        }

        /// <summary>
        /// phi_ed_N_label.
        /// </summary>
        public string ΨedNLabel
        {
            get { return "Ψ~{ed,N}"; }
        }

        /// <summary>
        /// phi_C_N_label.
        /// </summary>
        public string ΨcNLabel
        {
            get { return "Ψ~{c,N}"; }
        }

        /// <summary>
        /// phi_cp_N_label.
        /// </summary>
        public string ΨcpNLabel
        {
            get { return "Ψ~{cp,N}"; }
        }

        /// <summary>
        /// c_ac_label.
        /// </summary>
        public string CacLabel
        {
            get { return "c~{ac}"; }
        }

        /// <summary>
        ///     k_c.
        /// </summary>
        public string kcLabel
        {
            get { return "k~{c}"; }
        }

        /// <summary>
        ///     Lambda_A.
        /// </summary>
        public string λaLabel
        {
            get { return "λ~{a}"; }
        }

        /// <summary>
        ///     f_c.
        /// </summary>
        public string fcLabel
        {
            get { return "f~{c}"; }
        }

        /// <summary>
        ///     f_c_p.
        /// </summary>
        public string fc2Label
        {
            get { return "f'~{c}"; }
        }

        /// <summary>
        ///     c_a_min.
        /// </summary>
        public string caminLabel
        {
            get { return "c~{a,min}"; }
        }

        /// <summary>
        ///     N_b.
        /// </summary>
        public string NbLabel
        {
            get { return "N~{b}"; }
        }

        /// <summary>
        ///     phi_seism.
        /// </summary>
        public string ΦseisLabel
        {
            // Returns the same "φs~{eis}" as φseisLabel further down; the seismic report getters
            // use the lowercase-phi property.
            get { return "φs~{eis}"; }
        }

        /// <summary>
        ///     phi_Ncb.
        /// </summary>
        public string ΦNcbLabel
        {
            get { return "φN~{cb}"; }
        }

        /// <summary>
        ///     phi_Ncbg.
        /// </summary>
        public string ΦNcbgLabel
        {
            get { return "φN~{cbg}"; }
        }

        /// <summary>
        ///     Phi C P LABEL.
        /// </summary>
        public string ΨcPLabel
        {
            get { return "Ψ~{c,P}"; }
        }

        /// <summary>
        ///     N_p_deck_cr_LABEL.
        /// </summary>
        public string Npdeckcr
        {
            // The three deck pullout labels differ only in the last index part: cr, uncr or eq.
            get { return "N~{pr,deck,cr}"; }
        }

        /// <summary>
        ///     N_p_deck_uncr_LABEL.
        /// </summary>
        public string Npdeckuncr
        {
            get { return "N~{pr,deck,uncr}"; }
        }

        /// <summary>
        ///     N_p_deck_eq_LABEL.
        /// </summary>
        public string Npdeckeq
        {
            get { return "N~{pr,deck,eq}"; }
        }

        /// <summary>
        ///     Phi Npn.
        /// </summary>
        public string φNpnLabel
        {
            get { return "φN~{pn}"; }
        }

        /// <summary>
        ///     Vsa label.
        /// </summary>
        public string Vsadeck
        {
            get { return "V~{sa,deck}"; }
        }

        /// <summary>
        ///     Vsa equation label.
        /// </summary>
        public string Vsadeckeq
        {
            get { return "V~{sa,deck,eq}"; }
        }

        /// <summary>
        ///     grout label.
        /// </summary>
        public string Φgrout
        {
            // Returns "φg~{rout}", which is spelled differently from φgroutLabel's "φ~{grout}".
            get { return "φg~{rout}"; }
        }

        /// <summary>
        ///     Vsa_label.
        /// </summary>
        public string ΦVsa
        {
            get { return "φV~{sa}"; }
        }

        /// <summary>
        ///     equation Vsa_label.
        /// </summary>
        public string ΦVsaeq
        {
            get { return "φV~{sa,eq}"; }
        }

        /// <summary>
        ///     V_ua_label.
        /// </summary>
        public string Vua
        {
            get { return "V~{ua}"; }
        }

        /// <summary>
        ///     N_fa_label.
        /// </summary>
        public string NfaLabel
        {
            get { return "N~{fa}"; }
        }

        /// <summary>
        ///     phi_s_label.
        /// </summary>
        public string ΦsLabel
        {
            get { return "φ~{s}"; }
        }

        /// <summary>
        ///     N_sar_label.
        /// </summary>
        public string NsarLabel
        {
            get { return "N~{sar}"; }
        }

        /// <summary>
        ///     phi_N_sa.label.
        /// </summary>
        public string φNsaLabel
        {
            get { return "φN~{sa}"; }
        }

        /// <summary>
        ///     N_br_label.
        /// </summary>
        public string NbrLabel
        {
            get { return "N~{br}"; }
        }

        /// <summary>
        ///     Phi C Label.
        /// </summary>
        public string ΦcLabel
        {
            get { return "φ~{c}"; }
        }

        /// <summary>
        ///     R Sesimic Label.
        /// </summary>
        public string RseisLabel
        {
            get { return "R~{seis}"; }
        }

        /// <summary>
        ///     N_cbr_label.
        /// </summary>
        public string NcbrLabel
        {
            get { return "N~{cbr}"; }
        }

        /// <summary>
        ///     N_cbgr_label.
        /// </summary>
        public string NcbgrLabel
        {
            get { return "N~{cbgr}"; }
        }

        /// <summary>
        ///     phi_seis_label.
        /// </summary>
        public string φseisLabel
        {
            get { return "φs~{eis}"; }
        }

        /// <summary>
        ///     phi_N_ba.label.
        /// </summary>
        public string φNbaLabel
        {
            get { return "φN~{ba}"; }
        }

        /// <summary>
        ///     φgrout label.
        /// </summary>
        public string φgroutLabel
        {
            get { return "φ~{grout}"; }
        }

        /// <summary>
        ///     N_cbg_label.
        /// </summary>
        public string NcbgLabel
        {
            get { return "N~{cbg}"; }
        }

        /// <summary>
        ///     N_cb_label.
        /// </summary>
        public string NcbLabel
        {
            get { return "N~{cb}"; }
        }

        /// <summary>
        ///     N_cpr_label.
        /// </summary>
        public string NprLabel
        {
            // Returns "N~{cpr}", the same text as NcprLabel; Npr_Report_Tension_Pullout relies on
            // this one.
            get { return "N~{cpr}"; }
        }

        /// <summary>
        ///     Vsar_eq_label.
        /// </summary>
        public string VsareqLabel
        {
            get { return "V~{sar,eq}"; }
        }

        /// <summary>
        ///     V_sar_label.
        /// </summary>
        public string VsarLabel
        {
            get { return "V~{sar}"; }
        }

        /// <summary>
        ///     V_sa_eq_label.
        /// </summary>
        public string VsaeqLabel
        {
            get { return "V~{sa,eq}"; }
        }

        /// <summary>
        ///     VsaLabel.
        /// </summary>
        public string VsaLabel
        {
            get { return "V~{sa}"; }
        }

        /// <summary>
        ///     V_fa_equation_label.
        /// </summary>
        public string vfaLabel
        {
            get { return "V~{fa}"; }
        }

        /// <summary>
        ///     Nu_label.
        /// </summary>
        public string NuLabel
        {
            get { return "N~{u}"; }
        }

        /// <summary>
        /// Vua x label.
        /// </summary>
        public string VuxLabel
        {
            get { return "V~{ux}"; }
        }

        /// <summary>
        /// VUA Y label.
        /// </summary>
        public string VuyLabel
        {
            get { return "V~{uy}"; }
        }

        /// <summary>
        /// M_UZ_label.
        /// </summary>
        public string MuzLabel
        {
            get { return "M~{uz}"; }
        }

        /// <summary>
        /// M ux label.
        /// </summary>
        public string MuxLabel
        {
            get { return "M~{ux}"; }
        }

        /// <summary>
        ///  M uy label.
        /// </summary>
        public string MuyLabel
        {
            get { return "M~{uy}"; }
        }

        /// <summary>
        ///  NCP_Label.
        /// </summary>
        public string NcprLabel
        {
            get { return "N~{cpr}"; }
        }

        /// <summary>
        ///  NCPN_Label.
        /// </summary>
        public string NpnLabel
        {
            get { return "N~{pn}"; }
        }

        /// <summary>
        ///  VN label.
        /// </summary>
        public string VnLabel
        {
            get { return "V~{n}"; }
        }

        /// <summary>
        ///  R Label.
        /// </summary>
        public string RLabel
        {
            // Plain "R" with no index notation, unlike the other labels.
            get { return "R"; }
        }

        /// <summary>
        /// The ductility ratio texts: the two plain ones put N~{ua} over N~{sa}, one with a 1.2
        /// factor; the CSA pair uses N~{fa} over 1.1N~{sar}, and N~{f} over N~{n}.
        /// </summary>
        public string AnchorDuctilityEqu1
        {
            get { return "N~{ua}/1.2N~{sa}"; }
        }

        public string AnchorDuctilityEqu2
        {
            get { return "N~{ua}/N~{sa}"; }
        }

        public string CSAAnchorDuctilityEqu1
        {
            get { return "N~{fa}/1.1N~{sar}"; }
        }

        public string CSAAnchorDuctilityEqu2
        {
            get { return "N~{f}/N~{n}"; }
        }
        #endregion CSA ASI

        #endregion  Design report method Partial

        #region Methods

        /// <summary>
        /// The single gate between input setters and the shared SoffitOfDeckMember calculator.
        /// Calculation runs while neither Globals.Default.IsLangChanged nor
        /// Globals.Default.MainUnitSwitched is set, so a language change or unit switch that
        /// rewrites properties does not recalculate.
        /// </summary>
        private void TriggerCalculation(string name, object v)
        {
            // LoadReversalY is let through even when CanCalculate is false, as long as no language
            // change or unit switch is in progress.
            if (name == nameof(LoadReversalY) && !Globals.Default.IsLangChanged && !Globals.Default.MainUnitSwitched )
            {   SoffitOfDeckMember.Instance.CalculateSODM(name, v);
            }

            // CanCalculate is XmlIgnore and starts false, so setters run during XML loading do not
            // recalculate until a caller sets it to true.
            if(CanCalculate && !Globals.Default.IsLangChanged && !Globals.Default.MainUnitSwitched)
            {
                SoffitOfDeckMember.Instance.CalculateSODM(name, v);
            }
        }

        #endregion

        /// <summary>
        /// Localized captions are read from LocalizedText on each access, so they follow the
        /// current language without any stored state.
        /// </summary>
        public string BraterioDesignAssist { get { return LocalizedText.BraterioDesignAssist; } }
        public string ProjectNumberReport { get { return LocalizedText.ProjectNumberReport; } }
        public string Message1Reports { get { return LocalizedText.Message1Reports; } }
        public string MessageReports { get { return LocalizedText.MessageReports; } }
        public string PostInstalledReinforcementBar { get { return LocalizedText.PostInstalledReinforcementBar; } }
        /// <summary>
        /// Appending ":" + "" simply yields the localized text followed by a colon.
        /// </summary>
        public string PEngineerLabel { get { return LocalizedText.PEngineer + ":" + ""; } }
        public string DesignerAddressLabel { get { return LocalizedText.DesignerAddress + ":" + ""; } }
        public string DesignerPhoneLabel { get { return LocalizedText.DesignerPhone + ":" + ""; } }
        public string DesignerEmailLabel { get { return LocalizedText.DesignerEmail + ":" + ""; } }
        public string ProjectNameLabel { get { return LocalizedText.ProjectName + ":" + ""; } }
        public string ProjectAddressReportLabel { get { return LocalizedText.ProjectAddressReport + ":" + ""; } }
        public string AdditionalNotesLabel { get { return LocalizedText.AdditionalNotes + ":" + ""; } }
        public string ProjectAddressLabel { get { return LocalizedText.ProjectAddress + ":" + ""; } }
        public string CoverProjectCompanyLabel { get { return LocalizedText.CompanyCoverReport + ":" + ""; } }
        public string ProjectCommentsLabel { get { return LocalizedText.ProjectComments + ":" + ""; } }
        public string CoverProjectAddressLabel { get { return LocalizedText.DesignerAddress + ":" + ""; } }
        public string CoverProjectPhoneLabel { get { return LocalizedText.DesignerPhone + ":" + ""; } }
        public string CoverProjectNameLabel { get { return LocalizedText.DesignerName + ":" + ""; } }
        public string CoverProjectEmailLabel { get { return LocalizedText.DesignerEmail + ":" + ""; } }
        public string CoverProjectRefLabel { get { return LocalizedText.DesignerRefNumber + ":" + ""; } }
        public string LocationAddress { get { return LocalizedText.LocationAddressReport + ":" + ""; } }
        public string SelectedAnchorReportsLabel { get { return LocalizedText.SelectedAnchorReports + ":" + ""; } }
        public string BrandHeaderLabel { get { return LocalizedText.BrandHeader + ":" + ""; } }
        public string MaterialLabel { get { return LocalizedText.Material + ":" + ""; } }
        public string EmbedmentHeaderLabel { get { return LocalizedText.EmbedmentHeader + ":" + ""; } }
        public string ApprovalLabel { get { return LocalizedText.Approval + ":" + ""; } }
        public string IssuedRevisionLabel { get { return LocalizedText.IssuedRevision + ":" + ""; } }
        public string DrillMethodReportsLabel { get { return LocalizedText.DrillMethodReports + ":" + ""; } }
        public string DesignMethodReportsLabel { get { return LocalizedText.DesignMethodReports + ":" + ""; } }
        public string LoadCombinationsReportsLabel { get { return LocalizedText.LoadCombinationsReports + ":" + ""; } }
        public string ShearLabelLabel { get { return LocalizedText.ShearLabel + ":" + ""; } }
        public string TensionLabelLabel { get { return LocalizedText.TensionLabel + ":" + ""; } }
        public string SeismicLoadingReportsLabel { get { return LocalizedText.SeismicLoadingReports + ":" + ""; } }
        public string EdgeReinforcementReports { get { return LocalizedText.EdgeReinforcementReports; } }
        public string Edge { get { return LocalizedText.Edge; } }
        public string ReinforcementReportsLabel { get { return LocalizedText.ReinforcementReports + ":" + ""; } }
        public string TypeLabel { get { return LocalizedText.Type + ":" + ""; } }
        public string Spacing { get { return LocalizedText.Spacing; } }
        public string ShearLabel { get { return LocalizedText.ShearLabel; } }
        public string TensionLabel { get { return LocalizedText.TensionLabel; } }
        public string ConcreteCoversReports { get { return LocalizedText.ConcreteCoversReports + ":" + ""; } }
        public string ControlsBreakoutReports { get { return LocalizedText.ControlsBreakoutReports; } }
        public string ControllingReports { get { return LocalizedText.ControllingReports; } }
        public string BasePlateReportsLabel { get { return LocalizedText.BasePlateReports + ":" + ""; } }
        public string SizingReports { get { return LocalizedText.SizingReports; } }
        public string Thickness { get { return LocalizedText.Thickness; } }
        public string Length { get { return LocalizedText.Length; } }
        public string Width { get { return LocalizedText.Width; } }
        public string StandoffReports { get { return LocalizedText.StandoffReports; } }
        public string Height { get { return LocalizedText.Height; } }
        public string StrengthL { get { return LocalizedText.Strength; } }
        public string ProfileReportsLabel { get { return LocalizedText.ProfileReports + ":" + ""; } }
        public string StrengthLabel { get { return LocalizedText.Strength + ":" + ""; } }
        public string ConcreteReportsLabel { get { return LocalizedText.ConcreteReports + ":" + ""; } }
        public string TorquedAnchorBoltReportsLabel { get { return LocalizedText.TorquedAnchorBoltReports + ":" + ""; } }
        public string EndCoverReportsLabel { get { return LocalizedText.EndCoverReports + ":" + ""; } }
        public string BaseCoverReportsLabel { get { return LocalizedText.BaseCoverReports + ":" + ""; } }
        public string HoleConditionLabel { get { return LocalizedText.HoleCondition + ":" + ""; } }
        public string MaxServiceTemperatureReportsLabel { get { return LocalizedText.MaxServiceTemperatureReports + ":" + ""; } }
        public string LongTermLabel { get { return LocalizedText.LongTerm + ":" + ""; } }
        public string ShortTermLabel { get { return LocalizedText.ShortTerm + ":" + ""; } }
        public string Supplemental { get { return LocalizedText.Supplemental; } }
        public string ControlsReports { get { return LocalizedText.ControlsReports; } }
        public string NotokReports { get { return LocalizedText.NotokReports; } }
        public string TensionLoadingReports { get { return LocalizedText.TensionLoadingReports; } }
        public string DesignProof { get { return LocalizedText.DesignProof; } }
        /// <summary>
        /// Demand and Capacity append LocalizedText.UnitlbImpInBrace whatever the current design
        /// unit is.
        /// </summary>
        public string Demand { get { return LocalizedText.Demand + LocalizedText.UnitlbImpInBrace; } }
        public string Capacity { get { return LocalizedText.Capacity + LocalizedText.UnitlbImpInBrace; } }
        public string Utilization { get { return LocalizedText.Utilization; } }
        public string StatusReports { get { return LocalizedText.StatusReports; } }
        public string CriticalReports { get { return LocalizedText.CriticalReports; } }
        public string BtnOk { get { return LocalizedText.BtnOk; } }
        public string SteelStrength { get { return LocalizedText.SteelStrength; } }
        public string SteelVerification { get { return LocalizedText.SteelVerification; } }
        public string VerificationOfModes { get { return LocalizedText.VerificationOfModes; } }
        public string ConcreteBreakoutStrength { get { return LocalizedText.ConcreteBreakoutStrength; } }
        public string SteelDuctilityRequirementReports { get { return LocalizedText.SteelDuctilityRequirementReports; } }
        public string PulloutStrength { get { return LocalizedText.PulloutStrength; } }
        public string ShearLoadingReports { get { return LocalizedText.ShearLoadingReports; } }
        public string SteelStrengthLeverReports { get { return LocalizedText.SteelStrengthLeverReports; } }
        public string PryoutStrength { get { return LocalizedText.PryoutStrength; } }
        public string ShearLoadReports { get { return LocalizedText.ShearLoadReports; } }
        public string Y { get { return LocalizedText.Y; } }
        public string ShearYReports { get { return LocalizedText.ShearYReports; } }
        public string ShearXReports { get { return LocalizedText.ShearXReports; } }
        public string ResultingAnchorReports { get { return LocalizedText.ResultingAnchorReports; } }
        public string AnchorCoordinates { get { return LocalizedText.AnchorCoordinates; } }
        public string ComponentShearReports { get { return LocalizedText.ComponentShearReports; } }
        public string TensionLoadReports { get { return LocalizedText.TensionLoadReports; } }
        public string X { get { return LocalizedText.X; } }
        public string AnchorDuctilityRequirementsReports { get { return LocalizedText.AnchorDuctilityRequirementsReports + ":" + ""; } }
        public string DuctilityCheckSatisfiedReports { get { return LocalizedText.DuctilityCheckSatisfiedReports; } }
        public string DuctilityCheckNotSatisfiedReports { get { return LocalizedText.DuctilityCheckNotSatisfiedReports; } }
        public string AnchorReports { get { return LocalizedText.AnchorReports; } }
        public string ResultsReport { get { return LocalizedText.ResultsReport; } }
        public string EquationsReports { get { return LocalizedText.EquationsReports; } }
        public string R { get { return LocalizedText.R; } }
        public string VariablesReports { get { return LocalizedText.VariablesReports; } }
        public string SteelStrengthLabel { get { return LocalizedText.SteelStrength + ":" + ""; } }
        public string PulloutStrengthLabel { get { return LocalizedText.PulloutStrength + ":" + ""; } }
        public string BondStrengthLabel { get { return LocalizedText.BondStrength + ":" + ""; } }
        public string BondStrength { get { return LocalizedText.BondStrength; } }
        public string SustainedTensionLoadReportsLabel { get { return LocalizedText.SustainedTensionLoadReports + ":" + ""; } }
        public string DReports { get { return LocalizedText.DReports; } }
        public string NuReports { get { return LocalizedText.NuReports; } }
        public string ExReports { get { return LocalizedText.ExReports; } }
        public string EyReports { get { return LocalizedText.EyReports; } }
        public string SideFaceBlowoutReports { get { return LocalizedText.SideFaceBlowoutReports; } }
        public string WelReports { get { return LocalizedText.WelReports; } }
        public string SteelStrengthLeverArmReports { get { return LocalizedText.SteelStrengthLeverArmReports; } }
        public string ConcreteBreakoutStrengthLabel { get { return LocalizedText.ConcreteBreakoutStrength + ":" + ""; } }
        public string SplitCEN { get { return LocalizedText.SplitCEN; } }
        public string Direction { get { return LocalizedText.Direction; } }
        public string PryoutStrengthLabel { get { return LocalizedText.PryoutStrength + ":" + ""; } }
        public string NotRecommendedReports { get { return LocalizedText.NotRecommendedReports; } }
        public string XxReports { get { return LocalizedText.XxReports; } }
        public string AnchorDesignCriteriaReports { get { return LocalizedText.AnchorDesignCriteriaReports; } }
        public string AnchorDesignReports { get { return LocalizedText.AnchorDesignReports; } }
        public string OnlyShortTermReportsLabel { get { return LocalizedText.OnlyShortTermReports + ":" + ""; } }
        public string OnlyFrontRowReports { get { return LocalizedText.OnlyFrontRowReports; } }
        public string Yreports { get { return LocalizedText.Yreports; } }
        public string XDirectionReports { get { return LocalizedText.XDirectionReports; } }     
        public string ConsiderLoadReversalReports { get { return LocalizedText.ConsiderLoadReversalReports; } }
        public string DesignLoadsReports { get { return LocalizedText.DesignLoadsReports; } }
        public string LoadReversal { get { return LocalizedText.LoadReversal; } }
        public string ConsiderSustainedLoadingReports { get { return LocalizedText.ConsiderSustainedLoadingReports; } }
        public string MaxconcretestressReportsLabel { get { return LocalizedText.MaxconcretestressReports + ":" + ""; } }
        public string AnchorEccentricityReports { get { return LocalizedText.AnchorEccentricityReports; } }
        public string MaxConcreteReportsLabel { get { return LocalizedText.MaxConcreteReports + ":"; } }
        public string ResultingTensionReports { get { return LocalizedText.ResultingTensionReports + ":"; } }
        public string ProfileEccentricityReports { get { return LocalizedText.ProfileEccentricityReports; } }
        public string ResultingCompressionReportsLabel { get { return LocalizedText.ResultingCompressionReports + ":"; } }
        /// <summary>
        /// Report section headings carry fixed numbers, from "12." for the interaction section down
        /// to "1." for project information; reordering sections means editing these prefixes.
        /// </summary>
        public string InteractionofTensionReports { get { return "12." + LocalizedText.InteractionofTensionReports; } }
        public string DesignProofShearLoadingReports { get { return "11." + LocalizedText.DesignProofShearLoadingReports; } }
        public string DesignProofTensionLoadingReports { get { return "10." + LocalizedText.DesignProofTensionLoadingReports; } }
        public string LoadDistributionReports { get { return "9." + LocalizedText.LoadDistributionReports; } }
        public string LoadCondition { get { return "8." + LocalizedText.LoadCondition; } }
        public string WarningsandRemarksReports { get { return "7." + LocalizedText.WarningsandRemarksReports; } }
        public string SummaryResultsReports { get { return "6." + LocalizedText.SummaryResultsReports; } }
        public string GeometricConditionsReports { get { return "5." + LocalizedText.GeometricConditionsReports; } }
        public string BaseMaterialInfoReports { get { return "4." + LocalizedText.BaseMaterialInfoReports; } }
        public string DesignPrinciplesReports { get { return "3." + LocalizedText.DesignPrinciplesReports; } }
        public string SelectedAnchorInformation { get { return "2." + LocalizedText.SelectedAnchorInformation; } }
        public string ProjectInformationReport { get { return "1." + LocalizedText.ProjectInformationReport; } }
        public string DCompanyLabel { get { return LocalizedText.DCompany + ":" + ""; } }
        public string CompanyLabel { get { return LocalizedText.Company + ":" + ""; } }

        /// <summary>
        /// Stored and saved as given; nothing in this class reads it.
        /// </summary>
        public int SavedDesignUnitValue { get; set; }

        /// <summary>
        /// Parses the global installation strength text on each read through getBMEDataObject.
        /// </summary>
        public double BaseMaterialStrengthUS { get { return getBMEDataObject(Globals.Default.SODM_Installation_Strength); } }

        /// <summary>
        /// Turns a measurement string into a number. The exact texts "∞ in" and "∞ mm" become
        /// positive infinity, and null or empty becomes 0. Anything else is stripped to digits and
        /// dots and then parsed with the invariant culture.
        /// </summary>
        public double getBMEDataObject(string value)
        {
            var result = 0.0;
            //handle infinity
            if (value != "∞ in" && value != "∞ mm")
            {
                result = string.IsNullOrEmpty(value)
                                   ? 0 : Convert.ToDouble(Regex.Replace(value, "[^0-9.]", string.Empty).TrimStart('.'), CultureInfo.InvariantCulture);
            }
            else
            {
                // Only the two exact infinity spellings reach this branch; an infinity sign
                // followed by any other unit goes through the digit-stripping path.
                result = double.PositiveInfinity;
            }
            return result;
        }

        /// <summary>
        /// Evaluated once at construction from Globals.Default, unlike the report getters that
        /// check the design method on every read. Because it is public and settable, loading from
        /// XML replaces it with the saved value.
        /// </summary>
        public bool IsCSADesignMethod { get; set; } = Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA || Globals.Default.SelectedDesignMethod.Value == (int)DesignChoice.CSA1;
        /// <summary>
        /// Also a construction-time snapshot, true when Globals.Default.ToCurrentDesignUnit is 2;
        /// later unit changes do not update it unless it is assigned or loaded again.
        /// </summary>
        public bool ShowMetricEquationOnReport { get; set; } = Globals.Default.ToCurrentDesignUnit == 2;
    }
}
