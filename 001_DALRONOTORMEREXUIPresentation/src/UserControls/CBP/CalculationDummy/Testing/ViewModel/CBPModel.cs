/*
 * A bindable test case for the rectangular slab calculation. Each property holds one input read
 * from a row of the Installation, Geometric or Action sheet, or one result (N, V, I) written back
 * after the case is calculated. Every setter stores the value and then raises PropertyChanged with
 * the property's name, so a bound grid row refreshes. Implementing the three rectangular slab
 * view-model interfaces lets one object carry all three input groups. Two interface members,
 * SelectedType and Strength, are implemented explicitly with fields of their own, so each name
 * exists twice: once public and once reachable only through a cast to the geometric interface.
 */
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab;
using System.ComponentModel;
using DALRONO.TORMEREX.BusinessLogic.Models;

using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.Testing.ViewModel
{
    using Edge = DALRONO.TORMEREX.BusinessLogic.Models.Edge;
    /// <summary>
    /// Setters do no validation and no equality check: assigning the same value again still raises
    /// PropertyChanged, and null is stored as given for the strings and the selection objects.
    /// </summary>
    public class CBPModel : INotifyPropertyChanged, IuserControlRectangularSlabInstallationViewModel, IuserControlRectangularslabGeometricViewModel, IuserControlRectangularslabActionsViewModel
    {
        /// <summary>
        /// Tension result of the case, written by CBPTestingViewModel from the design's tension DCR
        /// after each calculation. It stays 0 until the case has been calculated.
        /// </summary>
        private double _n;
        public double N
        {
            get { return _n; }
            set { _n = value; RaisePropertyChanged("N"); }
        }
        /// <summary>
        /// Shear result, taken from the design's shear DCR after calculation. It stays 0 before
        /// that.
        /// </summary>
        private double _v;
        public double V
        {
            get { return _v; }
            set { _v = value; RaisePropertyChanged("V"); }
        }

        /// <summary>
        /// Interaction result, taken from the design's Interaction.Interact value after
        /// calculation.
        /// </summary>
        private double _i;
        public double I
        {
            get { return _i; }
            set { _i = value; RaisePropertyChanged("I"); }
        }
        private bool _IsAnchorShear;
        public bool IsAnchorShear
        {
            get { return _IsAnchorShear; }
            set { _IsAnchorShear = value; RaisePropertyChanged("IsAnchorShear"); }
        }
        private bool _IsAnchorTension;
        public bool IsAnchorTension
        {
            get { return _IsAnchorTension; }
            set { _IsAnchorTension = value; RaisePropertyChanged("IsAnchorTension"); }
        }
        private bool _IsCloslySpaced;
        public bool IsCloslySpaced
        {
            get { return _IsCloslySpaced; }
            set { _IsCloslySpaced = value; RaisePropertyChanged("IsCloslySpaced"); }
        }
        private bool _IsSupplemental;
        public bool IsSupplemental
        {
            get { return _IsSupplemental; }
            set { _IsSupplemental = value; RaisePropertyChanged("IsSupplemental"); }
        }
        /// <summary>
        /// Kept as text: the loader stores the cell's ToString() value rather than converting it to
        /// a number.
        /// </summary>
        private string _LongTerm;

        public string LongTerm
        {
            get { return _LongTerm; }
            set { _LongTerm = value; RaisePropertyChanged("LongTerm"); }
        }
        /// <summary>
        /// The selection properties that follow are filled by the loader with new objects built
        /// from a single code read from the sheet, with only Value set (TemperatureRange and the
        /// base material type set other members instead or as well).
        /// </summary>
        private Direction _SelectedDirection;
        public Direction SelectedDirection
        {
            get { return _SelectedDirection; }
            set { _SelectedDirection = value; RaisePropertyChanged("SelectedDirection"); }
        }
        private Edge _SelectedEdge;
        public Edge SelectedEdge
        {
            get { return _SelectedEdge; }
            set { _SelectedEdge = value; RaisePropertyChanged("SelectedEdge"); }
        }
        private HoleCondition _SelectedHoleCondition;
        public HoleCondition SelectedHoleCondition
        {
            get { return _SelectedHoleCondition; }
            set { _SelectedHoleCondition = value; RaisePropertyChanged("SelectedHoleCondition"); }
        }
        /// <summary>
        /// The loader assigns this twice per row, first from the Installation sheet and then from
        /// the Action sheet, so the Action sheet's code is the one kept.
        /// </summary>
        private LoadState _SelectedLoadState;
        public LoadState SelectedLoadState
        {
            get { return _SelectedLoadState; }
            set { _SelectedLoadState = value; RaisePropertyChanged("SelectedLoadState"); }
        }
        private string _SelectedLocation;
        public string SelectedLocation
        {
            get { return _SelectedLocation; }
            set { _SelectedLocation = value; RaisePropertyChanged("SelectedLocation"); }
        }
        private Method _SelectedMethod;
        public Method SelectedMethod
        {
            get { return _SelectedMethod; }
            set { _SelectedMethod = value; RaisePropertyChanged("SelectedMethod"); }
        }
        private SpacingShear _SelectedSpacingShear;
        public SpacingShear SelectedSpacingShear
        {
            get { return _SelectedSpacingShear; }
            set { _SelectedSpacingShear = value; RaisePropertyChanged("SelectedSpacingShear"); }
        }
        private SpacingTension _SelectedSpacingTension;
        public SpacingTension SelectedSpacingTension
        {
            get { return _SelectedSpacingTension; }
            set { _SelectedSpacingTension = value; RaisePropertyChanged("SelectedSpacingTension"); }
        }
        private State _SelectedState;
        public State SelectedState
        {
            get { return _SelectedState; }
            set { _SelectedState = value; RaisePropertyChanged("SelectedState"); }
        }
        /// <summary>
        /// Both ShortTermValue and LongTermValue go through Convert.ToInt32 before the cast to
        /// double, so a cell holding 20.4 ends up as 20.0.
        /// </summary>
        private TemperatureRange _SelectedTemperatureRange;
        public TemperatureRange SelectedTemperatureRange
        {
            get { return _SelectedTemperatureRange; }
            set { _SelectedTemperatureRange = value; RaisePropertyChanged("SelectedTemperatureRange"); }
        }
        /// <summary>
        /// Public base material type from the Installation sheet, carrying Value, StrengthMaximum
        /// and StrengthMinimum. It is a separate field from the geometric interface's SelectedType
        /// further down, even though both notify under the same name.
        /// </summary>
        private DALRONO.TORMEREX.BusinessLogic.Models.BaseMaterialType _SelectedType;
        public DALRONO.TORMEREX.BusinessLogic.Models.BaseMaterialType SelectedType
        {
            get { return _SelectedType; }
            set { _SelectedType = value; RaisePropertyChanged("SelectedType"); }
        }
        private string _ShortTerm;

        public string ShortTerm
        {
            get { return _ShortTerm; }
            set { _ShortTerm = value; RaisePropertyChanged("ShortTerm"); }
        }
        private double _Strength;
        public double Strength
        {
            get { return _Strength; }
            set { _Strength = value; RaisePropertyChanged("Strength"); }
        }
        private double _CoverBase;
        public double CoverBase
        {
            get { return _CoverBase; }
            set { _CoverBase = value; RaisePropertyChanged("CoverBase"); }
        }
        private double _CoverEdge;
        public double CoverEdge
        {
            get { return _CoverEdge; }
            set { _CoverEdge = value; RaisePropertyChanged("CoverEdge"); }
        }
        private bool _IsTorquedAnchor;
        public bool IsTorquedAnchor
        {
            get { return _IsTorquedAnchor; }
            set { _IsTorquedAnchor = value; RaisePropertyChanged("IsTorquedAnchor"); }
        }
        private BaseCondition _SelectedBaseCondition;
        public BaseCondition SelectedBaseCondition
        {
            get { return _SelectedBaseCondition; }
            set { _SelectedBaseCondition = value; RaisePropertyChanged("SelectedBaseCondition"); }
        }
        private double _BaseMaterialThickness;
        public double BaseMaterialThickness
        {
            get { return _BaseMaterialThickness; }
            set { _BaseMaterialThickness = value; RaisePropertyChanged("BaseMaterialThickness"); }
        }
        private double _BasePlateThickness;
        public double BasePlateThickness
        {
            get { return _BasePlateThickness; }
            set { _BasePlateThickness = value; RaisePropertyChanged("BasePlateThickness"); }
        }
        /// <summary>
        /// Stored as an int. When values are copied by matching property name, it only reaches a
        /// target property whose type accepts an int.
        /// </summary>
        private int _DegofRestraint;
        public int DegofRestraint
        {
            get { return _DegofRestraint; }
            set { _DegofRestraint = value; RaisePropertyChanged("DegofRestraint"); }
        }
        /// <summary>
        /// The four edge distances are kept as strings. Each one pairs with the IsEdge flag of the
        /// same axis and sign further down.
        /// </summary>
        private string _EdgeCxMinus;
        public string EdgeCxMinus
        {
            get { return _EdgeCxMinus; }
            set { _EdgeCxMinus = value; RaisePropertyChanged("EdgeCxMinus"); }
        }
        private string _EdgeCxPlus;
        public string EdgeCxPlus
        {
            get { return _EdgeCxPlus; }
            set { _EdgeCxPlus = value; RaisePropertyChanged("EdgeCxPlus"); }
        }
        private string _EdgeCyMinus;
        public string EdgeCyMinus
        {
            get { return _EdgeCyMinus; }
            set { _EdgeCyMinus = value; RaisePropertyChanged("EdgeCyMinus"); }
        }
        private string _EdgeCyPlus;
        public string EdgeCyPlus
        {
            get { return _EdgeCyPlus; }
            set { _EdgeCyPlus = value; RaisePropertyChanged("EdgeCyPlus"); }
        }
        /// <summary>
        /// Declared as double, but the loader passes the cell through Convert.ToInt32, so a
        /// fractional grout strength is rounded to a whole number before it is stored.
        /// </summary>
        private double _GroutStrength;
        public double GroutStrength
        {
            get { return _GroutStrength; }
            set { _GroutStrength = value; RaisePropertyChanged("GroutStrength"); }
        }
        private bool _IsEdgeCxMinus;
        public bool IsEdgeCxMinus
        {
            get { return _IsEdgeCxMinus; }
            set { _IsEdgeCxMinus = value; RaisePropertyChanged("IsEdgeCxMinus"); }
        }
        private bool _IsEdgeCxPlus;
        public bool IsEdgeCxPlus
        {
            get { return _IsEdgeCxPlus; }
            set { _IsEdgeCxPlus = value; RaisePropertyChanged("IsEdgeCxPlus"); }
        }
        private bool _IsEdgeCyMinus;
        public bool IsEdgeCyMinus
        {
            get { return _IsEdgeCyMinus; }
            set { _IsEdgeCyMinus = value; RaisePropertyChanged("IsEdgeCyMinus"); }
        }
        private bool _IsEdgeCyPlus;
        public bool IsEdgeCyPlus
        {
            get { return _IsEdgeCyPlus; }
            set { _IsEdgeCyPlus = value; RaisePropertyChanged("IsEdgeCyPlus"); }
        }
        private double _LocationX;
        public double LocationX
        {
            get { return _LocationX; }
            set { _LocationX = value; RaisePropertyChanged("LocationX"); }
        }
        private double _LocationY;
        public double LocationY
        {
            get { return _LocationY; }
            set { _LocationY = value; RaisePropertyChanged("LocationY"); }
        }
        private PatternType _SelectedPatternType;
        public PatternType SelectedPatternType
        {
            get { return _SelectedPatternType; }
            set { _SelectedPatternType = value; RaisePropertyChanged("SelectedPatternType"); }
        }
        private PlateShape _SelectedPlateShape;
        public PlateShape SelectedPlateShape
        {
            get { return _SelectedPlateShape; }
            set { _SelectedPlateShape = value; RaisePropertyChanged("SelectedPlateShape"); }
        }
        private ProfileMember _SelectedProfileMember;
        public ProfileMember SelectedProfileMember
        {
            get { return _SelectedProfileMember; }
            set { _SelectedProfileMember = value; RaisePropertyChanged("SelectedProfileMember"); }
        }
        private ProfileType _SelectedProfileType;
        public ProfileType SelectedProfileType
        {
            get { return _SelectedProfileType; }
            set { _SelectedProfileType = value; RaisePropertyChanged("SelectedProfileType"); }
        }
        private StandoffType _SelectedStandoffType;
        public StandoffType SelectedStandoffType
        {
            get { return _SelectedStandoffType; }
            set { _SelectedStandoffType = value; RaisePropertyChanged("SelectedStandoffType"); }
        }

        /// <summary>
        /// Backing field for the geometric interface's SelectedType (the base material form). It is
        /// independent of _SelectedType, which holds the base material type.
        /// </summary>
        private BaseMaterialForm _SelectedBasematerialForm;
        /// <summary>
        /// Explicit implementation: it is reachable only through a cast to
        /// IuserControlRectangularslabGeometricViewModel, and it is not returned by
        /// typeof(CBPModel).GetProperties(). The notification name "SelectedType" is the same one
        /// the public property raises, so a listener cannot tell which of the two changed.
        /// </summary>
        BaseMaterialForm IuserControlRectangularslabGeometricViewModel.SelectedType
        {
            get { return _SelectedBasematerialForm; }
            set { _SelectedBasematerialForm = value; RaisePropertyChanged("SelectedType"); }
        }
        private double _StandoffDistance;
        public double StandoffDistance
        {
            get { return _StandoffDistance; }
            set { _StandoffDistance = value; RaisePropertyChanged("StandoffDistance"); }
        }
        /// <summary>
        /// Backing field for the geometric interface's Strength, which the loader sets from the
        /// Geometric sheet's Strength column.
        /// </summary>
        private double _BaseplateStrength;
        /// <summary>
        /// Explicit like SelectedType above: it needs a cast to be read or set, and it raises
        /// "Strength", the same name as the public Installation-sheet property.
        /// </summary>
        double IuserControlRectangularslabGeometricViewModel.Strength
        {
            get { return _BaseplateStrength; }
            set { _BaseplateStrength = value; RaisePropertyChanged("Strength"); }
        }
        private double _ForceXAxis;
        public double ForceXAxis
        {
            get { return _ForceXAxis; }
            set { _ForceXAxis = value; RaisePropertyChanged("ForceXAxis"); }
        }
        private double _ForceYAxis;
        public double ForceYAxis
        {
            get { return _ForceYAxis; }
            set { _ForceYAxis = value; RaisePropertyChanged("ForceYAxis"); }
        }
        private double _ForceZAxis;
        public double ForceZAxis
        {
            get { return _ForceZAxis; }
            set { _ForceZAxis = value; RaisePropertyChanged("ForceZAxis"); }
        }
        private bool _IsResultsinASD;
        public bool IsResultsinASD
        {
            get { return _IsResultsinASD; }
            set { _IsResultsinASD = value; RaisePropertyChanged("IsResultsinASD"); }
        }
        private bool _IsShorttermLoading;
        public bool IsShorttermLoading
        {
            get { return _IsShorttermLoading; }
            set { _IsShorttermLoading = value; RaisePropertyChanged("IsShorttermLoading"); }
        }
        /// <summary>
        /// The loader fills both load reversal values through Convert.ToInt32, so they hold whole
        /// numbers even though they are typed as double.
        /// </summary>
        private double _LoadReversalX;
        public double LoadReversalX
        {
            get { return _LoadReversalX; }
            set { _LoadReversalX = value; RaisePropertyChanged("LoadReversalX"); }
        }
        private double _LoadReversalY;
        public double LoadReversalY
        {
            get { return _LoadReversalY; }
            set { _LoadReversalY = value; RaisePropertyChanged("LoadReversalY"); }
        }
        private double _MomentXAxis;
        public double MomentXAxis
        {
            get { return _MomentXAxis; }
            set { _MomentXAxis = value; RaisePropertyChanged("MomentXAxis"); }
        }
        private double _MomentYAxis;
        public double MomentYAxis
        {
            get { return _MomentYAxis; }
            set { _MomentYAxis = value; RaisePropertyChanged("MomentYAxis"); }
        }
        private double _MomentZAxis;
        public double MomentZAxis
        {
            get { return _MomentZAxis; }
            set { _MomentZAxis = value; RaisePropertyChanged("MomentZAxis"); }
        }
        private LoadCombination _SelectedLoadcombination;
        public LoadCombination SelectedLoadcombination
        {
            get { return _SelectedLoadcombination; }
            set { _SelectedLoadcombination = value; RaisePropertyChanged("SelectedLoadcombination"); }
        }
        private SeismicConditionN _SelectedSeismicConditionN;
        public SeismicConditionN SelectedSeismicConditionN
        {
            get { return _SelectedSeismicConditionN; }
            set { _SelectedSeismicConditionN = value; RaisePropertyChanged("SelectedSeismicConditionN"); }
        }
        private SeismicConditionV _SelectedSeismicConditionV;
        public SeismicConditionV SelectedSeismicConditionV
        {
            get { return _SelectedSeismicConditionV; }
            set { _SelectedSeismicConditionV = value; RaisePropertyChanged("SelectedSeismicConditionV"); }
        }
        /// <summary>
        /// Also loaded through Convert.ToInt32, so a value such as 12.5 is stored as 12 (Convert
        /// rounds half to even).
        /// </summary>
        private double _SustainedLoadN;

        public double SustainedLoadN
        {
            get { return _SustainedLoadN; }
            set { _SustainedLoadN = value; RaisePropertyChanged("SustainedLoadN"); }
        }

        /// <summary>
        /// Null until something subscribes. WPF bindings subscribe when a CBPModel is shown in a
        /// bound control.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Null-conditional invoke: with no subscriber nothing happens. The string passed in must
        /// match the property name exactly for a binding to refresh, so renaming a property means
        /// editing its literal too.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
