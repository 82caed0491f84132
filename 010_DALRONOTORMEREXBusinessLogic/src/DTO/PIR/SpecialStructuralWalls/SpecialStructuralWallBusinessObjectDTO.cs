/*
 * Holds the inputs, project details and report labels of one special structural wall design. Most
 * design-input setters store the value and then call TriggerCalculation. That method reruns the
 * calculation on the shared SpecialStructuralWall instance only when three conditions hold:
 * CanCalculate is true, the global selected preset is SpecialStructuralWalls, and the main unit is
 * not being switched. CanCalculate starts false, so properties can be filled without a
 * recalculation per assignment, as the constructor does with PI_Yield. Choosing an insert material
 * copies its yield into PI_Yield, and that setter drives the calculation. DesignDate rewrites any
 * parseable text as a current-culture short date.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;
using System.Globalization;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.SpecialStructuralWalls
{
    /// <summary>
    /// Business layer domain object to correspond to data access entity.
    /// </summary>
    public class SpecialStructuralWallBusinessObjectDTO
    {
        private string _fileUniqueID;
        private DateTime _fileCreatedDate;
        private DateTime _fileUpdatedDate;
        /// <summary>
        /// TriggerCalculation checks this flag. It defaults to false, so no setter recalculates
        /// until a caller sets it to true. Setting it to true does not itself start a calculation;
        /// the next qualifying setter does.
        /// </summary>
        public bool CanCalculate { get; set; }

        private int _pi_Yield;
        private MaterialDTO _selectedMaterial;
        private double _lambdaA;

        private StateDTO _selectedState;
        private double _strength;
        private double _materialTemperature;
        private DrillBitTypeDTO _selectedDrillBitType;
        private HoleConditionDTO _selectedHoleCondition;
        private int _adhesiveTemp;

        private DesignMethodDTO _selectedDesignMethod;
        private DesignPresets _selectedDesignPreset;
        private string _designNotes;

        private bool _yieldExpected;
        private bool _rpiRebarCoatingYE;
        private LocationFactorDTO _locationFactorYE;

        private double _bmThickness;
        private double _bmEndCover;
        private double _pibEdgeDistanceYE;
        private double _pibSpacingYE;
        private LoadConditionDTO _selectedLoadCondition;


        private DesignClass1DTO _selectedDesignClass1;


        private AnchorModelDTO _selectedAnchor;
        private InsertMaterialDTO _selectedInsertMaterial;
        private InsertSizeDTO _selectedInsertSize;
        private string _designDate;

        public SpecialStructuralWallBusinessObjectDTO()
        {
            // CanCalculate is still false here, so the default yield of 4000 is stored without
            // starting a calculation. SelectedInsertMaterial later overwrites it with the chosen
            // material's yield.
            PI_Yield = 4000;
        }

        // This need to be added to get property values from .ddax file
        public string FileUniqueID
        {
            get
            {
                return _fileUniqueID;
            }
            set
            {
                _fileUniqueID = value;
            }
        }

        // This need to be added to get property values from .ddax file
        public DateTime FileCreatedDate
        {
            get
            {
                return _fileCreatedDate;
            }
            set
            {
                _fileCreatedDate = value;
            }
        }

        // This need to be added to get property values from .ddax file
        public DateTime FileUpdatedDate
        {
            get
            {
                return _fileUpdatedDate;
            }
            set
            {
                _fileUpdatedDate = value;
            }
        }

        /// <summary>
        /// Plain stored value. Unlike the design inputs below, assigning it never requests a
        /// recalculation.
        /// </summary>
        public int Transverse_K_Factor { get; set; }
        public int PI_Yield
        {
            get => _pi_Yield;
            set
            {
                if (value != _pi_Yield)
                {
                    _pi_Yield = value;
                }
                // This call sits outside the change check, so assigning the same yield again still
                // requests a recalculation. Only the conditions inside TriggerCalculation can stop
                // it.
                TriggerCalculation(nameof(PI_Yield), PI_Yield);
            }
        }
        public MaterialDTO SelectedMaterial
        {
            get => _selectedMaterial;
            set
            {
                _selectedMaterial = value;
                TriggerCalculation(nameof(SelectedMaterial), SelectedMaterial);
            }
        }
        public double LambdaA
        {
            get => _lambdaA;
            set
            {
                _lambdaA = value;
                TriggerCalculation(nameof(LambdaA), LambdaA);
            }
        }
        public StateDTO SelectedState
        {
            get => _selectedState;
            set
            {
                _selectedState = value;
                TriggerCalculation(nameof(SelectedState), SelectedState);
            }
        }
        public double Strength
        {
            get => _strength;
            set
            {
                _strength = value;
                TriggerCalculation(nameof(Strength), Strength);
            }
        }
        public double MaterialTemperature
        {
            get => _materialTemperature;
            set
            {
                _materialTemperature = value;
                TriggerCalculation(nameof(MaterialTemperature), MaterialTemperature);
            }
        }

        public DrillBitTypeDTO SelectedDrillBitType
        {
            get => _selectedDrillBitType;
            set
            {
                _selectedDrillBitType = value;
                TriggerCalculation(nameof(SelectedDrillBitType), SelectedDrillBitType);
            }
        }
        public HoleConditionDTO SelectedHoleCondition
        {
            get => _selectedHoleCondition;
            set
            {
                _selectedHoleCondition = value;
                TriggerCalculation(nameof(SelectedHoleCondition), SelectedHoleCondition);
            }
        }
        public int AdhesiveTemp
        {
            get => _adhesiveTemp;
            set
            {
                _adhesiveTemp = value;
                TriggerCalculation(nameof(AdhesiveTemp), AdhesiveTemp);
            }
        }
        /// <summary>
        /// This setter, SelectedDesignPreset and DesignNotes only store their values and never
        /// request a calculation. The inequality check just skips a write that would change
        /// nothing.
        /// </summary>
        public DesignMethodDTO SelectedDesignMethod
        {
            get => _selectedDesignMethod;
            set
            {
                if (value != _selectedDesignMethod)
                {
                    _selectedDesignMethod = value;
                }
            }
        }

        public DesignPresets SelectedDesignPreset
        {
            get => _selectedDesignPreset;
            set
            {
                if (value != _selectedDesignPreset)
                {
                    _selectedDesignPreset = value;
                }
            }
        }

        public string DesignNotes
        {
            get => _designNotes;
            set
            {
                if (value != _designNotes)
                {
                    _designNotes = value;
                }
            }
        }

        public int SavedDesignUnitValue { get; set; }


        public bool YieldExpected
        {
            get => _yieldExpected;
            set
            {
                if (value != _yieldExpected)
                {
                    _yieldExpected = value;
                }
                // As with PI_Yield, the request is made even when the flag keeps its old value.
                TriggerCalculation(nameof(YieldExpected), YieldExpected);
            }
        }
        public bool RPIRebarCoatingYE
        {
            get => _rpiRebarCoatingYE;
            set
            {
                _rpiRebarCoatingYE = value;
                TriggerCalculation(nameof(RPIRebarCoatingYE), RPIRebarCoatingYE);
            }
        }
        public LocationFactorDTO LocationFactorYE
        {
            get => _locationFactorYE;
            set
            {
                _locationFactorYE = value;
                TriggerCalculation(nameof(LocationFactorYE), LocationFactorYE);
            }
        }

        public double BMThickness
        {
            get => _bmThickness;
            set
            {
                // Exact double comparison: assigning 8.0 when 8.0 is stored does nothing at all.
                // Repeated writes of the same thickness, end cover, edge distance or spacing
                // therefore never recalculate, unlike PI_Yield or LambdaA.
                if (_bmThickness != value)
                {
                    _bmThickness = value;
                    TriggerCalculation(nameof(BMThickness), BMThickness);
                }
            }
        }
        public double BMEndCover
        {
            get => _bmEndCover;
            set
            {
                if (_bmEndCover != value)
                {
                    _bmEndCover = value;
                    TriggerCalculation(nameof(BMEndCover), BMEndCover);
                }
            }
        }

        public double PIBEdgeDistanceYE
        {
            get => _pibEdgeDistanceYE;
            set
            {
                if (_pibEdgeDistanceYE != value)
                {
                    _pibEdgeDistanceYE = value;
                    TriggerCalculation(nameof(PIBEdgeDistanceYE), PIBEdgeDistanceYE);
                }
            }
        }
        public double PIBSpacingYE
        {
            get => _pibSpacingYE;
            set
            {
                if (_pibSpacingYE != value)
                {
                    _pibSpacingYE = value;
                    TriggerCalculation(nameof(PIBSpacingYE), PIBSpacingYE);
                }
            }
        }
        public LoadConditionDTO SelectedLoadCondition
        {
            get => _selectedLoadCondition;
            set
            {
                _selectedLoadCondition = value;
                TriggerCalculation(nameof(SelectedLoadCondition), SelectedLoadCondition);
            }
        }
        public DesignClass1DTO SelectedDesignClass1
        {
            get => _selectedDesignClass1;
            set
            {
                _selectedDesignClass1 = value;
                TriggerCalculation(nameof(SelectedDesignClass1), SelectedDesignClass1);
            }
        }

        public AnchorModelDTO SelectedAnchor
        {
            get => _selectedAnchor;
            set
            {
                _selectedAnchor = value;
                TriggerCalculation(nameof(SelectedAnchor), SelectedAnchor);
            }
        }
        public InsertMaterialDTO SelectedInsertMaterial
        {
            get => _selectedInsertMaterial;
            set
            {
                // Compared with !=, so reassigning the same material does nothing. On a change to
                // a non-null material, its MaterialYield is copied into PI_Yield, and that setter
                // makes the only calculation request. For example, a material with yield 60000
                // sets PI_Yield to 60000 and requests one recalculation. Setting null keeps the
                // previous yield and requests nothing.
                if (_selectedInsertMaterial != value)
                {
                    _selectedInsertMaterial = value;
                    if (value != null)
                        PI_Yield = value.MaterialYield;
                }
            }
        }
        public InsertSizeDTO SelectedInsertSize
        {
            get => _selectedInsertSize;
            set
            {
                // Only a changed insert size requests a recalculation; reassigning the current one
                // is ignored.
                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;
                    TriggerCalculation(nameof(SelectedInsertSize), SelectedInsertSize);
                }
            }
        }

        /// <summary>
        /// Holds a result message object. Assigning it does not recalculate.
        /// </summary>
        public PIRResultMessageDTO PirResultMessage { get; set; }

        public string DesignName
        {
            get;
            set;
        }
        public string DesignUnitValue
        {
            get;
            set;
        }

        public string DesignType
        {
            get;
            set;
        }

        public string ApplicationVersion
        {
            get;
            set;
        }

        /// <summary>
        /// The current culture, then every culture in order, is tried until one parses the text.
        /// The result is reformatted as a current-culture short date. Text that no culture can
        /// parse leaves the previous value unchanged.
        /// </summary>
        public string DesignDate
        {
            get => _designDate;
            set
            {
                // CurrentCulture is prepended, so it is tried first and wins over any other
                // culture that could also read the text. The remaining cultures only matter for
                // text the current culture rejects. A null value fails TryParse in every culture,
                // so it also leaves the stored date unchanged.
                foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures).Prepend(CultureInfo.CurrentCulture))
                {
                    if (DateTime.TryParse(value, culture, DateTimeStyles.None, out DateTime date))
                    {
                        // The "d" format uses the current culture's short date pattern and drops
                        // the time part. The stored text can therefore differ from what was
                        // assigned, for example in separators or in day and month order.
                        _designDate = date.ToString("d", CultureInfo.CurrentCulture);
                        break; // Exit the loop once a valid date is found
                    }
                }
            }
        }

        public string ProjectName
        {
            get;
            set;
        }

        public string ProjectAddress
        {
            get;
            set;
        }

        public string Company
        {
            get;
            set;
        }

        public string ProjectEngineer
        {
            get;
            set;
        }

        public string Address
        {
            get;
            set;
        }

        public string Phone
        {
            get;
            set;
        }

        public string Email
        {
            get;
            set;
        }

        /// <summary>
        /// Built on every read from LocalizedText with a colon appended. These labels are never
        /// stored, so they follow whatever text LocalizedText returns at read time.
        /// </summary>
        public string ProjectAddressLabel => $"{LocalizedText.ProjectAddress}:";

        public string CoverProjectCompanyLabel => $"{LocalizedText.CompanyCoverReport}:";

        public string ProjectCommentsLabel => $"{LocalizedText.ProjectComments}:";

        public string CoverProjectAddressLabel => $"{LocalizedText.DesignerAddress}:";

        public string CoverProjectPhoneLabel => $"{LocalizedText.DesignerPhone}:";

        public string CoverProjectNameLabel => $"{LocalizedText.DesignerName}:";

        public string CoverProjectEmailLabel => $"{LocalizedText.DesignerEmail}:";

        public string CoverProjectRefLabel => $"{LocalizedText.DesignerRefNumber}:";
        public string LocationAddress => $"{LocalizedText.LocationAddressReport}:";

        public byte[] VisualImage { get; set; }

        public byte[] SelectedAnchorImage { get; set; }

        public byte[] SelectedInsertImage { get; set; }






        #region Private Methods
        /// <summary>
        /// A recalculation needs all three conditions: CanCalculate, the global preset set to
        /// SpecialStructuralWalls, and no main unit switch in progress. Otherwise the calling
        /// setter only stores its value. CalculateSpecialStructuralWall takes no arguments, so it
        /// works from whatever state the singleton reads, not from the property that changed.
        /// </summary>
        private void TriggerCalculation(string name, object v)
        {
            if (CanCalculate && Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWalls && !Globals.Default.MainUnitSwitched)
            {
                SpecialStructuralWall.Instance.CalculateSpecialStructuralWall();
            }
        }

        /// <summary>
        /// Forwards the property name and value to the singleton's post-warning check. It has none
        /// of the conditions that TriggerCalculation applies.
        /// </summary>
        private void TriggerWarnings(string propertyName, object property)
        {
            SpecialStructuralWall.Instance.TriggerPostWarningsForSpecialStructuralWall(propertyName, property);
        }

        #endregion
    }
}
