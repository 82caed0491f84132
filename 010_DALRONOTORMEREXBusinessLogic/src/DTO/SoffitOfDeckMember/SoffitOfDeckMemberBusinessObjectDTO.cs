/*
 * Holds the inputs of one anchor design (project details, base material, anchor and insert
 * selections, loads and seismic choices) along with report-only values, and builds several report
 * strings when they are read. Setters store values without raising any change event. Computed
 * getters read SelectedAnchor, the anchor and insert selections and Globals.Default, so
 * SelectedAnchor must be assigned before Approval or the validity dates are read, and
 * CombinationSet should be set before CLOmega. Members initialised from Globals.Default take its
 * state at construction, while the reference-text getters read it on every call.
 */
using DALRONO.TORMEREX.BusinessLogic.DTO.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.SoffitOfDeckMember
{
    /// <summary>
    /// Unlike LocationDTO, this class raises no PropertyChanged events, so nothing is notified when
    /// a value here changes.
    /// </summary>
    public class SoffitOfDeckMemberBusinessObjectDTO
    {
        #region Backing Fields

        private string _fileUniqueID;
        private DateTime _fileCreatedDate;
        private DateTime _fileUpdatedDate;

        // Design Information private properties
        private string _designDate;
        private string _designNotes;
        private DesignMethodDTO _selectedDesignMethod;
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
        //base material info
        private BaseMaterialTypeDTO _selectedBaseMaterialType;
        private double _baseMaterialStrength;
        private SpacingTensionDTO _selectedSpacingTension;
        private SpacingShearDTO _selectedSpacingShear;
        private MethodDTO _selectedMethod;
        private DirectionDTO _selectedDirection;
        private LocationDTO _selectedLocation;

        private AnchorFamilyDTO _selectedAnchor;
        private AnchorMaterialDTO _selectedAnchorMaterial;
        private AnchorSizeDTO _selectedAnchorSize;
        private HnomDTO _selectedHNOM;
        private double _baseMaterialThickness;
        private HoleConditionDTO _selectedHoleCondition;
        private bool _isTorquedAnchor;
        private double _coverEdge;
        /// <summary>
        /// Nullable, so A_Cmin and A_Smin can hold no value at all, unlike the other dimension
        /// fields, which default to 0.
        /// </summary>
        private double? a_Cmin;
        private double? a_Smin;
        private double _initialEmbedment;
        private double _coverBase;

        private InsertFamilyTypeDTO _selectedInsertFamilyType;
        private InsertMaterialTypeDTO _selectedInsertMaterialType;
        private InsertSizeDTO _selectedInsertSize;

        // Analysis properties
        private LoadCombinationDTO _selectedLoadcombination;
        private double _forceZAxis;
        private double _forceXAxis;
        private double _forceYAxis;
        private LoadStateDTO _selectedLoadState;
        private SeismicConditionVDTO _selectedSeismicConditionV;
        private SeismicConditionNDTO _selectedSeismicConditionN;
        private double _loadReversalX;
        private double _loadReversalY;
        private StateDTO _selectedState;
        private BaseMaterialFormDTO _selectedBaseMaterialFormType;

        //Report

        private string _combinationSet;
        private string _combinationSetEng;
        private string _anchorMaterialforReport;

        private string _anchorMaterialforReport1;
        /// <summary>
        /// Because of this initial text, CLOmega returns "User Defined Loads" until a different
        /// value is assigned.
        /// </summary>
        private string _cLOmega = "User Defined Loads";
        private string _baseMaterialConcreteType;
        /// <summary>
        /// Starts as true, so IsTrilinearInteraction reads true on a new instance until it is set
        /// to false.
        /// </summary>
        private bool _isTrilinearInteraction = true;

        public bool IsHnomSavedAfterSwitch { get; set; }
        public bool CanCalculate { get; set; }

        public bool IsDataPopulationComplete { get; set; }


        #endregion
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

        public string DesignName { get; set; }

        public string DesignType { get; set; }

        public string ApplicationVersion { get; set; }

        public string DesignDate
        {
            get => _designDate;
            // A value that no culture can parse, including null or empty, leaves the stored date
            // unchanged. Because the current culture is tried first, an ambiguous day/month string
            // is read the way the current culture reads it.
            set
            {
                // Define the culture-specific format
                DateTime currentFormattedDate;
                // Tries the current culture, then every culture in turn, and keeps the first
                // successful parse. The result is stored as a short date in the current culture.
                foreach (var culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures).Prepend(System.Globalization.CultureInfo.CurrentCulture))
                {
                    if (DateTime.TryParse(value, culture, System.Globalization.DateTimeStyles.None,
                            out currentFormattedDate))
                    {
                        _designDate = currentFormattedDate.ToString("d", System.Globalization.CultureInfo.CurrentCulture);
                        return;
                    }
                }
            }
        }

        public string DesignLanguage { get; set; }

        public string DesignNotes
        {
            get => _designNotes;
            set
            {
                // This guard and the similar guards below only skip assigning an identical value;
                // the assignment itself has no further side effect either way.
                if (value == _designNotes) return;
                _designNotes = value;
            }
        }

        public DesignMethodDTO SelectedDesignMethod
        {
            get => _selectedDesignMethod;
            set
            {
                // Selection setters compare by reference, so a different instance with equal
                // contents still replaces the stored object, and assigning null clears it unless
                // it is already null.
                if (ReferenceEquals(value, _selectedDesignMethod)) return;
                _selectedDesignMethod = value;
            }
        }

        public DesignPresets SelectedDesignPreset
        {
            get => _selectedDesignPreset;
            set
            {
                if (value == _selectedDesignPreset) return;
                _selectedDesignPreset = value;
            }
        }

        public string ProjectName
        {
            get => _projectName;
            set
            {
                if (value == _projectName) return;
                _projectName = value;
            }
        }

        public string ProjectAddress
        {
            get => _projectAddress;
            set
            {
                if (value == _projectAddress) return;
                _projectAddress = value;
            }
        }

        public string Company
        {
            get => _company;
            set
            {
                if (value == _company) return;
                _company = value;
            }
        }

        public string ProjectEngineer
        {
            get => _projectEngineer;
            set
            {
                if (value == _projectEngineer) return;
                _projectEngineer = value;
            }
        }

        public string Address
        {
            get => _address;
            set
            {
                if (value == _address) return;
                _address = value;
            }
        }

        public string Phone
        {
            get => _phone;
            set
            {
                if (value == _phone) return;
                _phone = value;
            }
        }

        public string Email
        {
            get => _email;
            set
            {
                if (value == _email) return;
                _email = value;
            }
        }


        public string ProductVersion
        {
            get
            {
                var productName = "1.0.0.0";
                if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
                {
                    var AssemblyVersion = Globals.Default.ApplicationVersion.Split('.');
                    productName = $"{AssemblyVersion[0]}.{AssemblyVersion[1]}.{AssemblyVersion[2]}.{AssemblyVersion[3]}";
                }

                return productName;
            }
        }

        public string Approval
        {
            // Built from SelectedAnchor on each read. Tabs are removed from the organization
            // abbreviation, then a space and the approval report number follow, so "AB\t" with
            // number "123" gives "AB 123". SelectedAnchor and its abbreviation must be non-null,
            // or the read throws NullReferenceException.
            get => SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty) +
                   " " + SelectedAnchor.ApprovalReportNumber;
            set
            {
                if (value == _approval) return;
                _approval = value;
            }
        }
        public DateTime ValidFromDate
        {
            // Comes from SelectedAnchor.ApprovalStartDate, so SelectedAnchor must be set.
            // ValidToDate and ValidRevisionDate likewise read the anchor's end and revision dates.
            get => SelectedAnchor.ApprovalStartDate;
            set
            {
                if (value == _validFromDate) return;
                _validFromDate = value;
            }
        }
        public string ValidFromDateString
        {
            get
            {
                // DateTime.MinValue, which is the default of an unset DateTime, is shown as "-".
                // Any other date becomes the current culture's abbreviated month name, a comma and
                // the four-digit year, with no space between them.
                return ValidFromDate == DateTime.MinValue ? "-" : ValidFromDate.ToString("MMM,yyyy");
            }
            set
            {
                if (value == _validFromDateString) return;
                _validFromDateString = value;
            }
        }
        public DateTime ValidToDate
        {
            get => SelectedAnchor.ApprovalEndDate;
            set
            {
                if (value == _validToDate) return;
                _validToDate = value;
            }
        }
        public string ValidToDateString
        {
            get
            {
                // Same "-" rule and "MMM,yyyy" format as ValidFromDateString, applied to
                // ValidToDate.
                return ValidToDate == DateTime.MinValue ? "-" : ValidToDate.ToString("MMM,yyyy");
            }
            set
            {
                if (value == _validFromDateString) return;
                _validFromDateString = value;
            }
        }
        public DateTime ValidRevisionDate
        {
            get => SelectedAnchor.ApprovalDateRevision;
            set
            {
                if (value == _validRevisionDate) return;
                _validRevisionDate = value;
            }
        }
        public string ValidRevisionDateString
        {
            get
            {
                // Same "-" rule and "MMM,yyyy" format as ValidFromDateString, applied to
                // ValidRevisionDate.
                return ValidRevisionDate == DateTime.MinValue ? "-" : ValidRevisionDate.ToString("MMM,yyyy");
            }
            set
            {
                if (value == _validRevisionDateString) return;
                _validRevisionDateString = value;
            }
        }

        public string LabelPSI
        {
            get
            {
                var dispUnit = Globals.Default.ToCurrentDesignUnit;
                if (dispUnit == 1)
                    return "psi";
                return "psi";
            }
        }
        public BaseMaterialTypeDTO SelectedBaseMaterialType
        {
            get => _selectedBaseMaterialType;
            set => _selectedBaseMaterialType = value;
        }

        public double BaseMaterialStrength
        {
            get => _baseMaterialStrength;
            set
            {
                // double.Equals treats NaN as equal to NaN, unlike ==, so assigning NaN a second
                // time is also skipped. The other double setters use the same check.
                if (value.Equals(_baseMaterialStrength)) return;
                _baseMaterialStrength = value;
            }
        }

        public SpacingTensionDTO SelectedSpacingTension
        {
            get => _selectedSpacingTension;
            set
            {
                if (ReferenceEquals(value, _selectedSpacingTension)) return;
                _selectedSpacingTension = value;
            }
        }

        public SpacingShearDTO SelectedSpacingShear
        {
            get => _selectedSpacingShear;
            set
            {
                if (ReferenceEquals(value, _selectedSpacingShear)) return;
                _selectedSpacingShear = value;
            }
        }
        public MethodDTO SelectedMethod
        {
            get => _selectedMethod;
            set
            {
                if (ReferenceEquals(value, _selectedMethod)) return;
                _selectedMethod = value;
            }
        }

        public DirectionDTO SelectedDirection
        {
            get => _selectedDirection;
            set
            {
                if (ReferenceEquals(value, _selectedDirection)) return;
                _selectedDirection = value;
            }
        }

        public LocationDTO SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                if (ReferenceEquals(value, _selectedLocation)) return;
                _selectedLocation = value;
            }
        }

        /// <summary>
        /// Approval, the three validity dates and AnchorMaterialforReport all read this object, so
        /// replacing it changes those values on their next read.
        /// </summary>
        public AnchorFamilyDTO SelectedAnchor
        {
            get => _selectedAnchor;
            set => _selectedAnchor = value;
        }

        public AnchorMaterialDTO SelectedAnchorMaterial
        {
            get => _selectedAnchorMaterial;
            set
            {
                if (ReferenceEquals(value, _selectedAnchorMaterial)) return;
                _selectedAnchorMaterial = value;
            }
        }

        public AnchorSizeDTO SelectedAnchorSize
        {
            get => _selectedAnchorSize;
            set
            {
                if (ReferenceEquals(value, _selectedAnchorSize)) return;
                _selectedAnchorSize = value;
            }
        }

        public HnomDTO SelectedHnom
        {
            get => _selectedHNOM;
            set => _selectedHNOM = value;
        }

        public double BaseMaterialThickness
        {
            get => _baseMaterialThickness;
            set
            {
                if (value.Equals(_baseMaterialThickness)) return;
                _baseMaterialThickness = value;
            }
        }

        public HoleConditionDTO SelectedHoleCondition
        {
            get => _selectedHoleCondition;
            set
            {
                if (ReferenceEquals(value, _selectedHoleCondition)) return;
                _selectedHoleCondition = value;
            }
        }

        public bool IsTorquedAnchor
        {
            get => _isTorquedAnchor;
            set
            {
                if (value == _isTorquedAnchor) return;
                _isTorquedAnchor = value;
            }
        }

        public double CoverEdge
        {
            get => _coverEdge;
            set
            {
                if (value.Equals(_coverEdge)) return;
                _coverEdge = value;
            }
        }


        public double Hef { get; set; }
        public double Hmin { get; set; }
        public double? A_Cmin
        {
            get => a_Cmin;
            set
            {
                // Comparison of nullable values: null equals null, and null never equals a number,
                // so switching between null and a value always assigns.
                if (value == a_Cmin) return;
                a_Cmin = value;
            }
        }

        public double? A_Smin
        {
            get => a_Smin;
            set
            {
                if (value == a_Smin) return;
                a_Smin = value;
            }
        }

        public double InitialEmbedment
        {
            get => _initialEmbedment;
            set
            {
                if (value.Equals(_initialEmbedment)) return;
                _initialEmbedment = value;
            }
        }

        public double CoverBase
        {
            get => _coverBase;
            set
            {
                if (value.Equals(_coverBase)) return;
                _coverBase = value;
            }
        }


        public InsertFamilyTypeDTO SelectedInsertFamilyType
        {
            get => _selectedInsertFamilyType;
            set
            {
                if (ReferenceEquals(value, _selectedInsertFamilyType)) return;
                _selectedInsertFamilyType = value;
            }
        }

        public InsertMaterialTypeDTO SelectedInsertMaterialType
        {
            get => _selectedInsertMaterialType;
            set
            {
                if (ReferenceEquals(value, _selectedInsertMaterialType)) return;
                _selectedInsertMaterialType = value;
            }
        }

        public InsertSizeDTO SelectedInsertSize
        {
            get => _selectedInsertSize;
            set
            {
                if (ReferenceEquals(_selectedInsertSize, value)) return;
                _selectedInsertSize = value;
            }
        }

        public LoadCombinationDTO SelectedLoadcombination
        {
            get => _selectedLoadcombination;
            set
            {
                if (ReferenceEquals(value, _selectedLoadcombination)) return;
                _selectedLoadcombination = value;
            }
        }

        public double ForceZAxis
        {
            get => _forceZAxis;
            set
            {
                if (value.Equals(_forceZAxis)) return;
                _forceZAxis = value;
            }
        }

        public double ForceXAxis
        {
            get => _forceXAxis;
            set
            {
                if (value.Equals(_forceXAxis)) return;
                _forceXAxis = value;
            }
        }

        public double ForceYAxis
        {
            get => _forceYAxis;
            set
            {
                if (value.Equals(_forceYAxis)) return;
                _forceYAxis = value;
            }
        }

        public LoadStateDTO SelectedLoadState
        {
            get => _selectedLoadState;
            set
            {
                if (ReferenceEquals(value, _selectedLoadState)) return;
                _selectedLoadState = value;
            }
        }

        public SeismicConditionVDTO SelectedSeismicConditionV
        {
            get => _selectedSeismicConditionV;
            set
            {
                if (ReferenceEquals(value, _selectedSeismicConditionV)) return;
                _selectedSeismicConditionV = value;
            }
        }

        public SeismicConditionNDTO SelectedSeismicConditionN
        {
            get => _selectedSeismicConditionN;
            set
            {
                if (ReferenceEquals(value, _selectedSeismicConditionN)) return;
                _selectedSeismicConditionN = value;
            }
        }

        public double LoadReversalX
        {
            get => _loadReversalX;
            set
            {
                if (value.Equals(_loadReversalX)) return;
                _loadReversalX = value;
            }
        }

        public double LoadReversalY
        {
            get => _loadReversalY;
            set
            {
                if (value.Equals(_loadReversalY)) return;
                _loadReversalY = value;
            }
        }

        public StateDTO SelectedState
        {
            get => _selectedState;
            set
            {
                if (ReferenceEquals(value, _selectedState)) return;
                _selectedState = value;
            }
        }

        public BaseMaterialFormDTO SelectedBaseMaterialFormType
        {
            get => _selectedBaseMaterialFormType;
            set
            {
                if (ReferenceEquals(value, _selectedBaseMaterialFormType)) return;
                _selectedBaseMaterialFormType = value;
            }
        }

        //Report Property
        public DateTime? DesignDateforReport { get; set; } = DateTime.Now;

        public string CombinationSet
        {
            get => _combinationSet;
            set
            {
                // After the assignment, the exact English text "User Defined Loads" is swapped for
                // LocalizedText.UserDefinedLoad, so the getter can return something other than
                // what was set. CombinationSetEng is stored separately and gets no such
                // translation.
                if (value != _combinationSet) _combinationSet = value;
                if (_combinationSet == "User Defined Loads") _combinationSet = LocalizedText.UserDefinedLoad;

            }
        }

        public string CombinationSetEng
        {
            get => _combinationSetEng;
            set
            {
                if (value != _combinationSetEng) _combinationSetEng = value;
            }
        }

        public _2DLayoutDataDTO PlateAndAnchorData { get; set; }

        public byte[] VisualImage { get; set; }

        public string SpecText { get; set; }

        public byte[] SelectedAnchorImage { get; set; }

        public string AnchorMaterialforReport
        {
            get
            {
                // Rebuilt on each read and written back into the backing field. When
                // SelectedAnchor is null, or when no branch below assigns, the last stored value
                // is returned unchanged, whether it came from the setter or from an earlier read.
                if (SelectedAnchor != null)
                {

                    // AnchorGroupId 1: anchor size and material take part, but when a full insert
                    // selection (size, family and material) is also present, the insert text is
                    // preferred.
                    if (SelectedAnchor.AnchorGroupId == 1)
                    {
                        if (SelectedAnchorSize != null && SelectedAnchorMaterial != null)
                        {
                            if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)

                            {
                                var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                                // Here the insert's nominal diameter wins. If it is null, the
                                // anchor text is used. If the anchor display size is also null,
                                // nothing is assigned and the earlier value stays. For example,
                                // diameter "1/2", family "F" and material "M" give "1/2 Ø F M".
                                if (SelectedInsertSize.DisplayNominalDiameter != null)
                                    _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
                                else if (SelectedAnchorSize.AnchorDisplaySize != null)
                                    _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedAnchorMaterial.MaterialType + " " + SelectedAnchorMaterial.MaterialGrade + " " + SelectedAnchorMaterial.MaterialClassName;
                            }
                            else
                            {
                                // With an anchor size and material but no full insert selection,
                                // the text is the display size, Ø, then material type, grade and
                                // class name, each separated by a space.
                                _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedAnchorMaterial.MaterialType + " " + SelectedAnchorMaterial.MaterialGrade + " " + SelectedAnchorMaterial.MaterialClassName;
                            }
                        }
                        else if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                        {
                            var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                            // A null DisplayNominalDiameter here concatenates as an empty string,
                            // so the text then begins with " Ø ".
                            _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
                        }
                        else
                        {
                            _anchorMaterialforReport = string.Empty;
                        }
                    }
                    else if (SelectedAnchor.AnchorGroupId == 2)
                    {
                        // AnchorGroupId 2 uses only the insert selection. Without all three insert
                        // parts, the text becomes empty.
                        if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                        {
                            var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                            _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
                        }
                        else
                        {
                            _anchorMaterialforReport = string.Empty;
                        }
                    }
                    else
                    {
                        // Every other group id tries three combinations in order. First comes the
                        // anchor display size with the insert family and material. Next comes the
                        // insert's own diameter with its family and material. Last comes the
                        // anchor size with the anchor material. If none of these is complete, the
                        // text is empty.
                        if (SelectedAnchorSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                        {
                            var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                            _anchorMaterialforReport = SelectedAnchorSize.AnchorDisplaySize + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
                        }
                        else if (SelectedInsertSize != null && SelectedInsertFamilyType != null && SelectedInsertMaterialType != null)
                        {
                            var insertMaterial = SelectedInsertMaterialType.ProductMaterial;
                            _anchorMaterialforReport = SelectedInsertSize.DisplayNominalDiameter + " Ø " + SelectedInsertFamilyType.InsertFamilyName + " " + insertMaterial;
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
                }

                return _anchorMaterialforReport;
            }
            set
            {
                if (value == _anchorMaterialforReport) return;
                _anchorMaterialforReport = value;
            }
        }
        public string AnchorMaterialforReport1
        {
            get => _anchorMaterialforReport1;
            set
            {
                if (value == _anchorMaterialforReport1) return;
                _anchorMaterialforReport1 = value;
            }
        }
        public string BaseMaterialConcreteType
        {
            get
            {
                // Both SelectedBaseMaterialType and SelectedLocation must be set. Otherwise the
                // getter returns an empty string.
                if (SelectedBaseMaterialType != null && SelectedLocation != null)
                {
                    var baseType = string.Empty;
                    // Values 1, 2 and 3 pick the normal-weight, sand-lightweight and
                    // all-lightweight localized names. Any other value falls back to the
                    // normal-weight name.
                    switch (SelectedBaseMaterialType.Value)
                    {
                        case 1:
                            baseType = LocalizedText.NormalWeightConcrete; //"Normal Weight Concrete";
                            break;
                        case 2:
                            baseType = LocalizedText.SandLightWeightConcrete; //"Sand Light Weight Concrete";
                            break;
                        case 3:
                            baseType = LocalizedText.AllLightWeightConcrete; //"All Light Weight Concrete";
                            break;
                        default:
                            baseType = LocalizedText.NormalWeightConcrete; //"Normal Weight Concrete";
                            break;
                    }
                    // The fixed English " Over Steel Deck" and the location name follow the
                    // localized type. For example, type value 3 with location Name "N" gives the
                    // all-lightweight text followed by " Over Steel Deck N".
                    return baseType + " Over Steel Deck" + " " + SelectedLocation.Name;
                }

                return String.Empty;
            }
            set
            {
                if (value == _baseMaterialConcreteType) return;
                _baseMaterialConcreteType = value;
            }
        }
        public string CLOmega
        {
            get => _cLOmega;
            set
            {
                // An unchanged value returns here, before the combination-set check, so that check
                // runs only on a real change.
                if (value == _cLOmega) return;
                // When CombinationSet reads "User Defined Loads" or "User Defined", any assigned
                // value is replaced by "User Defined Loads". CombinationSet is compared after its
                // own substitution, so whether the override applies depends on the text
                // LocalizedText.UserDefinedLoad holds.
                if (CombinationSet == "User Defined Loads" || CombinationSet == "User Defined")
                    _cLOmega = "User Defined Loads";
                else
                    _cLOmega = value;
            }
        }
        /// <summary>
        /// Evaluated once per instance, from Globals.Default, at construction. It is true when the
        /// selected design method value is 4 or 57, the same values for which the reference texts
        /// below return CSA A23.3 clauses. Later changes to the global selection do not update it,
        /// unlike those getters. Globals.Default.SelectedDesignMethod must be non-null when the
        /// object is created.
        /// </summary>
        public bool IsCSADesignMethod { get; set; } = Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57;
        public bool IsTrilinearInteraction
        {
            get => _isTrilinearInteraction;
            set
            {
                if (value == _isTrilinearInteraction) return;
                _isTrilinearInteraction = value;
            }
        }

        #region Reports

        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public List<WarningsforReportDTO> WarningsandRemarksforReport { get; set; }

        public string Report_Tension_SteelStrength_RefText
        {
            get
            {
                // Reads Globals.Default on every call, not this object's SelectedDesignMethod.
                // Values 4, 57, 2 and 40 each map to their own clause, and any other value gets
                // the ACI 318-11 text. For example, 40 gives "ACI 318-19 17.6.1".
                if (Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.6.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "CSA A23.3-19 D.6.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 2)
                {
                    return "ACI 318-14 17.4.1";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "ACI 318-19 17.6.1";
                }
                else
                {
                    return "ACI 318-11 D.5.1";
                }
            }
        }

        public string Report_Concrete_Breakout_RefText
        {
            get
            {
                // Same value-to-standard mapping as the steel-strength text, with every clause
                // number ending in .2 instead of .1.
                if (Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.6.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "CSA A23.3-19 D.6.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 2)
                {
                    return "ACI 318-14 17.4.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "ACI 318-19 17.6.2";
                }
                else
                {
                    return "ACI 318-11 D.5.2";
                }
            }
        }

        public string Report_Pullout_RefText
        {
            get
            {
                // Same mapping again, with clause numbers ending in .3.
                if (Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.6.3";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "CSA A23.3-19 D.6.3";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 2)
                {
                    return "ACI 318-14 17.4.3";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "ACI 318-19 17.6.3";
                }
                else
                {
                    return "ACI 318-11 D.5.3";
                }
            }
        }

        public string D1_Report_Tension_SteelStrength_RefEq
        {
            get
            {
                // Values 4 or 57 give the CSA table name. Every other value, including 2 and 40,
                // gives the ACI table.
                if (Globals.Default.SelectedDesignMethod.Value == 4 || Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "Table D.1";
                }
                else
                {
                    return "Table 17.3.1.1";
                }
            }
        }

        public string Report_Tension_ConcreteBreakout_RefText
        {
            get
            {
                // Differs from Report_Concrete_Breakout_RefText only in its fallback. Value 2 and
                // any unlisted value both give the ACI 318-14 clause, so no ACI 318-11 text comes
                // from here.
                if (Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.6.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "CSA A23.3-19 D.6.2";
                }
                else if (Globals.Default.SelectedDesignMethod.Value == 40)
                {
                    return "ACI 318-19 17.6.2";
                }
                else
                {
                    return "ACI 318-14 17.4.2";
                }
            }
        }
        /// <summary>
        /// Captured at construction: true only if Globals.Default.ToCurrentDesignUnit was 2 at that
        /// time. SavedDesignUnitValue is a separate plain value and does not feed it.
        /// </summary>
        public bool ShowMetricEquationOnReport { get; set; } = Globals.Default.ToCurrentDesignUnit == 2;

        public int SavedDesignUnitValue { get; set; }
        #endregion
    }
}
