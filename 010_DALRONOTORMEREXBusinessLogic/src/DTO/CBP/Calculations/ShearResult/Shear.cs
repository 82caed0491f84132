/*
 * Holds shear check results in four result objects, BreakoutDTO, PryoutDTO, SteelDTO and
 * SteelLeverDTO, gathered under ShearDTO. Many setters round the incoming value as they store it.
 * The number of decimals comes from the shared Globals.Default unit fields at the moment of
 * assignment, so the stored precision depends on when the unit setting changes relative to when
 * values are written. ShearDTO reads each child's DCR by reflection, matching on property names.
 * It uses them to find the largest ratio, choose the tooltip mode for the active design preset,
 * flag the governing child for reporting and reset all ratios to zero.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.ShearResult
{
    /// <summary>
    /// Breakout figures, stored mostly as given. Demand, Capacity, VRK, VRD, VED and CaoneMinPrime
    /// are the only properties that round on assignment.
    /// </summary>
    public class BreakoutDTO
    {
        private double demand;
        private double capacity;
        private double _caoneMinPrime;
        private double vRK;
        private double vRD;
        private double vED;
        public double AreaRef { get; set; }
        public double AreaAct { get; set; }
        public double StrengthBasic { get; set; }
        public ShearConcreteBreakoutStrengthEquation StrengthBasicEquation { get; set; }
        public double PsiECV { get; set; }
        public double PsiEDV { get; set; }
        public double PsiCV { get; set; }
        public double PsiHV { get; set; }
        public double LambdaA { get; set; }
        public double StrengthNominal { get; set; }
        public double CapacityFactor { get; set; }
        public double PhiBreakout { get; set; }
        public double Caone { get; set; }
        public double CaonePrimeMax { get; set; }
        public double CaonePrime { get; set; }
        public double Demand
        {
            get { return demand; }
            set
            {
                if (value != demand)
                {
                    // A unit of 2 keeps two decimals and any other unit keeps a whole number, so
                    // 12.345 is stored as 12.35 under unit 2 and as 12 otherwise. Math.Round
                    // rounds halves to even by default, so 2.5 becomes 2 and 3.5 becomes 4.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        demand = Math.Round(value, 2);
                    }
                    else
                    {
                        demand = Math.Round(value, 0);
                    }
                }
            }
        }
        public double Capacity
        {
            get { return capacity; }
            set
            {
                if (value != capacity)
                {
                    // Rounded like Demand, with the unit read from ToCurrentDesignUnit at
                    // assignment time.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        capacity = Math.Round(value, 2);
                    }
                    else
                    {
                        capacity = Math.Round(value, 0);
                    }
                }
            }
        }
        /// <summary>
        /// ShearDTO.DCR and ShearTooltip read this through reflection, and ShearDTO.ResetDCR zeroes
        /// it, so its name and double type must stay as they are.
        /// </summary>
        public double DCR { get; set; }
        public double RCSA { get; set; }
        public string ShearCase { get; set; }
        public string CriticalEdgeName { get; set; }
        public string ControllingCase { get; set; }
        public int CriticalEdge { get; set; }
        public double ALengthB { get; set; }
        public bool IsEdgeActive { get; set; }
        /// <summary>
        /// Starts as an empty list, so messages can be added without assigning it first.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
        public bool IsValid { get; set; }
        /// <summary>
        /// Set to true by ShearDTO.UtilizationForReport when this object holds the governing ratio.
        /// Nothing in this class resets it.
        /// </summary>
        public bool IsReported { get; set; }
        public double DiameterVBreakout { get; set; }
        public double DCRVBreakout1 { get; set; }
        public double Avco { get; set; }
        public double Avc { get; set; }
        public double CaoneMinPrime
        {
            get { return _caoneMinPrime; }
            // Always rounded to a whole number, for any unit and without an equality check, so
            // 149.6 is stored as 150.
            set { _caoneMinPrime = Math.Round(value, 0); }
        }
        public double CaoneMin { get; set; }
        public double Gamma { get; set; }
        public double GammaInv { get; set; }
        public double GammaInstInv { get; set; }
        public double GammaCInv { get; set; }
        public double AlphaEQ { get; set; }
        public double AlphaGap { get; set; }
        public double DispDLSV { get; set; }
        public double DispDLSVAnc { get; set; }
        public double PSISV { get; set; }
        public double PSIECV { get; set; }
        public double PSIHV { get; set; }
        public double PSIAlphaV { get; set; }
        public double PSIREBreakout { get; set; }
        public double K9 { get; set; }
        public double VRK
        {
            get { return vRK; }
            set
            {
                if (value != vRK)
                {
                    // Both branches keep two decimals, so VRK has the same precision for every
                    // unit. VRD and VED below follow the same rule.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        vRK = Math.Round(value, 2);
                    }
                    else
                    {
                        vRK = Math.Round(value, 2);
                    }
                }
            }
        }
        public double VRKF { get; set; }
        public double VRK0 { get; set; }
        public double VRD
        {
            get { return vRD; }
            set
            {
                if (value != vRD)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        vRD = Math.Round(value, 2);
                    }
                    else
                    {
                        vRD = Math.Round(value, 2);
                    }
                }
            }
        }
        public double VED
        {
            get { return vED; }
            set
            {
                if (value != vED)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        vED = Math.Round(value, 2);
                    }
                    else
                    {
                        vED = Math.Round(value, 2);
                    }
                }
            }
        }
        public double AlphaV { get; set; }
        public double BetaV { get; set; }
    }
    /// <summary>
    /// Pryout figures, including the groups in the Bond and Pryout-BondR regions below. Only
    /// properties with a backing field round on assignment; the rest store values as given.
    /// </summary>
    public class PryoutDTO
    {
        private double demand;
        private double capacity;
        private double area_ACT_Pryout;
        private double area_REF_Pryout;
        private double n_RK_Pryout;
        private double tauRKBO;
        private double nRK0BO;
        private double sCRNPBO;
        private double cCRNPBO;
        private double nRK0PryoutBR;
        public double Demand
        {
            get { return demand; }
            set
            {
                if (value != demand)
                {
                    // Same unit rule as BreakoutDTO.Demand: two decimals for unit 2 and a whole
                    // number otherwise. Capacity below matches it.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        demand = Math.Round(value, 2);
                    }
                    else
                    {
                        demand = Math.Round(value, 0);
                    }
                }
            }
        }
        public double Capacity
        {
            get { return capacity; }
            set
            {
                if (value != capacity)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        capacity = Math.Round(value, 2);
                    }
                    else
                    {
                        capacity = Math.Round(value, 0);
                    }
                }
            }
        }
        /// <summary>
        /// As with BreakoutDTO.DCR, ShearDTO reads and zeroes this through reflection.
        /// </summary>
        public double DCR { get; set; }
        public double RCSA { get; set; }
        public double PhiConcrete { get; set; }
        public double NominalPryout { get; set; }
        public double StrenghtNominal { get; set; }
        public double StrengthBasic { get; set; }
        public double Kcp { get; set; }
        public bool IsValid { get; set; }
        public bool IsReported { get; set; }
        /// <summary>
        /// There is no initializer here, unlike the other Validations lists in this file. The list
        /// is null until assigned, so adding a message first throws NullReferenceException.
        /// </summary>
        public List<string> Validations { get; set; }
        public double RFactor { get; set; }
        public double K8Pryout { get; set; }
        public double AlphaEQ { get; set; }
        public double AlphaGap { get; set; }
        public double DispRatio { get; set; }

        public double VRKF { get; set; }
        public double GammaInst { get; set; }
        public double GammaC { get; set; }
        public double Gamma { get; set; }
        public double GammaInstInv { get; set; }
        public double GammaCInv { get; set; }
        public double GammaInv { get; set; }

        public double EmbedmentEffectivePrime { get; set; }
        public double Area_ACT_Pryout
        {
            get { return area_ACT_Pryout; }
            set
            {
                // Rounded to a whole number on every assignment, whatever the unit. Because halves
                // go to even, 1234.5 is stored as 1234 and 1235.5 as 1236. Area_REF_Pryout below
                // does the same.
                area_ACT_Pryout = Math.Round(value, 0);
            }
        }
        public double Area_REF_Pryout
        {
            get { return area_REF_Pryout; }
            set
            {
                area_REF_Pryout = Math.Round(value, 0);
            }
        }
        public double PSI_N_S_Pryout { get; set; }
        public double PSI_N_RE_Pryout { get; set; }
        public double PSI_N_ECx_Pryout { get; set; }
        public double PSI_N_ECy_Pryout { get; set; }
        public double PSI_N_EC_Pryout { get; set; }
        public double PSI_N_M_Pryout { get; set; }

        public double N_RK_0_Pryout { get; set; }
        public double N_RK_Pryout
        {
            get { return n_RK_Pryout; }
            set
            {
                if (value != n_RK_Pryout)
                {
                    // Both branches keep two decimals, so the unit does not change the stored
                    // precision.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        n_RK_Pryout = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_Pryout = Math.Round(value, 2);
                    }
                }
            }
        }

        //Bond
        public double Tau_RK_Pryout { get; set; }
        public double Alpha_Sus_Pryout { get; set; }
        public double PSI_SUS_0_pryout { get; set; }
        public double PSI_SUS_Pryout { get; set; }

        public double S_CR_NP_Pryout { get; set; }
        public double C_CR_NP_Pryout { get; set; }
        public double Tau_RK_C_Pryout { get; set; }
        public double PSI_G_0_Pryout { get; set; }
        public double PSI_G_Pryout { get; set; }
        public double PSI_S_Pryout { get; set; }
        public double PSI_RE_Pryout { get; set; }
        public double PSI_EC_Pryout { get; set; }

        //Bond & Breakout
        public double K1_Pryout { get; set; }
        public double EffectiveEmbedmentPrime { get; set; }

        #region Bond
        public double TauRKBO
        {
            get { return tauRKBO; }
            set
            {
                if (value != tauRKBO)
                {
                    // Both branches keep two decimals. NRK0BO below and NRK0PryoutBR in the next
                    // region follow the same rule.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        tauRKBO = Math.Round(value, 2);
                    }
                    else
                    {
                        tauRKBO = Math.Round(value, 2);
                    }
                }
            }
        }
        public double AlphaSusBO { get; set; }
        public double PSISUS0BO { get; set; }
        public double PSISUSBO { get; set; }
        public double NRK0BO
        {
            get { return nRK0BO; }
            set
            {
                if (value != nRK0BO)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        nRK0BO = Math.Round(value, 2);
                    }
                    else
                    {
                        nRK0BO = Math.Round(value, 2);
                    }
                }
            }
        }
        public double SCRNPBO
        {
            get { return sCRNPBO; }
            set
            {
                if (value != sCRNPBO)
                {
                    // Here the split is reversed from Demand: unit 2 keeps a whole number and any
                    // other unit keeps two decimals. So 187.456 becomes 187 under unit 2 and
                    // 187.46 otherwise. CCRNPBO below uses the same reversed rule.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        sCRNPBO = Math.Round(value, 0);
                    }
                    else
                    {
                        sCRNPBO = Math.Round(value, 2);
                    }
                }
            }
        }
        public double CCRNPBO
        {
            get { return cCRNPBO; }
            set
            {
                if (value != cCRNPBO)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        cCRNPBO = Math.Round(value, 0);
                    }
                    else
                    {
                        cCRNPBO = Math.Round(value, 2);
                    }
                }
            }
        }
        public double AreaACTBO { get; set; }
        public double AreaREFBO { get; set; }
        public double K3BO { get; set; }
        public double TauRKCBO { get; set; }
        public double PSIG0BO { get; set; }
        public double PSIGBO { get; set; }
        public double PSISBO { get; set; }
        public double PSIREBO { get; set; }
        public double PSIECBO { get; set; }
        public double NRKBO { get; set; }
        #endregion

        #region Pryout-BondR
        /// <summary>
        /// The figures in this region are stored as given, except NRK0PryoutBR, which rounds.
        /// </summary>
        public double CCRNPryoutBR { get; set; }
        public double SCRNPPryoutBR { get; set; }
        public double EffectiveEmbedmentBR { get; set; }
        public double K1BR { get; set; }
        public double AreaACTBR { get; set; }
        public double AreaREFBR { get; set; }
        public double PSINSPryoutBR { get; set; }
        public double PSINREPryoutBR { get; set; }
        public double PSINECxPryoutBR { get; set; }
        public double PSINECyPryoutBR { get; set; }
        public double PSINECPryoutBR { get; set; }
        public double PSINMPryoutBR { get; set; }
        public double NRK0PryoutBR
        {
            get { return nRK0PryoutBR; }
            set
            {
                if (value != nRK0PryoutBR)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        nRK0PryoutBR = Math.Round(value, 2);
                    }
                    else
                    {
                        nRK0PryoutBR = Math.Round(value, 2);
                    }
                }
            }
        }
        public double NRKPryoutBR { get; set; }
        #endregion
    }
    /// <summary>
    /// Holds one result object per shear mode and derives the governing ratio from them. Breakout,
    /// Pryout, Steel and SteelLever are matched by property name, so renaming one drops it from the
    /// reflective scans.
    /// </summary>
    public class ShearDTO
    {
        public ShearDTO()
        {
            // All four children are created here because DCR, ShearTooltip and ResetDCR call
            // GetType on each child's value, and UtilizationForReport reads each DCR directly. A
            // child reassigned to null makes them throw NullReferenceException.
            Breakout = new BreakoutDTO();
            Pryout = new PryoutDTO();
            Steel = new SteelDTO();
            SteelLever = new SteelLeverDTO();
        }
        /// <summary>
        /// Matching is on the property name against the list, with the same empty-collection
        /// behavior as TensionDTO.DCR.
        /// </summary>
        public double DCR
        {
            get
            {
                var _dcrList = new Dictionary<string, double>();
                var _dcrProperties = new List<string> { "Steel", "SteelLever", "Breakout", "Pryout" };
                PropertyInfo[] properties = GetType().GetProperties();
                foreach (var prop in properties)
                {
                    if (_dcrProperties.Exists(a => a == prop.Name))
                    {
                        // If a child lacked a DCR property, GetProperty would return null and the
                        // following GetValue call would throw NullReferenceException.
                        var obj = GetType().GetProperty(prop.Name).GetValue(this);
                        _dcrList.Add(prop.Name, Convert.ToDouble(obj.GetType().GetProperty("DCR").GetValue(obj)));
                    }
                }
                return _dcrList.Values.Max();
            }
        }
        public ShearTooltip ShearTooltip
        {
            get
            {
                var _dcrList = new Dictionary<string, double>();
                var _dcrProperties = new List<string>();

                // The preset decides which children compete. PostInstalledMasonry considers Steel
                // alone, CastInStud leaves out SteelLever, and the other presets and the default
                // use all four. Every branch lists Steel, so the Aggregate below always has input.
                switch (Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.PostInstalledProfis:
                        _dcrProperties = new List<string> { "Steel", "SteelLever", "Pryout", "Breakout" };
                        break;
                    case DesignPresets.PostInstalledMasonry:
                        _dcrProperties = new List<string> { "Steel" };
                        break;
                    case DesignPresets.CastInBolt:
                        _dcrProperties = new List<string> { "Steel", "SteelLever", "Pryout", "Breakout" };
                        break;
                    case DesignPresets.CastInStud:
                        _dcrProperties = new List<string> { "Steel", "Breakout", "Pryout" };
                        break;
                    default:
                        _dcrProperties = new List<string> { "Steel", "SteelLever", "Breakout", "Pryout" };
                        break;
                }

                PropertyInfo[] properties = GetType().GetProperties();
                foreach (var prop in properties)
                {
                    if (_dcrProperties.Exists(a => a == prop.Name))
                    {
                        var obj = GetType().GetProperty(prop.Name).GetValue(this);
                        _dcrList.Add(prop.Name, Convert.ToDouble(obj.GetType().GetProperty("DCR").GetValue(obj)));
                    }
                }

                // Aggregate keeps the left pair only when its value is strictly larger, so on a
                // tie the entry added later wins. Entries are added in the order reflection
                // returns the properties, not in list order. With Steel 0.5 and Breakout 0.5,
                // whichever of the two is visited later is chosen.
                var max = _dcrList.Aggregate((x, y) => x.Value > y.Value ? x : y);
                // The winning property name is parsed into a ShearTooltip member. Every name in
                // these lists must therefore exist in that enum, or Enum.Parse throws
                // ArgumentException.
                ShearTooltip tooltip = (ShearTooltip)Enum.Parse(typeof(ShearTooltip), max.Key.ToString());
                // Reading this getter overwrites the shared Globals.Default.ShearTooltip, so it
                // changes global state every time it is evaluated.
                Globals.Default.ShearTooltip = tooltip;
                return Globals.Default.ShearTooltip;
            }
        }
        public BreakoutDTO Breakout { get; set; }
        public PryoutDTO Pryout { get; set; }
        public SteelDTO Steel { get; set; }
        public SteelLeverDTO SteelLever { get; set; }

        

        public void UtilizationForReport()
        {
            // The exact == test works because DCR returns one of the children's stored values
            // unchanged. Children are tested in the order Steel, SteelLever, Breakout, Pryout, and
            // the method stops at the first match. So with Breakout and Pryout both at 0.7, only
            // Breakout is flagged. IsReported flags set by earlier calls are never cleared here.
            var dcr = this.DCR;
            if (dcr == this.Steel.DCR)
            {
                this.Steel.IsReported = true;
                return;
            }
            if (dcr == this.SteelLever.DCR)
            {
                this.SteelLever.IsReported = true;
                return;
            }
            if (dcr == this.Breakout.DCR)
            {
                this.Breakout.IsReported = true;
                return;
            }
            if (dcr == this.Pryout.DCR)
            {
                this.Pryout.IsReported = true;
                return;
            }
        }

        public void ResetDCR()
        {
            // Zeroes each listed child's DCR through reflection. SetValue with 0d needs each
            // child's DCR to be a settable double, which all four declare. Demand, Capacity,
            // IsReported and the other figures keep their values.
            var _dcrProperties = new List<string> { "Steel", "SteelLever", "Breakout", "Pryout" };
            PropertyInfo[] properties = GetType().GetProperties();
            foreach (var prop in properties)
            {
                if (_dcrProperties.Exists(a => a == prop.Name))
                {
                    var obj = GetType().GetProperty(prop.Name).GetValue(this);
                    obj.GetType().GetProperty("DCR").SetValue(obj, 0d);
                }
            }
        }
    }
    /// <summary>
    /// Steel shear figures. StrengthNominal, Demand and Capacity round on assignment, each by its
    /// own rule.
    /// </summary>
    public class SteelDTO
    {
        private double _strengthNominal;
        private double demand;
        private double capacity;
        public double StrengthNominal
        {
            get { return _strengthNominal; }
            set
            {
                // Always two decimals, for any unit and even when the value is unchanged.
                _strengthNominal = Math.Round(value, 2);
            }
        }
        public double PhiSteel { get; set; }
        public double PhiGrout { get; set; }
        public double Demand
        {
            get { return demand; }
            set
            {
                if (value != demand)
                {
                    // The unit normally comes from CurrentDesignUnit, but while
                    // ToCurrentDesignUnit differs from TempCurrentDesignUnit the
                    // ToCurrentDesignUnit value is used. With Current 1, To 2 and Temp 1 the unit
                    // is 2, so 12.345 is stored as 12.35. With Current 1, To 2 and Temp 2 the unit
                    // is 1, so it is stored as 12.
                    var unitToSave = Globals.Default.CurrentDesignUnit;
                    if (Globals.Default.ToCurrentDesignUnit != Globals.Default.TempCurrentDesignUnit)
                    {
                        unitToSave = Globals.Default.ToCurrentDesignUnit;
                    }
                    if (unitToSave == 2)
                    {
                        demand = Math.Round(value, 2);
                    }
                    else
                    {
                        demand = Math.Round(value, 0);
                    }
                }
            }
        }
        public double RCSA { get; set; }
        public double Capacity
        {
            get { return capacity; }
            set
            {
                if (value != capacity)
                {
                    // Capacity reads ToCurrentDesignUnit directly. So when CurrentDesignUnit
                    // differs from ToCurrentDesignUnit and Temp equals To, Demand and Capacity are
                    // kept at different precisions.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        capacity = Math.Round(value, 2);
                    }
                    else
                    {
                        capacity = Math.Round(value, 0);
                    }
                }
            }
        }
        public double DCR { get; set; }
        public bool IsValid { get; set; }
        public List<string> Validations { get; set; } = new List<string>();
        public bool IsReported { get; set; }
        public double FutaV { get; set; }
        public double FAseV { get; set; }
        public double AlphaEQV { get; set; }
        public double AlphaGapV { get; set; }
        public double AlphaSeismic_V { get; set; }
        public double DispRatioV { get; set; }
        public double K7V { get; set; }
        public double GammaVSteel { get; set; }
        public double GammaVSteelInv { get; set; }
        public double VRKFSteel { get; set; }
        public double V0RKSteel { get; set; }
        /// <summary>
        /// There is no initializer, so DCRList is null until assigned.
        /// </summary>
        public List<double> DCRList { get; set; }
    }
    /// <summary>
    /// Lever steel figures. Capacity, VarE1, M0RKLever and MRKLever round on assignment.
    /// </summary>
    public class SteelLeverDTO
    {
        private double capacity;
        private double varE1;
        private double m0RKLever;
        private double mRKLever;

        public double Elastic { get; set; }
        public double Restraint { get; set; }
        public double ArmLength { get; set; }
        public double PhiSteel { get; set; }
        /// <summary>
        /// Stored without rounding, unlike Demand in the other shear result classes.
        /// </summary>
        public double Demand { get; set; }
        public double Capacity
        {
            get { return capacity; }
            set
            {
                if (value != capacity)
                {
                    // Two decimals for unit 2 and a whole number otherwise, as in
                    // SteelDTO.Capacity.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        capacity = Math.Round(value, 2);
                    }
                    else
                    {
                        capacity = Math.Round(value, 0);
                    }
                }
            }
        }
        public double DCR { get; set; }
        public double SpallingFactor { get; set; }
        public double M0RKS { get; set; }
        public double MRKS { get; set; }
        public double VRKS { get; set; }
        public bool IsReported { get; set; }
        public double AlphaM { get; set; }
        public double VarA3 { get; set; }
        public double VarE1
        {
            get { return varE1; }
            set
            {
                if (value != varE1)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        // Both branches keep three decimals, so 0.12345 is stored as 0.123.
                        varE1 = Math.Round(value, 3);
                    }
                    else
                    {
                        varE1 = Math.Round(value, 3);
                    }
                }
            }
        }
        public double LengthA { get; set; }
        public double NEDLever { get; set; }
        public double NRDLever { get; set; }
        public double M0RKLever
        {
            get { return m0RKLever; }
            set
            {
                if (value != m0RKLever)
                {
                    // Both branches keep two decimals. MRKLever below uses the same rule.
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        m0RKLever = Math.Round(value, 2);
                    }
                    else
                    {
                        m0RKLever = Math.Round(value, 2);
                    }
                }
            }
        }
        public double MRKLever
        {
            get { return mRKLever; }
            set
            {
                if (value != mRKLever)
                {
                    if (Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        mRKLever = Math.Round(value, 2);
                    }
                    else
                    {
                        mRKLever = Math.Round(value, 2);
                    }
                }
            }
        }

        public double VRKLever { get; set; }
        public double GammaLever { get; set; }
        public double GammaLeverInv { get; set; }
        public double FutaV { get; set; }
    }
}
