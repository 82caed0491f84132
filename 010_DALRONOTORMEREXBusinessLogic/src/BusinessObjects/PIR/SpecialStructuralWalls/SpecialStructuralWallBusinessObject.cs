/*
 * Holds the inputs and report details of one special structural wall design in a serializable
 * object whose setters feed a shared calculator. Material, drilling, yield-expected geometry,
 * load, design class and selection setters store their value and call TriggerCalculation. That
 * method runs the singleton SpecialStructuralWall calculation only when three things hold:
 * CanCalculate is true, the global preset is SpecialStructuralWall, and the main unit is not being
 * switched. The design method, preset, notes, Transverse_K_Factor, report text, images and labels
 * never recalculate. CanCalculate starts false and is excluded from XML, so construction and
 * loading only store values until a caller opens the gate.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using AutoMapper;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessObject;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls
{
    [Serializable]
    public class SpecialStructuralWallBusinessObject
    {
        /// <summary>
        /// Gate for automatic recalculation. It defaults to false, and XmlIgnore keeps it out of
        /// saved files, so deserializing a design assigns every property without running the wall
        /// calculation once per property.
        /// </summary>
        [XmlIgnore] public bool CanCalculate { get; set; }

        /// <summary>
        /// Sets the default yield of 4000 through the PI_Yield setter. CanCalculate is still false,
        /// so no calculation runs. XmlSerializer calls this constructor before assigning saved
        /// values, so a stored PI_Yield replaces the default.
        /// </summary>
        public SpecialStructuralWallBusinessObject()
        {
            PI_Yield = 4000;
        }

        private string _fileUniqueID;
        public string FileUniqueID
        {
            get => _fileUniqueID;
            set
            {
                _fileUniqueID = value;
            }
        }

        private DateTime _fileCreatedDate;

        public DateTime FileCreatedDate
        {
            get => _fileCreatedDate;
            set
            {
                _fileCreatedDate = value;
            }
        }

        private DateTime _fileUpdatedDate;

        public DateTime FileUpdatedDate
        {
            get => _fileUpdatedDate;
            set
            {
                _fileUpdatedDate = value;
            }
        }

        /// <summary>
        /// Auto-property with no calculation trigger. Changing it alone does not refresh the
        /// results, unlike the material and geometry inputs below.
        /// </summary>
        public int Transverse_K_Factor { get; set; }

        // Material Tab
        private int _pi_Yield;
        public int PI_Yield
        {
            get => _pi_Yield;
            set
            {
                // Only the store is guarded. TriggerCalculation runs on every assignment,
                // including re-assigning the current yield, so this setter also recalculates after
                // SelectedInsertMaterial copies a yield that equals the present one.
                if (value != _pi_Yield)
                {
                    _pi_Yield = value;
                }

                TriggerCalculation(nameof(PI_Yield), PI_Yield);
            }
        }

        private Material _selectedMaterial;
        public Material SelectedMaterial
        {
            get => _selectedMaterial;
            set
            {
                _selectedMaterial = value;
                TriggerCalculation(nameof(SelectedMaterial), SelectedMaterial);
            }
        }

        private double _lambdaA;
        public double LambdaA
        {
            get => _lambdaA;
            set
            {
                _lambdaA = value;
                TriggerCalculation(nameof(LambdaA), LambdaA);
            }
        }

        private State _selectedState;

        public State SelectedState
        {
            get => _selectedState;
            set
            {
                _selectedState = value;
                TriggerCalculation(nameof(SelectedState), SelectedState);
            }
        }

        private double _strength;
        public double Strength
        {
            get => _strength;
            set
            {
                _strength = value;
                TriggerCalculation(nameof(Strength), Strength);
            }
        }

        private double _materialTemperature;
        public double MaterialTemperature
        {
            get => _materialTemperature;
            set
            {
                _materialTemperature = value;
                TriggerCalculation(nameof(MaterialTemperature), MaterialTemperature);
            }
        }

        // Drilling Tab
        private DrillBitType _selectedDrillBitType;
        public DrillBitType SelectedDrillBitType
        {
            get => _selectedDrillBitType;
            set
            {
                _selectedDrillBitType = value;

                TriggerCalculation(nameof(SelectedDrillBitType), SelectedDrillBitType);
            }
        }

        private HoleCondition _selectedHoleCondition;
        public HoleCondition SelectedHoleCondition
        {
            get => _selectedHoleCondition;
            set
            {
                _selectedHoleCondition = value;

                TriggerCalculation(nameof(SelectedHoleCondition), SelectedHoleCondition);
            }
        }

        //Adhesive Temp  int 
        private int _adhesiveTemp;
        public int AdhesiveTemp
        {
            get => _adhesiveTemp;
            set
            {
                _adhesiveTemp = value;
                TriggerCalculation(nameof(AdhesiveTemp), AdhesiveTemp);
            }
        }

        // Options

        private DesignMethod _selectedDesignMethod;
        public DesignMethod SelectedDesignMethod
        {
            get => _selectedDesignMethod;
            set
            {
                // The change checks on these three options only skip redundant stores, and none of
                // them recalculates. This SelectedDesignPreset is separate from
                // Globals.Default.SelectedDesignPreset, which is the value TriggerCalculation
                // tests.
                if (value != _selectedDesignMethod)
                {
                    _selectedDesignMethod = value;
                }
            }
        }

        private DesignPresets _selectedDesignPreset;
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

        private string _designNotes;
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

        //Step 3 Yield Expected
        private bool _yieldExpected;
        public bool YieldExpected
        {
            get => _yieldExpected;
            set
            {
                // Like PI_Yield, the flag is stored only when it differs, but the calculation is
                // triggered on every assignment, even when true is assigned over true.
                if (value != _yieldExpected)
                {
                    _yieldExpected = value;
                }
                TriggerCalculation(nameof(YieldExpected), YieldExpected);
            }
        }

        private bool _rpiRebarCoatingYE;
        public bool RPIRebarCoatingYE
        {
            get => _rpiRebarCoatingYE;
            set
            {
                // The coating flag and location factor recalculate on every assignment, with no
                // equality check.
                _rpiRebarCoatingYE = value;
                TriggerCalculation(nameof(RPIRebarCoatingYE), RPIRebarCoatingYE);
            }
        }

        private LocationFactor _locationFactorYE;
        public LocationFactor LocationFactorYE
        {
            get => _locationFactorYE;
            set
            {
                _locationFactorYE = value;
                TriggerCalculation(nameof(LocationFactorYE), LocationFactorYE);
            }
        }

        private double _bmThickness;
        public double BMThickness
        {
            get => _bmThickness;
            set
            {
                // The four yield-expected dimensions recalculate only when the new double differs
                // exactly from the stored one. Setting 200.0 over 200.0 is ignored, while 200.0
                // over 199.5 recalculates.
                if (_bmThickness != value)
                {
                    _bmThickness = value;
                    TriggerCalculation(nameof(BMThickness), BMThickness);
                }
            }
        }

        private double _bmEndCover;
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

        private double _pibEdgeDistanceYE;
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

        private double _pibSpacingYE;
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

        //Step 5 Load Condition

        private LoadCondition _selectedLoadCondition;
        public LoadCondition SelectedLoadCondition
        {
            get => _selectedLoadCondition;
            set
            {
                _selectedLoadCondition = value;
                TriggerCalculation(nameof(SelectedLoadCondition), SelectedLoadCondition);
            }
        }

        //Step 6 Design Class 1

        //design class 1
        private DesignClass1 _selectedDesignClass1;
        public DesignClass1 SelectedDesignClass1
        {
            get => _selectedDesignClass1;
            set
            {
                // Every assignment recalculates, including assigning the same design class or
                // null.
                _selectedDesignClass1 = value;
                TriggerCalculation(nameof(SelectedDesignClass1), SelectedDesignClass1);
            }
        }

        private AnchorModel _selectedAnchor;
        public AnchorModel SelectedAnchor
        {
            get => _selectedAnchor;
            set
            {
                _selectedAnchor = value;
                TriggerCalculation(nameof(SelectedAnchor), SelectedAnchor);
            }
        }

        private InsertMaterial _selectedInsertMaterial;
        public InsertMaterial SelectedInsertMaterial
        {
            get => _selectedInsertMaterial;
            set
            {
                // This setter does not call TriggerCalculation directly. A changed, non-null
                // material writes its MaterialYield into PI_Yield, and that setter recalculates.
                // Assigning null, or a value equal under != to the current one, changes nothing
                // else and runs no calculation.
                if (_selectedInsertMaterial != value)
                {
                    _selectedInsertMaterial = value;
                    if (value != null)
                        PI_Yield = value.MaterialYield;
                }
            }
        }

        private InsertSize _selectedInsertSize;
        public InsertSize SelectedInsertSize
        {
            get => _selectedInsertSize;
            set
            {
                // The recalculation runs only when the insert size differs under != from the
                // stored one.
                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;
                    TriggerCalculation(nameof(SelectedInsertSize), SelectedInsertSize);
                }
            }
        }

        public PIRResultMessage PirResultMessage { get; set; }


        public string DesignName { get; set; }

        public string DesignUnitValue { get; set; }

        public string DesignType { get; set; }

        public string ApplicationVersion { get; set; }
        private string _designDate;
        public string DesignDate
        {
            get => _designDate;
            set
            {
                // Null or whitespace is stored untouched. Text that parses under the current
                // culture is reformatted with that culture's short date pattern ("d"), losing any
                // time part. Text that does not parse is stored verbatim. Both steps use the
                // culture active when the property is set, so the saved text follows that culture.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _designDate = value;
                }
                else if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out var parsedDate))
                {
                    // Format using the current culture's short date pattern
                    _designDate = parsedDate.ToString("d", CultureInfo.CurrentCulture);
                }
                else
                {
                    _designDate = value; // fallback if parsing fails
                }
            }
        }
        public string ProjectName { get; set; }

        public string ProjectAddress { get; set; }

        public string Company { get; set; }

        public string ProjectEngineer { get; set; }

        public string Address { get; set; }

        public string Phone { get; set; }
        public string Email { get; set; }

        /// <summary>
        /// Built on each read from localized text plus a colon. As get-only properties they are not
        /// written by XmlSerializer.
        /// </summary>
        public string ProjectAddressLabel => LocalizedText.ProjectAddress + ":";
        public string CoverProjectCompanyLabel => LocalizedText.CompanyCoverReport + ":";
        public string ProjectCommentsLabel => LocalizedText.ProjectComments + ":";
        public string CoverProjectAddressLabel => LocalizedText.DesignerAddress + ":";
        public string CoverProjectPhoneLabel => LocalizedText.DesignerPhone + ":";
        public string CoverProjectNameLabel => LocalizedText.DesignerName + ":";
        public string CoverProjectEmailLabel => LocalizedText.DesignerEmail + ":";
        public string CoverProjectRefLabel => LocalizedText.DesignerRefNumber + ":";

        public string LocationAddress => LocalizedText.LocationAddressReport + ":";

        /// <summary>
        /// Raw image bytes carried with the design. XmlSerializer stores byte arrays as base64
        /// text.
        /// </summary>
        public byte[] VisualImage { get; set; }
        public byte[] SelectedAnchorImage { get; set; }
        public byte[] SelectedInsertImage { get; set; }


        /// <summary>
        /// Runs the full special structural wall calculation synchronously on the shared singleton
        /// when the gate is open, the global preset matches and no main unit switch is in progress.
        /// With the gate open, each qualifying setter call triggers one full calculation, so
        /// setting several inputs runs it several times.
        /// </summary>
        private void TriggerCalculation(string name, object v)
        {
            if (CanCalculate && Globals.Default.SelectedDesignPreset == DesignPresets.SpecialStructuralWall
                && !Globals.Default.MainUnitSwitched)
            {
                BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance.
                    CalculateSpecialStructuralWall();
            }
        }

        /// <summary>
        /// Passes a property name and its value to the singleton's post-warning routine for special
        /// structural walls. None of the CanCalculate, preset or unit-switch checks apply here.
        /// </summary>
        private void TriggerWarnings(string propertyName, object property)
        {
            BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance.
                TriggerPostWarningsForSpecialStructuralWall(propertyName, property);
        }

    }
}
