/*
 * Holds one record of anchor design values as a flat set of public properties, and builds such a
 * record from a BusinessLogic.BusinessObjects.CBP.AnchorForce by converting it to JSON and back.
 * The type does no calculation itself: other code writes and reads every value, and nothing here
 * derives one property from another. Apart from two initializers, each property starts at its
 * type's default: 0, false or null. Eight edge and distance properties turn an infinite value into
 * 0 in their setters. Because Json.NET fills objects through these setters, the guard applies both
 * to direct assignment and to values that arrive through the conversion.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// A plain mutable container with a default constructor and public get/set on every property.
    /// The explicit operator at the bottom depends on this, because Json.NET creates the instance
    /// and then assigns each matched property through its setter.
    /// </summary>
    public class AnchorForceData
    {
        /// <summary>
        /// Loading_Pn, Mxx and Myy begin the block of load inputs. Like every non-nullable double
        /// here they read 0 until assigned, so a consumer cannot tell an unset value from a real
        /// zero.
        /// </summary>
        public double Loading_Pn { get; set; }

        public double Mxx { get; set; }

        public double Myy { get; set; }

        public double Econc { get; set; }

        public double Youngs { get; set; }

        /// <summary>
        /// Stored as a double, not an integer. A fractional count is kept as given, and a JSON
        /// integer such as 4 from the source arrives as 4.0.
        /// </summary>
        public double NumberOfAnchors { get; set; }

        public double B_Area { get; set; }

        public double Concrete_Stress { get; set; }

        /// <summary>
        /// This flag is separate storage from IsStandoffPermitted further down. Nothing in this
        /// type keeps the two consistent.
        /// </summary>
        public bool IsStandOff { get; set; }

        public double Xbar { get; set; }

        public double Ybar { get; set; }

        /// <summary>
        /// MxxInitial and MyyInitial are independent of Mxx and Myy. Overwriting the working
        /// moments leaves these values untouched, and the reverse also holds.
        /// </summary>
        public double MxxInitial { get; set; }

        public double MyyInitial { get; set; }

        public double Theta { get; set; }

        public double Ix { get; set; }

        public double Iy { get; set; }

        public double Y_Max { get; set; }

        /// <summary>
        /// F_inc1, F_inc2, T_Max, T_Min, EPS, Tolerance and Result_Found are stored side by side,
        /// but no rule links them. Nothing here checks that T_Min is at most T_Max or that
        /// Tolerance is positive, so any such ordering must be kept by the code that fills them.
        /// </summary>
        public double F_inc1 { get; set; }

        public double F_inc2 { get; set; }

        public double T_Max { get; set; }

        public double T_Min { get; set; }

        public double EPS { get; set; }

        public double Tolerance { get; set; }

        public bool Result_Found { get; set; }

        /// <summary>
        /// A distinct property from T_Min. Json.NET matches whole names, so a source member named
        /// T_Min fills only T_Min and never this one.
        /// </summary>
        public double T_Minimum { get; set; }

        public double Y_Length { get; set; }

        public double Theta_x { get; set; }

        public double I_Sum_X { get; set; }

        public double Theta_Y { get; set; }

        public double I_Sum_Y { get; set; }

        /// <summary>
        /// Delta_Stress_X and Delta_Stress_Y are stored values only. They are not recomputed when
        /// Concrete_Stress or the moment properties change.
        /// </summary>
        public double Delta_Stress_X { get; set; }
        public double Delta_Stress_Y { get; set; }

        public double I_Sum { get; set; }

        public double Anc_Plus { get; set; }

        public double Anc_Minus { get; set; }

        public double S_diff1 { get; set; }

        public double S_diff2 { get; set; }

        public double S_Min { get; set; }

        public double B_Length { get; set; }

        public double Length { get; set; }

        public double B_Strength { get; set; }

        public double Ase_N { get; set; }

        public double AnchorArea { get; set; }

        /// <summary>
        /// Backing field for B_Cxp. Only the setter below writes it, so it can never hold an
        /// infinity.
        /// </summary>
        private double b_Cxp;
        /// <summary>
        /// The setter maps both positive and negative infinity to 0, so assigning
        /// double.PositiveInfinity reads back as 0. NaN is not infinite and is stored unchanged,
        /// and every finite value, negatives included, passes through. A reader therefore cannot
        /// tell an infinite distance from a zero one.
        /// </summary>
        public double B_Cxp { get { return b_Cxp; } set { b_Cxp = double.IsInfinity(value) ? 0 : value; } }

        /// <summary>
        /// Same infinity-to-0 guard as B_Cxp, applied to its own backing field.
        /// </summary>
        private double b_Cxm;
        public double B_Cxm { get { return b_Cxm; } set { b_Cxm = double.IsInfinity(value) ? 0 : value; } }

        /// <summary>
        /// Same guard again. Assigning double.NegativeInfinity to B_Cyp stores 0.
        /// </summary>
        private double b_Cyp;
        public double B_Cyp { get { return b_Cyp; } set { b_Cyp = double.IsInfinity(value) ? 0 : value; } }

        /// <summary>
        /// B_Cym completes the four B_C properties that share the guard. Each keeps its own field,
        /// so clearing one leaves the others as they were.
        /// </summary>
        private double b_Cym;
        public double B_Cym { get { return b_Cym; } set { b_Cym = double.IsInfinity(value) ? 0 : value; } }

        /// <summary>
        /// The four Con_Edge properties use the same infinity-to-0 rule. Together with the four B_C
        /// properties, these eight are the only ones in the type with any setter logic. Every other
        /// property stores exactly what it is given.
        /// </summary>
        private double con_Edge_XM;
        public double Con_Edge_XM { get { return con_Edge_XM; } set { con_Edge_XM = double.IsInfinity(value) ? 0 : value; } }

        private double con_Edge_XP;
        public double Con_Edge_XP { get { return con_Edge_XP; } set { con_Edge_XP = double.IsInfinity(value) ? 0 : value; } }

        private double con_Edge_YM;
        public double Con_Edge_YM { get { return con_Edge_YM; } set { con_Edge_YM = double.IsInfinity(value) ? 0 : value; } }

        private double con_Edge_YP;
        public double Con_Edge_YP { get { return con_Edge_YP; } set { con_Edge_YP = double.IsInfinity(value) ? 0 : value; } }

        /// <summary>
        /// A_Caone and A_Catwo are plain doubles without the infinity guard. An infinite value
        /// assigned to them is kept as is.
        /// </summary>
        public double A_Caone { get; set; }

        public double A_Catwo { get; set; }

        public double I_Abrg { get; set; }

        public double PHI_N_Blowout { get; set; }

        public double PHI_N_Seismic { get; set; }

        /// <summary>
        /// Nullable, unlike the doubles around it, so null can mean "no value" separately from 0. A
        /// JSON null from the source leaves it null.
        /// </summary>
        public double? A_Smin { get; set; }

        /// <summary>
        /// Also nullable. A_Cmin_Active and A_Cmin_Disp further down are non-nullable doubles, so
        /// they read 0 rather than null when unset.
        /// </summary>
        public double? A_Cmin { get; set; }

        public double L_Max_N { get; set; }

        public double Phi_Nsa_A { get; set; }

        public double A_Heff { get; set; }

        public double Camin { get; set; }

        public bool R_Supplemental { get; set; }

        public double N_uag { get; set; }

        /// <summary>
        /// The DCR_ properties throughout the type are stored results, not computed ones. Changing
        /// N_Capacity_Breakout or N_Demand_Breakout leaves DCR_N_Breakout stale until other code
        /// rewrites it.
        /// </summary>
        public double DCR_N_Breakout { get; set; }


        public double Breakout_N { get; set; }

        public double Anco { get; set; }

        public double Anc { get; set; }

        public double Nb { get; set; }

        public double Kc { get; set; }

        public double Lambda { get; set; }
        /// <summary>
        /// Lambda_A sits beside Lambda as independent storage. The Pryout_Lambda and
        /// Pryout_Lambda_A pair further down is separate from both.
        /// </summary>
        public double Lambda_A { get; set; }
        public double Psi_EC_N { get; set; }
        public double Psi_ED_N { get; set; }
        public double Psi_C_N { get; set; }
        public double Psi_CP_N { get; set; }
        public double PHI_N_Breakout { get; set; }

        public double Phi_Seismic { get; set; }

        /// <summary>
        /// The capacity and demand pairs that follow, for breakout, pullout, steel and pryout, are
        /// each kept separately. No setter updates the matching ratio.
        /// </summary>
        public double N_Capacity_Breakout { get; set; }

        public double Pullout_N { get; set; }

        public double Pullout_N_Adj2 { get; set; }

        public double PSI_CP { get; set; }

        public double PHI_N_Pullout { get; set; }

        public double DCR_N_Pullout { get; set; }

        public double Demand_Steel_N { get; set; }


        public double Demand_Steel_V { get; set; }

        public double V_uag { get; set; }

        public double Final_AseV { get; set; }

        public double Final_FyaV { get; set; }

        public double Final_FutaV { get; set; }

        public bool Final_Ductility { get; set; }

        public double Final_Vsa { get; set; }

        /// <summary>
        /// PHI_Grout and the other PHI_ factors are plain doubles with no range check. A value
        /// outside 0 to 1 is stored unchanged.
        /// </summary>
        public double PHI_Grout { get; set; }

        public double Final_PHI_Steel { get; set; }

        public double V_Capacity_Steel { get; set; }

        public double V_Demand_Steel { get; set; }

        public double DCR_V_Steel { get; set; }

        public double StandoffDistance { get; set; }

        public double BasePlateThickness { get; set; }

        /// <summary>
        /// One of the few int properties. Whole numbers from the source map onto it directly.
        /// </summary>
        public int DegofRestraint { get; set; }

        public double W_Elastic { get; set; }

        public double Length_Arm { get; set; }

        public double M_0RKS { get; set; }

        public double M_RKS { get; set; }

        public double V_RKS { get; set; }

        /// <summary>
        /// PHI_V_Steel_Lever and DCR_V_Steel_Lever are stored apart from PHI_V_Steel_A and
        /// PHI_V_Steel_I. The type does not choose between these variants.
        /// </summary>
        public double PHI_V_Steel_Lever { get; set; }
        public double DCR_V_Steel_Lever { get; set; }

        public double V_Demand_Lever { get; set; }

        public double Tension_Breakout { get; set; }

        public double Tension_Bond { get; set; }

        public double K_CP { get; set; }

        public double V_cpg { get; set; }

        public double PHI_V_Pryout { get; set; }

        public double V_Capacity_Pryout { get; set; }

        public double V_Demand_Pryout { get; set; }

        public double DCR_V_Pryout { get; set; }

        public double DCR_N_Blowout { get; set; }

        public double DCR_N_Bond { get; set; }

        public double DCR_N_Max { get; set; }

        public double DCR_V_Max { get; set; }

        public double EQ_Interaction_Exp { get; set; }

        public double DCR_Interaction { get; set; }

        /// <summary>
        /// Nullable like A_Smin and A_Cmin, so "not provided" stays distinguishable from a zero
        /// value. Final_Nsa below is a plain double and reads 0 when unset.
        /// </summary>
        public double? A_Nsa { get; set; }

        public double Final_Nsa { get; set; }

        public double PHI_V_Steel_A { get; set; }

        public double I_Nsa { get; set; }

        public double PHI_V_Steel_I { get; set; }

        public double Phi_Nsa_I { get; set; }

        public double N_Capacity_Steel { get; set; }

        public double N_Demand_Steel { get; set; }

        public double DCR_Tension_Steel { get; set; }

        public double N_Demand_Breakout { get; set; }

        public double A_Heff_P { get; set; }

        public double N_Capacity_Pullout { get; set; }

        public double N_Demand_Pullout { get; set; }

        public double BaseMaterialThickness { get; set; }

        public double BP_Centroid_X { get; set; }

        public double BP_Centroid_Y { get; set; }

        public double V_Capacity_Lever { get; set; }

        /// <summary>
        /// The string properties have no initializer, so they are null, not empty, until assigned
        /// or filled from a source member of the same name.
        /// </summary>
        public string Critical_Edge_Name { get; set; }

        public string Critical_Case { get; set; }

        public string ShortTerm { get; set; }

        public string LongTerm { get; set; }

        /// <summary>
        /// Tau_Uncr differs from Tau_UCR further down only in letter case. Json.NET tries an exact
        /// name match before a case-insensitive one, so each source member of those exact spellings
        /// lands in its own property.
        /// </summary>
        public double Tau_Uncr { get; set; }

        public double C_Na { get; set; }

        public double Tau_Final { get; set; }

        public double L_Sustained { get; set; }

        public double Nag { get; set; }

        public double Anao { get; set; }

        public double Ana { get; set; }

        public double Nba { get; set; }

        public double PSI_EC_NA { get; set; }

        public double PSI_ED_NA { get; set; }

        public double PSI_CP_NA { get; set; }

        public double PSI_G_NA { get; set; }

        public double PHI_Bond { get; set; }

        public double Tension_Capacity { get; set; }

        public double Tension_Demand { get; set; }

        public double Tension_Demand_Sustained { get; set; }

        public double Tension_Capacity_Sustained { get; set; }

        public double DCR_N_Bond_Sustained { get; set; }

        public double L_ReversalX { get; set; }

        public double L_ReversalY { get; set; }

        /// <summary>
        /// The _Report variants of L_ReversalX and L_ReversalY are separate storage. A report can
        /// therefore show values that differ from the working ones, and nothing here copies between
        /// them.
        /// </summary>
        public double L_ReversalX_Report { get; set; }

        public double L_ReversalY_Report { get; set; }

        public double Tau_Cr { get; set; }

        public double Nominal_Steel_N { get; set; }

        public double PHI_Steel_N { get; set; }

        public double Capacity_Steel_N { get; set; }

        public double Nominal_Steel_V { get; set; }

        public double PHI_Steel_V { get; set; }

        public double Capacity_Steel_V { get; set; }

        public double DCR_Shear_Steel { get; set; }

        public double Tau_Limit { get; set; }

        public double Basic_Pullout { get; set; }

        public double Nominal_Pullout { get; set; }

        public double Demand_Pullout { get; set; }

        public double Capacity_Pullout { get; set; }

        public double Samin { get; set; }

        public bool IsCloslySpaced { get; set; }

        public double F_AseN { get; set; }

        public double F_FyaN { get; set; }

        public double F_FutaN { get; set; }

        public double F_AseV { get; set; }

        public double F_FyaV { get; set; }

        public double F_FutaV { get; set; }

        public double Demand_Lever { get; set; }

        public double Capacity_Lever { get; set; }

        /// <summary>
        /// Typed as object, so the JSON conversion cannot restore the source's original type.
        /// Json.NET fills an object-typed property with what it builds for untyped JSON: a JObject
        /// for a nested object, a JArray for an array, and a primitive for a scalar. For example, a
        /// source integer 3 arrives as a boxed Int64.
        /// </summary>
        public object BP_Restraint { get; set; }

        /// <summary>
        /// IsTorquedAnchor and the other bool flags default to false. A source member set to false
        /// and a missing source member give the same result.
        /// </summary>
        public bool IsTorquedAnchor { get; set; }

        public double Cac { get; set; }

        public double NExp { get; set; }

        public double Spalling_Factor { get; set; }

        public double E_Length { get; set; }

        /// <summary>
        /// SelectedHnom and its ForReport variants, along with SelectedAhefforReport, are
        /// independent. Setting one does not update the others.
        /// </summary>
        public double SelectedHnom { get; set; }
        public double SelectedHnomforReport { get; set; }
        public double SelectedAhefforReport { get; set; }
        public double BasePlateWidth { get; set; }

        public double BasePlateLength { get; set; }

        public double Breakout_NP { get; set; }

        public double NagP { get; set; }

        public bool A_GROUPING { get; set; }

        public double A_Np { get; set; }

        /// <summary>
        /// The initializer sets false, which is already the default for bool. Any value carried by
        /// the source JSON overwrites it.
        /// </summary>
        public bool InfinityCheckforReport { get; set; } = false;

        public double Nsa_Mod { get; set; }

        public double DCR_N_Steel_Mod { get; set; }

        public double DCR_N_Max_Concrete { get; set; }

        public bool IsActiveAnchor { get; set; }

        public double CoverBase { get; set; }

        public double CoverEdge { get; set; }

        public double BearingArea { get; set; }

        public double Final_Nominal_Capacity { get; set; }

        public double Final_Demand { get; set; }

        public double Final_Capacity { get; set; }

        public string Edge_Name { get; set; }

        public double Final_DCR_N_Blowout { get; set; }

        public double AnchorEccentricityX { get; set; }

        public double AnchorEccentricityY { get; set; }

        public bool CaTwofromBlowoutCheckforReport { get; set; }

        public bool IsSideFaceBlowoutCalculated { get; set; }

        public bool IsSideFaceBlowoutEquation { get; set; }

        /// <summary>
        /// An int whose meaning this type does not interpret. The class itself never converts
        /// units.
        /// </summary>
        public int CurrentDesignUnit { get; set; }

        public double A_Diameter { get; set; }

        public double A_Smin_Active { get; set; }

        public double A_Cmin_Active { get; set; }

        public double A_Cmin_Disp { get; set; }

        public double A_Smin_Disp { get; set; }

        public double DistanceC { get; set; }

        /// <summary>
        /// CanContinueCalculations, DesignInvalid and IsDesignValid are three independent booleans.
        /// Nothing keeps DesignInvalid the opposite of IsDesignValid, so both can be true or both
        /// false at once.
        /// </summary>
        public bool CanContinueCalculations { get; set; }

        public bool DesignInvalid { get; set; }

        public int A_Test_Strength { get; set; }

        public double A_Hmin { get; set; }

        public double HefMin { get; set; }

        public double HefMax { get; set; }

        public bool IsDesignValid { get; set; }

        public bool IsShorttermLoading { get; set; }

        public bool IsAnchorTension { get; set; }

        public bool IsAnchorShear { get; set; }

        public double CminF { get; set; }

        /// <summary>
        /// The four edge validity flags, together with IsAnchorSpacingValid, are stored separately
        /// from the guarded edge distances above. A distance reset to 0 by its setter does not
        /// change these flags.
        /// </summary>
        public bool IsEdgeCxMinusValid { get; set; }

        public bool IsEdgeCxPlusValid { get; set; }

        public bool IsEdgeCyMinusValid { get; set; }

        public bool IsEdgeCyPlusValid { get; set; }

        public bool IsAnchorSpacingValid { get; set; }

        public double AnchorLengthEffective { get; set; }

        /// <summary>
        /// An int counter that is only stored. Nothing in this type increments it or resets it.
        /// </summary>
        public int Looper_346LoopExitCounter { get; set; }

        public bool IsStandoffPermitted { get; set; }

        public bool IsClampingRequired { get; set; }

        public bool IsAnchorCrackApproved { get; set; }

        /// <summary>
        /// The Pryout_ prefixed properties mirror names used earlier, such as Pryout_Anco beside
        /// Anco and Pryout_Kc beside Kc. They are separate storage, so values on one side never
        /// flow to the other here.
        /// </summary>
        public double Pryout_Anco { get; set; }

        public double Pryout_Nb { get; set; }

        public double Pryout_Kc { get; set; }

        public double Pryout_Lambda { get; set; }

        public double Pryout_Lambda_A { get; set; }

        public double Pryout_Psi_EC_N { get; set; }

        public double Pryout_Psi_ED_N { get; set; }

        public double Pryout_Psi_C_N { get; set; }

        public double Pryout_Psi_CP_N { get; set; }

        public double Pryout_A_Heff_P { get; set; }

        public double Pryout_NagP { get; set; }

        public double Pryout_C_Na { get; set; }

        public double Pryout_Anao { get; set; }

        public double Pryout_Nba { get; set; }

        public double Pryout_PSI_EC_NA { get; set; }

        public double Pryout_PSI_ED_NA { get; set; }

        public double Pryout_PSI_CP_NA { get; set; }

        public double Pryout_PSI_G_NA { get; set; }

        public double Pryout_Anc { get; set; }

        /// <summary>
        /// CGx, CGy and CGz are three independent doubles with no shared origin enforced by the
        /// type.
        /// </summary>
        public double CGx { get; set; }

        public double CGy { get; set; }

        public double CGz { get; set; }

        /// <summary>
        /// The seismic and wind inputs start here. Like everything else, they are plain values that
        /// the type only stores.
        /// </summary>
        public bool ActiveSeismic { get; set; }

        public double LSSpectralAcc { get; set; }

        public double LSResponse { get; set; }

        public double LSAmplification { get; set; }

        public double LSImportance { get; set; }

        public double EQElevation { get; set; }

        public double EQWeight { get; set; }

        public double EQHeight { get; set; }

        public double BuildingRoof { get; set; }

        public bool ActiveRooftop { get; set; }

        public double LSOmega { get; set; }

        public int WindExposure { get; set; }

        /// <summary>
        /// UserKd and KdWind are independent. Nothing here makes KdWind depend on the flag, so a
        /// caller must check UserKd itself before trusting KdWind. The same holds for UserKzt and
        /// Topo_Factor, and for User_Gust and Gust_Factor.
        /// </summary>
        public bool UserKd { get; set; }

        public double KdWind { get; set; }

        public bool ActiveTopo { get; set; }

        public bool UserKzt { get; set; }

        public double T_Distance { get; set; }

        public double T_Height { get; set; }

        public double T_Lh { get; set; }

        public double Wind_Velocity { get; set; }

        public double EQ_Length { get; set; }

        public double EQ_Width { get; set; }

        public double EQ_Diameter { get; set; }

        public double Building_Width { get; set; }

        public double Building_Length { get; set; }

        public double L_Gust { get; set; }

        public bool User_Gust { get; set; }

        public double Topo_Factor { get; set; }

        public double Wind_Directionality { get; set; }

        public double Gust_Factor { get; set; }

        public bool EQ_Wind_Loading { get; set; }

        public double Angle_Increment { get; set; }

        public double Seismic_Force_V { get; set; }

        public double Acceleration_V { get; set; }

        public double Seismic_Force_N { get; set; }

        public double Acceleration_N { get; set; }

        public double Wind_Pressure_V { get; set; }

        public double Wind_Pressure_N { get; set; }

        public double Wind_Force_V { get; set; }

        public double Wind_Force_N { get; set; }

        public double CriticalAngle { get; set; }

        public string CriticalLoading { get; set; }

        /// <summary>
        /// R_CSA and the R_CSA_ factors that follow read 0 by default. The exception is
        /// R_CSA_N_Bond at the end of the class, which is initialised to 1.
        /// </summary>
        public double R_CSA { get; set; }

        public double R_CSA_N_Steel { get; set; }

        public double R_CSA_N_Breakout { get; set; }

        public double R_CSA_N_Pullout { get; set; }

        public double R_CSA_N_Blowout { get; set; }

        public double R_CSA_V_Steel { get; set; }

        public double R_CSA_V_Lever { get; set; }

        public double R_CSA_V_Breakout { get; set; }

        public double R_CSA_V_Pryout { get; set; }

        public double Alpha_M { get; set; }

        public double Alpha_Gap_V_Steel { get; set; }

        public double Var_A3 { get; set; }

        public double Var_E1 { get; set; }

        public double Length_A { get; set; }

        public double Alpha_EQ_N_Steel { get; set; }

        public double Disp_Ratio_N_Steel { get; set; }

        public double Gamma_N_Steel { get; set; }

        public double N_RK_Steel { get; set; }

        public double N_RK_F_Steel { get; set; }

        public double N_ED_Steel { get; set; }

        public double N_RD_Steel { get; set; }

        public double Alpha_EQ_N_Pullout { get; set; }

        public double Disp_Ratio_Pullout { get; set; }

        public double N_RK_F_Pullout { get; set; }

        public double N_RK_Pullout { get; set; }

        public double Gamma_Pullout { get; set; }

        public double N_ED_Pullout { get; set; }

        public double N_RD_Pullout { get; set; }

        public double NExp_Pullout { get; set; }

        public double Alpha_EQ_V_Steel { get; set; }

        public double Disp_Ratio_V_Steel { get; set; }

        public double K7_V_Steel { get; set; }

        public double Gamma_V_Steel { get; set; }

        public double V_RK_F_Steel { get; set; }

        public double V_RK_Steel { get; set; }

        public double V0_RK_Steel { get; set; }

        public double V_ED_Steel { get; set; }

        public double V_RD_Steel { get; set; }

        public double N_ED_Lever { get; set; }

        public double N_RD_Lever { get; set; }

        public double M0_RK_Lever { get; set; }

        public double M_RK_Lever { get; set; }

        public double V_RK_Lever { get; set; }

        public double Gamma_Lever { get; set; }

        /// <summary>
        /// Gamma_Lever_Inv is not derived from Gamma_Lever. Setting Gamma_Lever to 1.5 leaves
        /// Gamma_Lever_Inv at 0, not 0.667, until something assigns it.
        /// </summary>
        public double Gamma_Lever_Inv { get; set; }

        public double V_RD_Lever { get; set; }

        public double V_ED_Lever { get; set; }

        public double Alpha_EQ_N_Breakout { get; set; }

        public double Area_ACT_Breakout { get; set; }

        public double Area_REF_Breakout { get; set; }

        public double PSI_N_S_Breakout { get; set; }

        public double PSI_N_RE_Breakout { get; set; }

        public double PSI_N_EC_Breakout { get; set; }

        public double PSI_N_ECx_Breakout { get; set; }

        public double PSI_N_ECy_Breakout { get; set; }

        public double PSI_N_M_Breakout { get; set; }

        public double N_RK_Breakout { get; set; }

        public double Disp_Ratio_Breakout { get; set; }

        public double N_RK_F_Breakout { get; set; }

        public double N_RK_0_Breakout { get; set; }

        public double N_ED_Breakout { get; set; }

        public double N_RD_Breakout { get; set; }

        public double Gamma_N_Breakout { get; set; }

        public double A_Heff_P_Breakout { get; set; }

        public double C_CR_N_Breakout { get; set; }

        public double S_CR_N_Breakout { get; set; }

        public double K1_Breakout { get; set; }

        /// <summary>
        /// Alpha_Sus and Alpha_Sus_Bond are distinct properties. The Pryout versions further down
        /// are distinct again.
        /// </summary>
        public double Alpha_Sus { get; set; }

        public double Alpha_Sus_Bond { get; set; }

        public double Alpha_EQ_N_Bond { get; set; }

        /// <summary>
        /// Differs from Tau_Uncr only in letter case. Because Json.NET prefers an exact match, a
        /// source member named Tau_UCR fills this property and not Tau_Uncr.
        /// </summary>
        public double Tau_UCR { get; set; }

        public double Tau_RK { get; set; }

        public double PSI_SUS_0_Bond { get; set; }

        public double PSI_SUS_Bond { get; set; }

        public double N_RK_0_Bond { get; set; }

        public double S_CR_NP_Bond { get; set; }

        public double C_CR_NP_Bond { get; set; }

        public double K3 { get; set; }

        public double Tau_RK_C { get; set; }

        public double PSI_G_0_Bond { get; set; }

        public double PSI_G_Bond { get; set; }

        public double PSI_S_Bond { get; set; }

        public double PSI_RE_Bond { get; set; }

        public double PSI_EC_Bond { get; set; }

        public double Gamma_N_Bond { get; set; }

        public double N_RK_F_Bond { get; set; }

        public double N_RK_Bond { get; set; }

        public double N_RD_Bond { get; set; }

        public double N_ED_Bond { get; set; }

        public double Area_ACT_Bond { get; set; }

        public double Area_REF_Bond { get; set; }

        public double Alpha_EQ_N_Split { get; set; }

        public double N_RK_0_Split { get; set; }

        public double Area_ACT_Split { get; set; }

        public double Area_REF_Split { get; set; }

        public double PSI_S_Split { get; set; }

        public double PSI_RE_Split { get; set; }

        public double PSI_H_Split { get; set; }

        public double Ecc_N_Split { get; set; }

        public double PSI_EC_Split { get; set; }

        public double Gamma_Split { get; set; }

        public double N_RK_Split { get; set; }

        public double N_RK_F_Split { get; set; }

        public double C_CR_SP_Split { get; set; }

        public double S_CR_SP_Split { get; set; }

        public double N_RD_Split { get; set; }

        public double N_ED_Split { get; set; }

        public double DCR_Split { get; set; }

        public double Disp_DLS_N { get; set; }

        public double Disp_DLS_N_Anchor { get; set; }

        public double Disp_DLS_V { get; set; }

        public double Disp_DLS_V_Anchor { get; set; }

        /// <summary>
        /// The _BR and _BO suffixed pryout groups, along with the unsuffixed pryout group after
        /// them, each hold a full set of independent values. Nothing here picks or combines them.
        /// </summary>
        public double H_Eff_Prime_Pryout_BR { get; set; }

        public double H_Eff_Prime_Pryout_BO { get; set; }

        public double K1_Pryout_BR { get; set; }

        public double Area_ACT_Pryout_BR { get; set; }

        public double Area_REF_Pryout_BR { get; set; }

        public double PSI_N_S_Pryout_BR { get; set; }

        public double PSI_N_RE_Pryout_BR { get; set; }

        public double PSI_N_ECx_Pryout_BR { get; set; }

        public double PSI_N_ECy_Pryout_BR { get; set; }

        public double PSI_N_EC_Pryout_BR { get; set; }

        public double PSI_N_M_Pryout_BR { get; set; }

        public double N_RK_0_Pryout_BR { get; set; }

        public double N_RK_Pryout_BR { get; set; }

        public double Tau_RK_Pryout_BO { get; set; }

        public double Alpha_Sus_Pryout_BO { get; set; }

        public double PSI_SUS_0_pryout_BO { get; set; }

        public double PSI_SUS_Pryout_BO { get; set; }

        public double N_RK_0_Pryout_BO { get; set; }

        public double C_CR_NP_Pryout_BO { get; set; }

        public double S_CR_NP_Pryout_BO { get; set; }

        public double Area_ACT_Pryout_BO { get; set; }

        public double Area_REF_Pryout_BO { get; set; }

        public double K3_Pryout_BO { get; set; }

        public double Tau_RK_C_Pryout_BO { get; set; }

        public double PSI_G_0_Pryout_BO { get; set; }

        public double PSI_G_Pryout_BO { get; set; }

        public double PSI_S_Pryout_BO { get; set; }

        public double PSI_RE_Pryout_BO { get; set; }

        public double PSI_EC_Pryout_BO { get; set; }

        public double N_RK_Pryout_BO { get; set; }

        public double H_Eff_Prime_Pryout { get; set; }

        public double K1_Pryout { get; set; }

        public double Area_ACT_Pryout { get; set; }

        public double Area_REF_Pryout { get; set; }

        public double PSI_N_S_Pryout { get; set; }

        public double PSI_N_RE_Pryout { get; set; }

        public double PSI_N_ECx_Pryout { get; set; }

        public double PSI_N_ECy_Pryout { get; set; }

        public double PSI_N_EC_Pryout { get; set; }

        public double PSI_N_M_Pryout { get; set; }

        public double N_RK_0_Pryout { get; set; }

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

        public double N_RK_Pryout { get; set; }

        public double R_Factor_Pryout { get; set; }

        public double K8_Pryout { get; set; }

        public double V_RK_Pryout { get; set; }

        public double Alpha_EQ_Pryout { get; set; }

        public double Alpha_Gap_Pryout { get; set; }

        public double Disp_Ratio_Pryout { get; set; }

        public double V_RK_F_Pryout { get; set; }

        public double Gamma_Inst_Pryout { get; set; }

        public double Gamma_C_Pryout { get; set; }

        public double Gamma_Pryout { get; set; }

        public double V_RD_Pryout { get; set; }

        public double V_ED_Pryout { get; set; }

        public double DCR_Pryout { get; set; }

        public double C_CR_N_Pryout_BR { get; set; }

        public double S_CR_NP_Pryout_BR { get; set; }

        public double K9 { get; set; }

        public double Diameter_V_Breakout { get; set; }

        public bool IsFilledHoles { get; set; }

        /// <summary>
        /// DCR_V_S, DCR_N_S, DCR_I_S, DCR_N_C and DCR_V_C are stored results, independent of the
        /// longer-named DCR_ properties above.
        /// </summary>
        public double DCR_V_S { get; set; }

        public double DCR_N_S { get; set; }

        public double DCR_I_S { get; set; }

        public double DCR_N_C { get; set; }

        public double DCR_V_C { get; set; }

        public double DLSNT1 { get; set; }

        public double ULSNT1 { get; set; }

        public double DLSV { get; set; }

        public double ULSV { get; set; }

        public double Disp_Ratio_N { get; set; }

        public double Disp_Ratio_V { get; set; }

        public bool Seismic_Ductility { get; set; }

        public double N_RK_S { get; set; }

        public double N_RK_CA { get; set; }

        public double N_RK_C { get; set; }

        public double N_RK_CB { get; set; }

        /// <summary>
        /// None of the _Inv properties is kept as the reciprocal of its Gamma_ counterpart. For
        /// example, Gamma_N_Steel_Inv stays 0 when Gamma_N_Steel is 2, unless other code writes it.
        /// </summary>
        public double Gamma_N_Steel_Inv { get; set; }

        public double Gamma_N_Breakout_Inv { get; set; }

        public double Gamma_Inst_N_Breakout_Inv { get; set; }

        public double Gamma_C_N_Breakout_Inv { get; set; }

        public double Gamma_Pullout_Inv { get; set; }

        public double Gamma_Inst_Pullout_Inv { get; set; }

        public double Gamma_C_Pullout_Inv { get; set; }

        public double Gamma_N_Bond_Inv { get; set; }

        public double Gamma_Inst_N_Bond_Inv { get; set; }

        public double Gamma_C_N_Bond_Inv { get; set; }

        public double Gamma_Split_Inv { get; set; }

        public double Gamma_Inst_Split_Inv { get; set; }

        public double Gamma_C_Split_Inv { get; set; }

        public double Gamma_V_Steel_Inv { get; set; }

        public double Gamma_Inst_Pryout_Inv { get; set; }

        public double Gamma_C_Pryout_Inv { get; set; }

        public double Gamma_Pryout_Inv { get; set; }

        public double H_Eff_Prime_Bond { get; set; }

        public double DCR_N_Max_Interaction { get; set; }

        public double DCR_V_Max_Interaction { get; set; }

        /// <summary>
        /// The only property initialised to a non-default value. A new instance, or one
        /// deserialized from JSON that lacks this member, reads 1, while every other R_CSA_ factor
        /// reads 0. A source that carries the member overwrites the 1, even with 0.
        /// </summary>
        public double R_CSA_N_Bond { get; set; } = 1;

        /// <summary>
        /// Explicit, so callers must write the cast as (AnchorForceData)source. The result is built
        /// by name matching alone: source properties with no counterpart here are ignored, and
        /// properties here with no source counterpart keep their defaults, such as 0, null, or 1
        /// for R_CSA_N_Bond. Each cast serializes the whole source object.
        /// </summary>
        public static explicit operator AnchorForceData(BusinessLogic.BusinessObjects.CBP.AnchorForce v)
        {

            // Uses Json.NET default settings, so every public readable property of the source is
            // written. With those defaults, an infinite double is written as the string "Infinity"
            // and read back as an infinity. The eight guarded setters then store such a value as
            // 0.
            string json = JsonConvert.SerializeObject(v);
            AnchorForceData anchorForceData = new AnchorForceData();
            // Default deserialization matches names exactly first, then without regard to case,
            // and skips JSON members that have no matching property. A source value whose JSON
            // type cannot be converted to the target property's type makes the cast throw. A null
            // source serializes to "null", which comes back as a null result.
            anchorForceData = JsonConvert.DeserializeObject<AnchorForceData>(json);
            // The returned object is built entirely from the JSON text. It shares no mutable
            // references with the source, so later changes to either one do not affect the other.
            return anchorForceData;

        }
    }
}
