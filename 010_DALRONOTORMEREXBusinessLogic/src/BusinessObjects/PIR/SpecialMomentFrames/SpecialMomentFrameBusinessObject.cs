/*
 * Holds the inputs and report details of one special moment frame design in a serializable object
 * whose setters feed a shared calculator. The material, drilling, geometry, load and selection
 * setters store their value and then call TriggerCalculation. That method runs the calculation on
 * the singleton SpecialMomentFrame instance only when three things hold: this object's
 * CanCalculate is true, the global preset is SpecialMomentFrame, and the main unit is not being
 * switched. Report text, file metadata, images and localized labels have no calculation side
 * effect. CanCalculate starts false and is not serialized, so construction and deserialization
 * only store values.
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

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames
{
    [Serializable]
    public class SpecialMomentFrameBusinessObject
    {
        /// <summary>
        /// Gate for automatic recalculation. It defaults to false, and XmlIgnore keeps it out of
        /// saved files, so a freshly built or loaded object does not calculate until a caller sets
        /// it to true. While it is false, every setter just stores its value.
        /// </summary>
        [XmlIgnore] public bool CanCalculate { get; set; }

        /// <summary>
        /// Seeds the yield with 4000 through the PI_Yield setter. CanCalculate is still false here,
        /// so the TriggerCalculation call that the setter makes does nothing. XmlSerializer calls
        /// this constructor before assigning saved properties, so a PI_Yield value in a file
        /// overwrites the default.
        /// </summary>
        public SpecialMomentFrameBusinessObject()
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

        // Material Tab
        private int _pi_Yield;
        /// <summary>
        /// The equality check only guards the store. TriggerCalculation runs on every assignment,
        /// even when the same yield is assigned again, so reassigning it recalculates whenever the
        /// gate is open.
        /// </summary>
        public int PI_Yield
        {
            get => _pi_Yield;
            set
            {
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

        private bool _rpiRebarCoating;
        public bool RPIRebarCoating
        {
            get => _rpiRebarCoating;
            set
            {
                _rpiRebarCoating = value;
                TriggerCalculation(nameof(RPIRebarCoating), RPIRebarCoating);
            }
        }

        private LocationFactor _locationFactor;
        public LocationFactor LocationFactor
        {
            get => _locationFactor;
            set
            {
                _locationFactor = value;
                TriggerCalculation(nameof(LocationFactor), LocationFactor);
            }
        }

        private double _wallThickness;
        public double WallThickness
        {
            get => _wallThickness;
            set
            {
                // Unlike the selection setters above, the three geometry values recalculate only
                // on an actual change under exact double comparison. Assigning 8.0 over 8.0 does
                // nothing, while 8.0 over 8.000001 recalculates.
                if (_wallThickness != value)
                {
                    _wallThickness = value;
                    TriggerCalculation(nameof(WallThickness), WallThickness);
                }
            }
        }

        private double _edgeDistance;
        public double EdgeDistance
        {
            get => _edgeDistance;
            set
            {
                if (_edgeDistance != value)
                {
                    _edgeDistance = value;
                    TriggerCalculation(nameof(EdgeDistance), EdgeDistance);
                }
            }
        }

        private double _spacing;
        public double Spacing
        {
            get => _spacing;
            set
            {
                if (_spacing != value)
                {
                    _spacing = value;
                    TriggerCalculation(nameof(Spacing), Spacing);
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
                // This setter never calls TriggerCalculation itself. A changed, non-null material
                // copies its MaterialYield into PI_Yield, and that setter runs the calculation.
                // Assigning null, or a value equal under != to the current one, leaves PI_Yield as
                // it was and does not recalculate.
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
                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;
                    TriggerCalculation(nameof(SelectedInsertSize), SelectedInsertSize);
                }
            }
        }

        public PIRResultMessage PirResultMessage { get; set; }

        /// <summary>
        /// Plain auto-properties. This stored preset is not what gates calculation, because
        /// TriggerCalculation tests Globals.Default.SelectedDesignPreset instead.
        /// </summary>
        public DesignMethod SelectedDesignMethod { get; set; }
        public DesignPresets SelectedDesignPreset { get; set; }
        public string DesignNotes { get; set; }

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
                // Null or whitespace is kept exactly as given. Text that parses under the current
                // culture is rewritten with that culture's short date pattern ("d"), which drops
                // any time part. Unparsable text is kept verbatim. Parsing and formatting both use
                // the culture active at assignment, so the stored text follows that culture.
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

        //Visual Images
        public byte[] VisualImage { get; set; }
        /// <summary>
        /// Raw image bytes kept with the design. XmlSerializer writes byte arrays as base64 text.
        /// </summary>
        public byte[] SelectedAnchorImage { get; set; }
        public byte[] SelectedInsertImage { get; set; }

        public int SavedDesignUnitValue { get; set; }

        /// <summary>
        /// Computed on each read as localized text plus a colon. As get-only properties they are
        /// skipped by XmlSerializer and reflect whatever LocalizedText returns at read time.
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
        /// Runs the whole special moment frame calculation synchronously on the shared singleton
        /// when all three conditions hold. Each qualifying setter call recalculates, so changing
        /// several inputs with the gate open runs the calculation once per change. Keeping
        /// MainUnitSwitched false in the check means a global unit switch does not recalculate
        /// after each individual assignment.
        /// </summary>
        private void TriggerCalculation(string name, object v)
        {
            if (CanCalculate && Globals.Default.SelectedDesignPreset == DesignPresets.SpecialMomentFrame &&
                !Globals.Default.MainUnitSwitched)
            {
                BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance.CalculateSpecialMomentFrame();
            }
        }

        /// <summary>
        /// Forwards a property name and its value to the singleton's post-warning routine for
        /// special moment frames. None of the gating that TriggerCalculation applies happens here.
        /// </summary>
        private void TriggerWarnings(string propertyName, object property)
        {
            BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance.
                TriggerPostWarningsForSpecialMomentFrame(propertyName, property);
        }
    }
}
