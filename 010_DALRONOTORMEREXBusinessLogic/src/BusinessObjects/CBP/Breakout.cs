/*
 * Defines serializable data holders for the anchor calculations: shear breakout results,
 * anchor-to-anchor and anchor-to-edge spacings, a three-value vector, working values carried
 * between calculation steps, observable per-anchor positions and forces, and a side-by-side
 * comparison of two anchors' results. Several Breakout setters round the value as they store it.
 * They choose the number of decimals from the global current design unit at that moment, so what
 * is read back depends on the unit that was active when the value was written. AnchorLocation
 * raises PropertyChanged for data binding, while most other types are plain property bags.
 * ConstantObjects supplies unit-dependent factors as static methods.
 */
using System;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    /// <summary>
    /// Every rounding setter reads Shared.Globals.Default.CurrentDesignUnit on each assignment, so
    /// that global must exist before any of those properties is set, including during
    /// deserialization through property setters.
    /// </summary>
    [Serializable]
    public class Breakout
    {
        /// <summary>
        /// Backing fields for the rounding properties; the results declared as auto-properties are
        /// stored exactly as given, with no rounding.
        /// </summary>
        double avco, avc, vu, pHI_Vcbg, caone_Min_Prime;
        /// <summary>
        /// Stored unrounded, unlike Caone_Min_Prime.
        /// </summary>
        public double Caone_Max_Prime { get; set; }
        /// <summary>
        /// In imperial units the value is kept as a whole number and otherwise to two decimals,
        /// e.g. 123.456 is stored as 123 or as 123.46; Math.Round rounds halves to even by default,
        /// so 122.5 becomes 122 and 123.5 becomes 124. An assignment equal to the already rounded
        /// stored value is skipped.
        /// </summary>
        public double Avco { get { return avco; } set { if (value != avco) { if (Shared.Globals.Default.CurrentDesignUnit == Codes.DesignUnit.Imperial) { avco = Math.Round(value, 0); } else { avco = Math.Round(value, 2); } } } }
        /// <summary>
        /// Same rounding as Avco: whole numbers in imperial units, two decimals otherwise.
        /// </summary>
        public double Avc { get { return avc; } set { if (value != avc) { if (Shared.Globals.Default.CurrentDesignUnit == Codes.DesignUnit.Imperial) { avc = Math.Round(value, 0); } else { avc = Math.Round(value, 2); } } } }
        /// <summary>
        /// Rounds the opposite way from Avco: two decimals in imperial units and a whole number
        /// otherwise, e.g. 1534.678 is stored as 1534.68 in imperial units and as 1535 otherwise.
        /// </summary>
        public double Vu { get { return vu; } set { if (value != vu) { if (Shared.Globals.Default.CurrentDesignUnit == Codes.DesignUnit.Imperial) { vu = Math.Round(value, 2); } else { vu = Math.Round(value, 0); } } } }
        public double Vb { get; set; }
        public double PSI_EC_V { get; set; }
        public double PSI_ED_V { get; set; }
        public double PSI_C_V { get; set; }
        public double PSI_H_V { get; set; }
        public double Vcbg { get; set; }
        public double PHI_V_Breakout { get; set; }
        /// <summary>
        /// Same rounding as Vu: two decimals in imperial units, a whole number otherwise.
        /// </summary>
        public double PHI_Vcbg { get { return pHI_Vcbg; } set { if (value != pHI_Vcbg) { if (Shared.Globals.Default.CurrentDesignUnit == Codes.DesignUnit.Imperial) { pHI_Vcbg = Math.Round(value, 2); } else { pHI_Vcbg = Math.Round(value, 0); } } } }
        public double DCR_V_Breakout { get; set; }
        /// <summary>
        /// Critical_Edge and Capacity_Factor are integers, so any fraction is lost when the values
        /// are assigned from a double with a cast.
        /// </summary>
        public int Critical_Edge { get; set; }
        public double A_Length_B { get; set; }
        public double Vb_Strength_1 { get; set; }
        /// <summary>
        /// Same rounding as Avco: a whole number in imperial units and two decimals otherwise;
        /// Caone_Min on the next line is stored unrounded.
        /// </summary>
        public double Caone_Min_Prime { get { return caone_Min_Prime; } set { if (value != caone_Min_Prime) { if (Shared.Globals.Default.CurrentDesignUnit == Codes.DesignUnit.Imperial) { caone_Min_Prime = Math.Round(value, 0); } else { caone_Min_Prime = Math.Round(value, 2); } } } }
        public double Caone_Min { get; set; }
        public int Capacity_Factor { get; set; }
        public double PSI_S_V { get; set; }
        public double Gamma { get; set; }
        public double Alpha_EQ { get; set; }
        public double Alpha_Gap { get; set; }
        public double Disp_DLS_V { get; set; }
        public double Disp_DLS_V_Anc { get; set; }
        public double PSI_Alpha_V { get; set; }
        /// <summary>
        /// Kept to two decimals whichever design unit is current, e.g. 12.3456 is stored as 12.35.
        /// </summary>
        public double V_RD { get { return v_RD; } set { if (value != v_RD) { if (Shared.Globals.Default.CurrentDesignUnit == Codes.DesignUnit.Imperial) { v_RD = Math.Round(value, 2); } else { v_RD = Math.Round(value, 2); } } } }
        /// <summary>
        /// Two decimals in either unit system, like V_RD.
        /// </summary>
        public double V_ED { get { return v_ED; } set { if (value != v_ED) { if (Shared.Globals.Default.CurrentDesignUnit == Codes.DesignUnit.Imperial) { v_ED = Math.Round(value, 2); } else { v_ED = Math.Round(value, 2); } } } }
        /// <summary>
        /// Unlike the other V_ values, this is stored as a whole number in imperial units and to
        /// two decimals otherwise.
        /// </summary>
        public double V_RK_F { get { return v_RK_F; } set { if (value != v_RK_F) { if (Shared.Globals.Default.CurrentDesignUnit == Codes.DesignUnit.Imperial) { v_RK_F = Math.Round(value, 0); } else { v_RK_F = Math.Round(value, 2); } } } }
        /// <summary>
        /// Two decimals in either unit system.
        /// </summary>
        public double V_RK { get { return v_RK; } set { if (value != v_RK) { if (Shared.Globals.Default.CurrentDesignUnit == Codes.DesignUnit.Imperial) { v_RK = Math.Round(value, 2); } else { v_RK = Math.Round(value, 2); } } } }
        /// <summary>
        /// Backing fields for the five rounding V_ properties; each starts at 0.0, so assigning 0
        /// to a new Breakout leaves it as it is.
        /// </summary>
        private double v_RK_0, v_RD, v_ED, v_RK_F, v_RK;
        /// <summary>
        /// Two decimals in either unit system, like V_RD.
        /// </summary>
        public double V_RK_0 { get { return v_RK_0; } set { if (value != v_RK_0) { if (Shared.Globals.Default.CurrentDesignUnit == Codes.DesignUnit.Imperial) { v_RK_0 = Math.Round(value, 2); } else { v_RK_0 = Math.Round(value, 2); } } } }
        public double PSI_RE_Breakout { get; set; }
        public double Alpha_V_Breakout { get; set; }
        public double Beta_V_Breakout { get; set; }
        public double Gamma_Inv { get; set; }
        public double Gamma_Inst_Inv { get; set; }
        public double Gamma_C_Inv { get; set; }
    }
    /// <summary>
    /// Pairs two anchors by their From and To indices with the spacing values and the
    /// minimum-spacing flag computed elsewhere; the class does no arithmetic and does not keep the
    /// flag in step with Spacing.
    /// </summary>
    [Serializable]
    public class AnchorSpacing
    {
        public int From { get; set; }
        public int To { get; set; }
        public double Spacing { get; set; }
        public bool SpacingGreaterThanA_Smin { get; set; }
        public double SpacingX { get; set; }
        public double SpacingY { get; set; }
    }
    /// <summary>
    /// Ties an anchor index in From to an EdgePoints value in To; like AnchorSpacing, it only
    /// stores the spacing and flag it is given.
    /// </summary>
    [Serializable]
    public class EdgeSpacing
    {
        public int From { get; set; }
        public EdgePoints To { get; set; }
        public double Spacing { get; set; }
        public bool IsEdgeSpacingGreaterThanA_Cmin { get; set; }
    }
    /// <summary>
    /// Three doubles with no behaviour; all start at 0.
    /// </summary>
    [Serializable]
    public class Matrix3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
    /// <summary>
    /// Holds intermediate values passed between calculation steps, with defaults that matter:
    /// CanResolve starts true and IsResolved false, Nz starts as an empty list ready for adding,
    /// and MethodID starts as the text None. ACoordinates, BCoordinates, the slotting lists and
    /// BCentroid start null and must be assigned before use.
    /// </summary>
    [Serializable]
    public class Temporary
    {
        public bool IsResolved { get; set; }
        public List<double> Nz { get; set; } = new List<double>();
        public bool CanResolve { get; set; } = true;
        public bool IsNonZero { get; set; }
        public double Nzz { get; set; }
        public double Mxx { get; set; }
        public double Myy { get; set; }
        public double Distance_Z { get; set; }
        public double NeutralAxisAngle { get; set; }
        public double ConcreteStrain { get; set; }
        public double ConcreteStress { get; set; }
        public double Force_N { get; set; }
        public double Force_C { get; set; }
        public Shared.PointXY ACentroid { get; set; }
        public bool IsMultiRowX { get; set; }
        public List<Shared.PointXY> ACoordinates { get; set; }
        public List<Shared.PointXY> BCoordinates { get; set; }
        public bool BHasFixture { get; set; }
        /// <summary>
        /// BSlottingX and BSlottingY hold one flag per entry, and BCentroid is a list of doubles
        /// rather than a PointXY like ACentroid, so code reading it must index it by position.
        /// </summary>
        public List<bool> BSlottingX { get; set; }
        public List<bool> BSlottingY { get; set; }
        public List<double> BCentroid { get; set; }
        public double BArea { get; set; }
        public double SqrMemberStrength { get; set; }
        public double MemberStrength { get; set; }
        public bool IsMultiRowY { get; set; }
        public string MethodID { get; set; } = "None";
        public double E_Steel { get; set; }
        public double E_Concrete { get; set; }
        public double ModularRatio { get; set; }
        public double AreaSteelN { get; set; }
        /// <summary>
        /// Tolerance and EPS are public fields rather than properties, unlike the rest of the
        /// class; they start at 0.1 and 0.0001 and can be changed per instance.
        /// </summary>
        public double Tolerance = 0.1;
        public double EPS = 0.0001;
        public bool IsTrilinearInteraction { get; set; }
        public bool IsTrilinearInteractionUI { get; set; }
    }

    /// <summary>
    /// Observable record of one anchor's position, shear flags and force values, suited to data
    /// binding; all values start at 0 or false.
    /// </summary>
    [Serializable]
    public class AnchorLocation : System.ComponentModel.INotifyPropertyChanged
    {
        private double _pointX;
        public double PointX
        {
            get
            {
                return _pointX;
            }
            set
            {
                if (value != _pointX)
                    _pointX = value;
                // The inequality test only guards the store, and the notification runs on every
                // set, so listeners get an event even when the same value is assigned again; every
                // setter in this class follows this pattern.
                RaisePropertyChanged(nameof(PointX));
            }
        }

        private double _pointY;
        public double PointY
        {
            get
            {
                return _pointY;
            }
            set
            {
                if (value != _pointY)
                    _pointY = value;
                RaisePropertyChanged(nameof(PointY));
            }
        }

        private double _pointZ;
        public double PointZ
        {
            get
            {
                return _pointZ;
            }
            set
            {
                if (value != _pointZ)
                    _pointZ = value;
                RaisePropertyChanged(nameof(PointZ));
            }
        }

        private bool ac_ShearX;
        public bool AC_ShearX
        {
            get
            {
                return ac_ShearX;
            }
            set
            {
                if (value != ac_ShearX)
                    ac_ShearX = value;
                RaisePropertyChanged(nameof(AC_ShearX));
            }
        }

        private bool ac_ShearY;
        public bool AC_ShearY
        {
            get
            {
                return ac_ShearY;
            }
            set
            {
                if (value != ac_ShearY)
                    ac_ShearY = value;
                RaisePropertyChanged(nameof(AC_ShearY));
            }
        }

        private double _tension_N;
        public double Tensions_N
        {
            get
            {
                return _tension_N;
            }
            set
            {
                if (value != _tension_N)
                    _tension_N = value;
                RaisePropertyChanged(nameof(Tensions_N));
            }
        }

        private double _v;
        public double V
        {
            get
            {
                return _v;
            }
            set
            {
                if (value != _v)
                    _v = value;
                RaisePropertyChanged(nameof(V));
            }
        }

        private double _vx;
        public double Vx
        {
            get
            {
                return _vx;
            }
            set
            {
                if (value != _vx)
                    _vx = value;
                RaisePropertyChanged(nameof(Vx));
            }
        }

        private double _vy;
        public double Vy
        {
            get
            {
                return _vy;
            }
            set
            {
                if (value != _vy)
                    _vy = value;
                RaisePropertyChanged(nameof(Vy));
            }
        }

        private double _idx;
        public double Idx
        {
            get
            {
                return _idx;
            }
            set
            {
                if (value != _idx)
                    _idx = value;
                RaisePropertyChanged(nameof(Idx));
            }
        }

        private double _idy;
        public double Idy
        {
            get
            {
                return _idy;
            }
            set
            {
                if (value != _idy)
                    _idy = value;
                RaisePropertyChanged(nameof(Idy));
            }
        }

        private double _ip;
        public double Ip
        {
            get
            {
                return _ip;
            }
            set
            {
                if (value != _ip)
                    _ip = value;
                RaisePropertyChanged(nameof(Ip));
            }
        }

        /// <summary>
        /// NonSerialized on the event's backing field keeps subscribers out of binary
        /// serialization, so a deserialized copy starts with no listeners.
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null-conditional call makes raising a no-op when nothing is subscribed.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
    /// <summary>
    /// Base plate point class
    /// </summary>
    [Serializable]
    public class BasePlatePoint
    {
        /// <summary>
        /// Plain coordinates without change notification, unlike AnchorLocation's PointX, PointY
        /// and PointZ.
        /// </summary>
        public double PointX { get; set; }
        public double PointY { get; set; }
        public double PointZ { get; set; }
    }
    /// <summary>
    /// Not marked Serializable, unlike the types above; the list starts null until assigned.
    /// </summary>
    public class CompareAnchorResult
    {
        public List<AnchorCompareResultObject> AnchorCompareResultObj { get; set; }
    }
    /// <summary>
    /// Result object when calculated for competitor anchor
    /// </summary>
    public class CompetitorCalculationResult
    {
        public bool IsCompetitorAnchorExists { get; set; }
        public RectangularSlabBusinessObject RectangularSlabBusinessObject { get; set; }
    }
    /// <summary>
    /// Competitor emedment result
    /// </summary>
    public class CompetitorResultObject
    {
        /// <summary>
        /// Most values come in pairs, one for the selected anchor and one prefixed Competitor, each
        /// with its own backing field.
        /// </summary>
        private string _designName,_approval,_shearDesignProof,_tensionDesignProof,_anchorMaterial,_anchorType,_anchorName;
        private byte[] _anchorImage;
        private byte[] _competitorAnchorImage;
        private string _competitorAnchorName;
        private double _combinationUtilization, _competitorCombinationUtilization;
        private string _competitorAnchorMaterial;
        private string _competitorAnchorType;
        private double _diameter;
        private double _competitorDiameter;
        private double _embedment;
        private double _competitorEmbedment;
        private string _competitorApproval;
        private DateTime _issued;
        private DateTime _competitorIssued;
        private double _hmin;
        private double _competitorHmin;
        /// <summary>
        /// The minimum spacing and edge values are nullable, so a missing value can be told apart
        /// from a real zero.
        /// </summary>
        private double? _cmin;
        private double? _competitorCmin;
        private double? _smin;
        private string _concreteState;
        private string _competitorconcreteState;
        private double? _competitorSmin;
        private double _tensionUtilization;
        private double _competitorTensionUtilization;
        private double _shearUtilization;
        private double _competitorShearUtilization;
        private double _pullout;
        private double _competitorPullout;
        private double _Steel;
        private double _competitorSteel;
        private string _competitorTensionDesignProof;
        private double _tensionCapacity;
        private double _competitorTensionCapacity;
        private string _competitorShearDesignProof;
        private double _shearCapacity;
        private double _competitorShearCapacity;
        private bool _isHiltiAnchorSelected;
        private double _concreteStrength;
        private double _competitorconcreteStrength;
        private string _seismicDesign;
        private string _competitorseismicDesign;
        private double _nominalEmbedment;
        private double _competitornominalEmbedment;
        private double _designState;
        private double _competitordesignState;
        public CompetitorResultObject()
        {
        }

        public string ProductVersion
        {
            get
            {
                string _version = "1.0.0.0";                
                if (!String.IsNullOrWhiteSpace(Shared.Globals.Default.ApplicationVersion))
                {
                    var _versionParts = Shared.Globals.Default.ApplicationVersion.Split('.');
                    _version = _versionParts[0] + "." + _versionParts[1] + "." + _versionParts[2] + "." + _versionParts[3];
                }
                return  _version;
            }
        }

        public string DesignName { get => _designName;
            set {
                if (value != _designName)
                    _designName = value;
            } }
        /// <summary>
        /// DesignDate is nullable, while Issued and CompetitorIssued are plain DateTime values that
        /// read as DateTime.MinValue when never set.
        /// </summary>
        public DateTime? DesignDate { get; set; }
        /// <summary>
        /// The image byte arrays are stored by reference, so changing an array after assigning it
        /// also changes what this object holds.
        /// </summary>
        public byte[] AnchorImage { get => _anchorImage;
            set { 
                _anchorImage = value;
            }
        }
        public byte[] CompetitorAnchorImage { get => _competitorAnchorImage;
            set { 
                _competitorAnchorImage = value;
            }
        }
        public string AnchorName { get => _anchorName;
            set { 
                _anchorName = value;
            }
        }
        public string CompetitorAnchorName { get => _competitorAnchorName;
            set { 
                _competitorAnchorName = value;
            }
        }
        public string AnchorMaterial { get => _anchorMaterial;
            set { 
                _anchorMaterial = value;
            }
        }
        public string AnchorType { get => _anchorType;
            set { 
                _anchorType = value;
            }
        }
        public string CompetitorAnchorMaterial { get => _competitorAnchorMaterial;
            set { 
                _competitorAnchorMaterial = value;
            }
        }
        public string CompetitorAnchorType { get => _competitorAnchorType;
            set { 
                _competitorAnchorType = value;
            }
        }
        public double Diameter { get => _diameter;
            set { 
                _diameter = value;
            }
        }
        public double CompetitorDiameter { get => _competitorDiameter;
            set { 
                _competitorDiameter = value;
            }
        }
        public double Embedment { get => _embedment;
            set { 
                _embedment = value;
            }
        }
        public double CompetitorEmbedment { get => _competitorEmbedment;
            set { 
                _competitorEmbedment = value;
            }
        }
        public string Approval { get => _approval;
            set { 
                _approval = value;
            }
        }
        public string CompetitorApproval { get => _competitorApproval;
            set { 
                _competitorApproval = value;
            }
        }
        public DateTime Issued { get => _issued;
            set { 
                _issued = value;
            }
        }
        public DateTime CompetitorIssued { get => _competitorIssued;
            set { 
                _competitorIssued = value;
            }
        }
        public double Hmin { get => _hmin;
            set { 
                _hmin = value;
            }
        }
        public double CompetitorHmin { get => _competitorHmin;
            set { 
                _competitorHmin = value;
            }
        }
        public double? Cmin { get => _cmin;
            set { 
                _cmin = value;
            }
        }
        public double? CompetitorCmin { get => _competitorCmin;
            set { 
                _competitorCmin = value;
            }
        }
        public double? Smin { get => _smin;
            set { 
                _smin = value;
            }
        }
        public string ConcreteState { get => _concreteState;
            set { 
                _concreteState = value;
            }
        }
        public string CompetitorConcreteState { get => _competitorconcreteState;
            set { 
                _competitorconcreteState = value;
            }
        }
        public double? CompetitorSmin { get => _competitorSmin;
            set { 
                _competitorSmin = value;
            }
        }
        /// <summary>
        /// The Utilizitaion spelling is part of the public property names, so bindings and report
        /// fields must use it exactly as written.
        /// </summary>
        public double TensionUtilizitaion { get => _tensionUtilization;
            set { 
                _tensionUtilization = value;
            }
        }
        public double CompetitorTensionUtilizitaion { get => _competitorTensionUtilization;
            set { 
                _competitorTensionUtilization = value;
            }
        }
        public double ShearUtilizitaion { get => _shearUtilization;
            set { 
                _shearUtilization = value;
            }
        }
        public double CompetitorShearUtilizitaion { get => _competitorShearUtilization;
            set { 
                _competitorShearUtilization = value;
            }
        }
        public double CombinationUtilizitaion { get => _combinationUtilization;
            set { 
                _combinationUtilization = value;
            }
        }
        public double CompetitorCombinationUtilizitaion { get => _competitorCombinationUtilization;
            set { 
                _competitorCombinationUtilization = value;
            }
        }
        public double Pullout { get => _pullout;
            set { 
                _pullout = value;
            }
        }
        public double CompetitorPullout { get => _competitorPullout;
            set { 
                _competitorPullout = value;
            }
        }
        public double Steel { get => _Steel;
            set { 
                _Steel = value;
            }
        }
        public double CompetitorSteel { get => _competitorSteel;
            set { 
                _competitorSteel = value;
            }
        }
        public string TensionDesignProof { get => _tensionDesignProof;
            set { 
                _tensionDesignProof = value;
            }
        }
        public string CompetitorTensionDesignProof { get => _competitorTensionDesignProof;
            set { 
                _competitorTensionDesignProof = value;
            }
        }
        public double TensionCapacity { get => _tensionCapacity;
            set { 
                _tensionCapacity = value;
            }
        }
        public double CompetitorTensionCapacity { get => _competitorTensionCapacity;
            set { 
                _competitorTensionCapacity = value;
            }
        }

        public string ShearDesignProof { get => _shearDesignProof;
            set { 
                _shearDesignProof = value;
            }
        }
        public string CompetitorShearDesignProof { get => _competitorShearDesignProof;
            set { 
                _competitorShearDesignProof = value;
            }
        }
        public double ShearCapacity { get => _shearCapacity;
            set { 
                _shearCapacity = value;
            }
        }
        public double CompetitorShearCapacity { get => _competitorShearCapacity;
            set { 
                _competitorShearCapacity = value;
            }
        }
        public bool IsHiltiAnchorSelected { get => _isHiltiAnchorSelected;
            set { 
                _isHiltiAnchorSelected = value;
            }
        }
        public double ConcreteStrength { get => _concreteStrength;
            set { 
                _concreteStrength = value;
            }
        }
        public double CompetitorConcreteStrength { get => _competitorconcreteStrength;
            set { 
                _competitorconcreteStrength = value;
            }
        }
        public string SeismicDesign { get => _seismicDesign;
            set { 
                _seismicDesign = value;
            }
        }
        public string CompetitorSeismicDesign { get => _competitorseismicDesign;
            set { 
                _competitorseismicDesign = value;
            }
        }
        public double NominalEmbedment { get => _nominalEmbedment;
            set { 
                _nominalEmbedment = value;
            }
        }
        public double CompetitorNominalEmbedment { get => _competitornominalEmbedment;
            set { 
                _competitornominalEmbedment = value;
            }
        }
        public double DesignState { get => _designState;
            set { 
                _designState = value;
            }
        }
        public double CompetitorDesignState { get => _competitordesignState;
            set { 
                _competitordesignState = value;
            }
        }
        public bool IsDesignValid { get; set; }
        public bool CompetitorDesignValid { get; set; }
        /// <summary>
        /// Satisfied and NotSatisfied read the localized text on every get instead of caching it.
        /// </summary>
        public string Satisfied { get => DataAccess.Helper.LocalizedTexts.LocalizedText.Satisfied; }
        public string NotSatisfied { get => DataAccess.Helper.LocalizedTexts.LocalizedText.NotSatisfied; }
    }

    /// <summary>
    /// constants for calculation method
    /// </summary>
    public static class ConstantObjects
        {
        /// <summary>
        /// Each factor yields 1.0 for any unit text, including null, because both outcomes of the
        /// Metric comparison are 1.0.
        /// </summary>
        public static double ConstantEQ01(string Unit) => Unit == "Metric" ? 1.0 : 1.0;

        public static double ConstantEQ02(string Unit) => Unit == "Metric" ? 1.0 : 1.0;

        public static double ConstantEQ03(string Unit) => Unit == "Metric" ? 1.0 : 1.0;

        public static double ConstantEQ04(string Unit) => Unit == "Metric" ? 1.0 : 1.0;

        public static double ConstantEQ05(string Unit) => Unit == "Metric" ? 1.0 : 1.0;
    }
}
