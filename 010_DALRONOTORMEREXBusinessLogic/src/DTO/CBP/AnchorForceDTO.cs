/*
 * Holds, in one mutable object with no methods, the loads, geometry, chosen options, intermediate
 * factors, pass/fail flags and final figures of a calculation, so that one instance can be filled
 * by calculating code and read back by report or display code. Most members are plain
 * auto-properties or public fields that keep whatever they are given. The rest pair a private
 * backing field with a setter that rounds the incoming value to a number of decimals chosen from
 * Globals.Default.CurrentDesignUnit at the moment of assignment. Because rounding happens only on
 * write, the global unit must be set before values are stored, and a later unit change leaves
 * stored values as they were. Two fields hold further instances of this same class, and two static
 * properties are shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Shared;

using BaseMaterialType = DALRONO.TORMEREX.BusinessLogic.Models.BaseMaterialType;
using EquipmentShape = DALRONO.TORMEREX.BusinessObject.EquipmentShape;


namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    /// <summary>
    ///  Defines the <see cref="AnchorForceDTO" />
    /// </summary>
    public class AnchorForceDTO
    {
        //fct_reinforce added in 2021 version
        public AnchorLocationDTO[] Arr_Ixy { get; set; }
        //fct_force Pu z
        public double Nuz { get; set; }
        //fct_force Pu x
        public double Nux { get; set; }
        //fct_force Pu y
        public double Nuy { get; set; }
        //fct_force Mu z
        public double Muz { get; set; }
        //fct_force Mu x
        public double Mux { get; set; }
        //fct_force Mu y
        public double Muy { get; set; }
        //fct_force Prof_e_X
        public double Prof_e_X { get; set; }
        //fct_force Prof_e_Y
        public double Prof_e_Y { get; set; }
        /// <summary>
        /// NumberOfAnchors and NumberOfBasePlatePoints are counts typed as double. Code that sizes
        /// arrays or indexes collections from them must convert them to int first. A fractional or
        /// negative value is stored as given, because nothing here checks it.
        /// </summary>
        public double NumberOfAnchors { get; set; }
        public double NumberOfBasePlatePoints { get; set; }
        public double Loading_Pn { get; set; }
        public double Mxx { get; set; }
        public double Myy { get; set; }

        public double Econc { get; set; }
        public double Youngs { get; set; }

        /// <summary>
        /// The class creates none of its collections. BasePlatePoints, AnchorLocations and every
        /// later ObservableCollection property start as null, so readers need a null check unless
        /// the setup path has already assigned them. The class raises no property-change events of
        /// its own, so replacing a whole collection is not announced to anyone. Only adding or
        /// removing items inside an ObservableCollection raises that collection's CollectionChanged
        /// event.
        /// </summary>
        public ObservableCollection<BasePlatePointDTO> BasePlatePoints { get; set; }
        public ObservableCollection<AnchorLocationDTO> AnchorLocations { get; set; }
        public double B_Area { get; set; }

        public double Concrete_Stress { get; set; }
        public bool IsStandOff { get; set; }
        public double Xbar { get; set; }
        public double Ybar { get; set; }
        public double MxxInitial { get; set; }
        public double MyyInitial { get; set; }
        public double Theta { get; set; }
        /// <summary>
        /// Y_Min and s_ci_check are public fields rather than properties. Both start at 0; the
        /// explicit initializer on Y_Min gives the same value the default would. As fields they can
        /// be passed by ref, and reflection or binding code that lists only properties will not see
        /// them.
        /// </summary>
        public double Y_Min = 0;
        public double s_ci_check;
        /// <summary>
        /// A_Coordinates_R holds the same item type as AnchorLocations, but the two are independent
        /// properties. Filling one does not fill the other, and nothing here keeps their counts or
        /// item order matched.
        /// </summary>
        public ObservableCollection<AnchorLocationDTO> A_Coordinates_R { get; set; }
        public double Ix { get; set; }
        public double Iy { get; set; }
        public double Y_Max { get; set; }
        /// <summary>
        /// Moments and Moments_R are typed as AnchorLocationDTO, so they carry exactly the members
        /// that type defines. Both are null until a caller assigns them, so reading through either
        /// one on a fresh instance throws NullReferenceException.
        /// </summary>
        public AnchorLocationDTO Moments { get; set; }
        public AnchorLocationDTO Moments_R { get; set; }
        public double F_inc1 { get; set; }
        public double F_inc2 { get; set; }
        /// <summary>
        /// T_Max, T_Min and the later T_Minimum are three independent doubles, all 0 by default.
        /// Nothing here keeps T_Min at or below T_Max, or keeps T_Min equal to T_Minimum, so each
        /// must be written by whichever code reads it.
        /// </summary>
        public double T_Max { get; set; }
        public double T_Min { get; set; }
        /// <summary>
        /// Tension_N starts as null, and its length is tied neither to NumberOfAnchors nor to any
        /// collection. Code that indexes it per item must size it itself, or an
        /// IndexOutOfRangeException follows.
        /// </summary>
        public double[] Tension_N { get; set; }
        public OutputDTO OUTPUT { get; set; }
        public Temporary Temporary { get; set; }
        public double EPS { get; set; }
        public double Tolerance { get; set; }
        /// <summary>
        /// Result_Found, like every bool here, starts as false. A fresh or reused instance
        /// therefore reports no result until some step sets it, and nothing clears it again between
        /// runs.
        /// </summary>
        public bool Result_Found { get; set; }
        public ObservableCollection<BasePlatePointDTO> B_Coordinates_R { get; set; }
        public double T_Minimum { get; set; }
        public double Y_Length { get; set; }
        public double Theta_x { get; set; }
        public ObservableCollection<BasePlatePointDTO> B_Coordinates_Rx { get; set; }
        public double I_Sum_X { get; set; }
        public double Theta_Y { get; set; }
        public ObservableCollection<BasePlatePointDTO> B_Coordinates_Ry { get; set; }
        public double I_Sum_Y { get; set; }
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
        /// <summary>
        /// Idx, Idy, Ip, V, Vx and Vy are six independent arrays, each null until assigned. Code
        /// that walks them in step depends on the caller having given them equal lengths, because
        /// no check here enforces it.
        /// </summary>
        public double[] Idx { get; set; }
        public double[] Idy { get; set; }
        public double[] Ip { get; set; }
        public double[] V { get; set; }
        public double[] Vx { get; set; }
        public double[] Vy { get; set; }
        public double AnchorArea { get; set; }

        public double B_Cxp { get; set; }
        public double B_Cxm { get; set; }
        public double B_Cyp { get; set; }
        public double B_Cym { get; set; }
        public double Con_Edge_XM { get; set; }
        public double Con_Edge_XP { get; set; }
        public double Con_Edge_YM { get; set; }
        public double Con_Edge_YP { get; set; }
        public double A_Caone { get; set; }
        public double A_Catwo { get; set; }
        public double I_Abrg { get; set; }
        public double PHI_N_Blowout { get; set; }
        public double PHI_N_Seismic { get; set; }
        public ObservableCollection<AnchorSpacingDTO> AnchorSpacings { get; set; }
        /// <summary>
        /// A_Smin and A_Cmin are nullable, so "not set" (null) is distinct from a stored 0. Reading
        /// .Value while null throws InvalidOperationException. Arithmetic with a null operand
        /// yields null rather than 0, and any comparison against null is false.
        /// </summary>
        public double? A_Smin { get; set; }
        public double? A_Cmin { get; set; }
        public ObservableCollection<EdgeSpacingDTO> EdgeSpacings { get; set; }
        public AnchorFamilyDTO SelectedAnchor { get; set; }
        public DesignMethodDTO SelectedDesignMethod { get; set; }
        public InsertFamilyTypeDTO SelectedInsertFamilyType { get; set; }
        public AnchorSizeDTO SelectedAnchorSize { get; set; }
        public double Phi_Nsa_A { get; set; }
        public double A_Heff { get; set; }
        /// <summary>
        /// The using alias at the top resolves this type to BusinessLogic.Models.BaseMaterialType,
        /// whichever other namespaces are imported. Removing the alias could leave the name
        /// ambiguous or point it at a different type.
        /// </summary>
        public BaseMaterialType SelectedBaseMaterialType { get; set; }
        public StateDTO SelectedState { get; set; }
        public double Camin { get; set; }
        public bool R_Supplemental { get; set; }
        public LoadStateDTO L_State { get; set; }
        public SeismicConditionNDTO L_SeismicN { get; set; }
        public SeismicConditionVDTO L_SeismicV { get; set; }
        public LoadCombinationDTO L_Combination { get; set; }
        public SpacingTensionDTO R_SpacingN { get; set; }
        public double N_uag { get; set; }
        public double DCR_N_Breakout { get; set; }
        public double Breakout_N { get; set; }
        public double Anco { get; set; }
        public double Anc { get; set; }
        public double Nb { get; set; }
        public double Kc { get; set; }
        public double Lambda { get; set; }
        public double Lambda_A { get; set; }
        public double Psi_EC_N { get; set; }
        public double Psi_ED_N { get; set; }
        public double Psi_C_N { get; set; }
        public double Psi_CP_N { get; set; }

        public double PHI_N_Breakout { get; set; }
        public double Phi_Seismic { get; set; }
        /// <summary>
        /// Backing store for N_Capacity_Breakout. It starts at 0 and, after that, only receives
        /// values that have passed through the rounding setter below.
        /// </summary>
        private double n_Capacity_Breakout;//'1127
        /// <summary>
        /// N_Capacity_Breakout is the first of many properties that round on assignment: 2 decimals
        /// under US units and whole numbers otherwise. For example, 1234.5678 is stored as 1234.57
        /// in US units and as 1235 otherwise. Reading returns the stored rounded value, never the
        /// raw input, so any later arithmetic sees the reduced precision.
        /// </summary>
        public double N_Capacity_Breakout//'1127
        {
            get { return n_Capacity_Breakout; }
            set
            {
                // The write is skipped when the incoming value equals the stored one. The check
                // compares the raw input with the already rounded value. Assigning 1234.57 after
                // it was stored does nothing, while assigning 1234.5678 again goes through, is
                // rounded, and stores the same result.
                if (value != n_Capacity_Breakout )
                {
                    // The unit is read from the shared Globals.Default.CurrentDesignUnit at the
                    // moment of assignment, not from this instance's own CurrentDesignUnit
                    // property. One instance can therefore hold values rounded under different
                    // units if the global changes between writes.
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        // Math.Round with a digit count uses the default midpoint rule, which
                        // rounds to even. A value exactly halfway between two results goes toward
                        // the even final digit rather than always up.
                        n_Capacity_Breakout = Math.Round(value, 2);
                    }
                    else
                    {
                        // With zero digits, midpoints go to the nearest even whole number: 2.5
                        // becomes 2, 3.5 becomes 4 and 1234.5 becomes 1234. Negative values follow
                        // the same rule, so -2.5 becomes -2.
                        n_Capacity_Breakout = Math.Round(value, 0);
                    }
                }
            }
        }
        /// <summary>
        /// Pullout_N, Pullout_N_Adj2 and the other plain properties down to R_CSA_V_Pryout keep
        /// full double precision. Only the properties backed by a private field round their input.
        /// </summary>
        public double Pullout_N { get; set; }
        public double Pullout_N_Adj2 { get; set; }
        public double PSI_CP { get; set; }
        public double PHI_N_Pullout { get; set; }
        public double DCR_N_Pullout { get; set; }
        public StandoffTypeDTO SelectedStandoffType { get; set; }
        public InsertSizeDTO SelectedInsertSize { get; set; }
        public double R_CSA { get; set; }
        public double R_CSA_N_Steel { get; set; }
        public double R_CSA_N_Breakout { get; set; }
        public double R_CSA_N_Pullout { get; set; }
        public double R_CSA_N_Blowout { get; set; }
        public double R_CSA_V_Steel { get; set; }
        public double R_CSA_V_Lever { get; set; }
        public double R_CSA_V_Breakout { get; set; }
        public double R_CSA_V_Pryout { get; set; }
        /// <summary>
        /// R_CSA_N_Bond starts at 1, while its R_CSA_* siblings start at the default 0. A product
        /// that reads these factors before they are assigned is unchanged by this one but becomes 0
        /// with any of the others.
        /// </summary>
        public double R_CSA_N_Bond { get; set; } = 1;
        private double demand_Steel_N;
        /// <summary>
        /// Rounds like N_Capacity_Breakout: 2 decimals in US units, whole numbers otherwise. A NaN
        /// input is always written, because NaN never compares equal to anything, not even a stored
        /// NaN, and Math.Round passes NaN through unchanged.
        /// </summary>
        public double Demand_Steel_N
        {
            get
            { return demand_Steel_N; }
            set
            {
                if (value != demand_Steel_N)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        demand_Steel_N = Math.Round(value, 2);
                    }
                    else
                    {
                        demand_Steel_N = Math.Round(value, 0);
                    }
                }
            }
        }
        // Shear
        private double demand_Steel_V;
        /// <summary>
        /// Same rounding as Demand_Steel_N. Stored values are not re-rounded when the global unit
        /// changes. For example, 3.456 stored as 3.46 under US units stays 3.46 after a switch,
        /// until a different value is assigned.
        /// </summary>
        public double Demand_Steel_V
        {
            get
            { return demand_Steel_V; }
            set
            {
                if (value != demand_Steel_V)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        demand_Steel_V = Math.Round(value, 2);
                    }
                    else
                    {
                        demand_Steel_V = Math.Round(value, 0);
                    }
                }
            }

        }
        /// <summary>
        /// V_uag and the plain values that follow keep whatever precision they are given. Any
        /// rounding for display must happen in the reader, unlike for the backed capacity and
        /// demand properties nearby.
        /// </summary>
        public double V_uag { get; set; }
        public double Final_AseV { get; set; }
        public double Final_FyaV { get; set; }
        public double Final_FutaV { get; set; }
        public bool Final_Ductility { get; set; }
        public double Final_Vsa { get; set; }
        public double PHI_Grout { get; set; }
        public double Final_PHI_Steel { get; set; }
        public double V_Capacity_Steel { get; set; }
        public double V_Demand_Steel { get; set; }
        public double DCR_V_Steel { get; set; }
        public double StandoffDistance { get; set; }
        public double BasePlateThickness { get; set; }
        public int DegofRestraint { get; set; }
        public double W_Elastic { get; set; }
        //Length Of beam where Moment is Max - l
        public double Length_Arm { get; set; }
        //M0?K,S(Initial Bending Moment)
        public double M_0RKS { get; set; }
        //M0RK,S(Initial Bending Moment)
        public double M_RKS { get; set; }
        public double V_RKS { get; set; }
        public double PHI_V_Steel_Lever { get; set; }
        public double DCR_V_Steel_Lever { get; set; }
        public double V_Demand_Lever { get; set; }
        public double Tension_Breakout { get; set; }
        public double Tension_Bond { get; set; }
        // 'Pryout
        public double K_CP { get; set; }
        public double V_cpg { get; set; }
        public double PHI_V_Pryout { get; set; }
        private double v_Capacity_Pryout;
        /// <summary>
        /// V_Capacity_Pryout keeps 2 decimals under US units and whole numbers otherwise. An
        /// infinite input comes back infinite, since Math.Round leaves infinities unchanged, and
        /// the inequality check lets it through the first time it is assigned.
        /// </summary>
        public double V_Capacity_Pryout
        {
            get { return v_Capacity_Pryout; }
            set
            {
                if (value != v_Capacity_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_Capacity_Pryout = Math.Round(value, 2);
                    }
                    else
                    {
                        v_Capacity_Pryout = Math.Round(value, 0);
                    }
                }
            }
        }
        private double v_Demand_Pryout;
        /// <summary>
        /// The backing value starts at 0, so assigning 0, or -0.0 (which compares equal to 0), to a
        /// fresh instance is skipped by the inequality check. The property reads 0 either way.
        /// </summary>
        public double V_Demand_Pryout
        {
            get { return v_Demand_Pryout; }
            set
            {
                if (value != v_Demand_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_Demand_Pryout = Math.Round(value, 2);
                    }
                    else
                    {
                        v_Demand_Pryout = Math.Round(value, 0);
                    }
                }
            }
        }
        public double DCR_V_Pryout { get; set; }
        public double DCR_N_Blowout { get; set; }
        public double DCR_N_Bond { get; set; }
        public double DCR_N_Max { get; set; }
        public double DCR_V_Max { get; set; }
        public double DCR_Interaction { get; set; }
        /// <summary>
        /// A_Nsa is nullable, unlike Final_Nsa and I_Nsa. Code that combines them must decide how
        /// to treat null, because lifted arithmetic turns any sum or product containing a null
        /// A_Nsa into null.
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
        private double n_Demand_Breakout;
        public double N_Demand_Breakout
        {
            get
            {
                return n_Demand_Breakout;
            }
            set
            {
                if (value != n_Demand_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_Demand_Breakout = Math.Round(value, 2);
                    }
                    else
                    {
                        n_Demand_Breakout = Math.Round(value, 0);
                    }
                }
            }
        }
        private double a_Heff_P;
        /// <summary>
        /// The precision here is reversed compared with the capacity and demand properties: whole
        /// numbers under US units and 2 decimals otherwise. For example, 5.678 is stored as 6 in US
        /// units and as 5.68 otherwise. A_Heff_P is also separate from the plain A_Heff,
        /// A_Heff_P_Breakout and Pryout_A_Heff_P, which all keep their input unrounded.
        /// </summary>
        public double A_Heff_P
        {
            get
            {
                return a_Heff_P;
            }
            set
            {
                if (value != a_Heff_P)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        a_Heff_P = Math.Round(value, 0);
                    }
                    else
                    {
                        a_Heff_P = Math.Round(value, 2);
                    }
                }
            }
        }
        public double N_Capacity_Pullout { get; set; }
        public double N_Demand_Pullout { get; set; }

        /// <summary>
        /// Con_Edge_Array is independent of the four Con_Edge_XM, XP, YM and YP properties. Writing
        /// one does not update the others, so callers that use both forms must keep them matched
        /// themselves.
        /// </summary>
        public double[] Con_Edge_Array { get; set; }
        public string Edge_Name { get; set; }
        public double BaseMaterialThickness { get; set; }
        public EdgeDTO SelectedEdge { get; set; }
        public EdgeDTO R_Edge { get; set; }

        public double[] BP_Centroids { get; set; }
        public double BP_Centroid_X { get; set; }
        public double BP_Centroid_Y { get; set; }
        //'vfix
        public double V_Capacity_Lever { get; set; }
        //'1137
        public double Final_DCR_N_Blowout { get; set; }
        public double AnchorEccentricityX { get; set; }
        public double AnchorEccentricityY { get; set; }
        /// <summary>
        /// The three BreakoutDTO references start as null and are filled independently. A reader
        /// that picks among DCR_V_Breakout_1, _2 and _F must check each one before reading its
        /// members.
        /// </summary>
        public BreakoutDTO DCR_V_Breakout_1 { get; set; }
        public BreakoutDTO DCR_V_Breakout_2 { get; set; }
        public BreakoutDTO DCR_V_Breakout_F { get; set; }
        public string Critical_Edge_Name { get; set; }
        public string Critical_Case { get; set; }
        /// <summary>
        /// Active_Edges starts as null, and its length is not checked against any edge count. Code
        /// that indexes it by edge must create it with enough slots first.
        /// </summary>
        public bool[] Active_Edges { get; set; }
        public TemperatureRangeDTO SelectedTemperatureRange { get; set; }
        public string ShortTerm { get; set; }
        public string LongTerm { get; set; }
        /// <summary>
        /// Tau_Uncr and the later Tau_UCR differ only in letter case. Because C# is case-sensitive
        /// they are two separate properties, and a value written to one cannot be read from the
        /// other.
        /// </summary>
        public double Tau_Uncr { get; set; }
        //'CVRT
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
        private double tension_Capacity;
        /// <summary>
        /// Tension_Capacity, Tension_Demand and their _Sustained counterparts all round to 2
        /// decimals under US units and to whole numbers otherwise. A ratio of stored values can
        /// then differ from one of raw values: a demand of 0.4 over a capacity of 1.6 is stored,
        /// outside US units, as 0 over 2.
        /// </summary>
        public double Tension_Capacity
        {
            get
            {
                return tension_Capacity;
            }
            set
            {
                if (value != tension_Capacity)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        tension_Capacity = Math.Round(value, 2);
                    }
                    else
                    {
                        tension_Capacity = Math.Round(value, 0);
                    }
                }
            }
        }
        private double tension_Demand;
        /// <summary>
        /// Like the other backed properties, this setter keeps no raw copy. Once 7.4567 has been
        /// stored as 7.46 or 7, the unrounded input cannot be recovered from this object.
        /// </summary>
        public double Tension_Demand
        {
            get { return tension_Demand; }
            set
            {
                if (value != tension_Demand)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        tension_Demand = Math.Round(value, 2);
                    }
                    else
                    {
                        tension_Demand = Math.Round(value, 0);
                    }
                }
            }
        }
        private double tension_Demand_Sustained;
        /// <summary>
        /// Tension_Demand_Sustained is stored apart from Tension_Demand. Setting one leaves the
        /// other as it was, so each must be assigned explicitly.
        /// </summary>
        public double Tension_Demand_Sustained
        {
            get
            {
                return tension_Demand_Sustained;
            }
            set
            {
                if (value != tension_Demand_Sustained)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        tension_Demand_Sustained = Math.Round(value, 2);
                    }
                    else
                    {
                        tension_Demand_Sustained = Math.Round(value, 0);
                    }
                }
            }
        }
        private double tension_Capacity_Sustained;
        /// <summary>
        /// Tension_Capacity_Sustained rounds the same way as Tension_Capacity but holds its own
        /// value. A fresh instance reads 0 until it is assigned.
        /// </summary>
        public double Tension_Capacity_Sustained
        {
            get
            {
                return tension_Capacity_Sustained;
            }
            set
            {
                if (value != tension_Capacity_Sustained)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        tension_Capacity_Sustained = Math.Round(value, 2);
                    }
                    else
                    {
                        tension_Capacity_Sustained = Math.Round(value, 0);
                    }
                }
            }
        }
        /// <summary>
        /// DCR_N_Bond_Sustained is a plain property, so it keeps full double precision even when it
        /// is computed from rounded neighbours.
        /// </summary>
        public double DCR_N_Bond_Sustained { get; set; }
        public double L_ReversalX { get; set; }
        public double L_ReversalY { get; set; }
        public double L_ReversalX_Report { get; set; }
        public double L_ReversalY_Report { get; set; }
        public double Tau_Cr { get; set; }
        // 'Second Starts Here
        // 'Steel resistance under static tension load
        public double Nominal_Steel_N { get; set; }
        public double PHI_Steel_N { get; set; }
        private double capacity_Steel_N;
        /// <summary>
        /// Capacity_Steel_N rounds to 2 decimals under US units and to whole numbers otherwise. It
        /// is a different member from the plain N_Capacity_Steel above, which stores its input
        /// unrounded.
        /// </summary>
        public double Capacity_Steel_N
        {
            get { return capacity_Steel_N; }
            set
            {
                if (value != capacity_Steel_N)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        capacity_Steel_N = Math.Round(value, 2);
                    }
                    else
                    {
                        capacity_Steel_N = Math.Round(value, 0);
                    }
                }
            }
        }
        // 'Steel resistance under static shear load
        public double Nominal_Steel_V { get; set; }
        public double PHI_Steel_V { get; set; }
        private double capacity_Steel_V;
        /// <summary>
        /// Capacity_Steel_V rounds in the same way, while V_Capacity_Steel and Nominal_Steel_V are
        /// plain. Writing one of these members does not affect the others.
        /// </summary>
        public double Capacity_Steel_V
        {
            get
            {
                return capacity_Steel_V;
            }
            set
            {
                if (value != capacity_Steel_V)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        capacity_Steel_V = Math.Round(value, 2);
                    }
                    else
                    {
                        capacity_Steel_V = Math.Round(value, 0);
                    }
                }
            }
        }
        public double DCR_Shear_Steel { get; set; }
        public double Tau_Limit { get; set; }
        public double Basic_Pullout { get; set; }
        public double Nominal_Pullout { get; set; }
        private double demand_Pullout;
        /// <summary>
        /// Demand_Pullout rounds to 2 decimals under US units and to whole numbers otherwise. It is
        /// separate from the plain N_Demand_Pullout, so the two can hold different values for the
        /// same input.
        /// </summary>
        public double Demand_Pullout
        {
            get
            {
                return demand_Pullout;
            }
            set
            {
                if (value != demand_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        demand_Pullout = Math.Round(value, 2);
                    }
                    else
                    {
                        demand_Pullout = Math.Round(value, 0);
                    }
                }
            }
        }
        private double capacity_Pullout;
        /// <summary>
        /// Capacity_Pullout is rounded, while Pullout_N, Basic_Pullout, Nominal_Pullout and
        /// N_Capacity_Pullout are plain. Only this member of the group loses precision on write.
        /// </summary>
        public double Capacity_Pullout
        {
            get
            {
                return capacity_Pullout;
            }
            set
            {
                if (value != capacity_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        capacity_Pullout = Math.Round(value, 2);
                    }
                    else
                    {
                        capacity_Pullout = Math.Round(value, 0);
                    }
                }
            }
        }
        public double Samin { get; set; }
        public bool IsCloslySpaced { get; set; }
        // 'FIX
        public double F_AseN { get; set; }
        public double F_FyaN { get; set; }
        public double F_FutaN { get; set; }
        public double F_AseV { get; set; }
        public double F_FyaV { get; set; }
        public double F_FutaV { get; set; }
        private double demand_Lever;
        /// <summary>
        /// Demand_Lever is rounded, while V_Demand_Lever is plain. Assigning 12.3456 to both leaves
        /// 12.35 here under US units but 12.3456 there.
        /// </summary>
        public double Demand_Lever
        {
            get
            {
                return demand_Lever;
            }
            set
            {
                if (value != demand_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        demand_Lever = Math.Round(value, 2);
                    }
                    else
                    {
                        demand_Lever = Math.Round(value, 0);
                    }
                }
            }
        }
        private double capacity_Lever;
        /// <summary>
        /// Capacity_Lever is rounded, while V_Capacity_Lever is plain. Code that compares the two
        /// must allow for the difference in precision.
        /// </summary>
        public double Capacity_Lever
        {
            get
            {
                return capacity_Lever;
            }
            set
            {
                if (value != capacity_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        capacity_Lever = Math.Round(value, 2);
                    }
                    else
                    {
                        capacity_Lever = Math.Round(value, 0);
                    }
                }
            }
        }
        /// <summary>
        /// BP_Restraint is typed dynamic, so member access and conversions on it are resolved at
        /// run time. A misspelled member or an incompatible conversion surfaces as a
        /// RuntimeBinderException when the code runs, not at compile time.
        /// </summary>
        public dynamic BP_Restraint { get; set; }
        public bool IsTorquedAnchor { get; set; }
        public bool IsReducedTorque { get; set; }
        //'factor for the critical edge distance for splitting failure during installation.
        //NA
        public double Cac { get; set; }
        //'ai
        //For Post Installed Anchors, nax factor 2/3 was used for nax in Eq. (494.4.1a). For Torqued Anchors (namely Adhesive Anchors),
        //nax factor 1 was used in static parts 494.4.1a. For all following parts and all other Anchor types, nax factor 1 shall be used.
        public double nExp { get; set; }
        public double Spalling_Factor { get; set; }
        public double E_Length { get; set; }
        public double SelectedHnom { get; set; }
        public double SelectedHnomforReport { get; set; }
        public double SelectedAhefforReport { get; set; }
        public double BasePlateWidth { get; set; }
        public double BasePlateLength { get; set; }
        /// <summary>
        /// Errors and Errorskeys are independent arrays, each null until assigned. Nothing here
        /// keeps them the same length or in matching order.
        /// </summary>
        public string[] Errors { get; set; }
        public string[] Errorskeys { get; set; }

        /// <summary>
        /// ErrorsParametersList starts as null. Once assigned, reading a missing key through the
        /// indexer throws KeyNotFoundException, so readers that cannot be sure of a key should use
        /// TryGetValue.
        /// </summary>
        public Dictionary<string, List<string>> ErrorsParametersList { get; set; }
        public ErrorMessagesDTO ErrorMessage { get; set; }
        private ObservableCollection<WarningsDTO> _errorsAndWarnings;
        /// <summary>
        /// ErrorsAndWarnings has a hand-written backing field but no rounding, validation or
        /// notification. It behaves exactly like an auto-property and accepts null.
        /// </summary>
        public ObservableCollection<WarningsDTO> ErrorsAndWarnings
        {
            get { return _errorsAndWarnings; }
            set { _errorsAndWarnings = value; }
        }


        public double Breakout_NP { get; set; }
        public double NagP { get; set; }
        public bool A_GROUPING { get; set; }
        public double A_Cmin_Active { get; set; }
        public ProfileTypeDTO P_TYPE { get; set; }
        public double A_Np { get; set; }
        public bool InfinityCheckforReport { get; set; }
        public AnchorMaterialDTO SelectedAnchorMaterial { get; set; }
        public HoleConditionDTO SelectedHoleCondition { get; set; }
        public InsertMaterialTypeDTO SelectedInsertMaterialType { get; set; }
        private double nsa_Mod;

        /// <summary>
        /// Nsa_Mod rounds to 2 decimals under US units and to whole numbers otherwise. A_Nsa,
        /// Final_Nsa and I_Nsa are separate and unrounded.
        /// </summary>
        public double Nsa_Mod
        {
            get
            {
                return nsa_Mod;
            }
            set
            {
                if (value != nsa_Mod)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        nsa_Mod = Math.Round(value, 2);
                    }
                    else
                    {
                        nsa_Mod = Math.Round(value, 0);
                    }
                }
            }
        }
        public double DCR_N_Steel_Mod { get; set; }
        public double DCR_N_Max_Concrete { get; set; }
        public bool IsActiveAnchor { get; set; }
        public SpacingShearDTO R_SpacingV { get; set; }
        public double A_Smin_Active { get; set; }
        public double A_Diameter { get; set; }
        public double CoverBase { get; set; }
        public double CoverEdge { get; set; }
        public double BearingArea { get; set; }
        /// <summary>
        /// The rounding setters in this class never read this instance property; they read
        /// Globals.Default.CurrentDesignUnit. Setting CurrentDesignUnit here alone does not change
        /// how later assignments are rounded.
        /// </summary>
        public int CurrentDesignUnit { get; set; }
        public double Final_Nominal_Capacity { get; set; }
        public double A_Smin_Disp { get; set; }
        public double A_Cmin_Disp { get; set; }
        double final_Demand;
        /// <summary>
        /// Final_Demand rounds to 2 decimals under US units and to whole numbers otherwise. For
        /// example, 99.995 is stored as about 100 in either case, because of how that decimal value
        /// is stored in binary and then rounded.
        /// </summary>
        public double Final_Demand
        {
            get { return final_Demand; }
            set
            {
                if (value != final_Demand)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        final_Demand = Math.Round(value, 2);
                    }
                    else
                    {
                        final_Demand = Math.Round(value, 0);
                    }
                }
            }
        }
        double final_Capacity;
        /// <summary>
        /// Final_Capacity rounds like Final_Demand, while Final_Nominal_Capacity above is plain. A
        /// report that shows both can show different precision for related figures.
        /// </summary>
        public double Final_Capacity
        {
            get
            { return final_Capacity; }
            set
            {
                if (value != final_Capacity)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        final_Capacity = Math.Round(value, 2);
                    }
                    else
                    {
                        final_Capacity = Math.Round(value, 0);
                    }
                }
            }
        }
        /// <summary>
        /// CriticalSeismic and CriticalWind are public fields holding further instances of this
        /// class, and they are null until assigned. Each nested instance has its own backing
        /// fields, so a value written there does not appear on the outer instance, although static
        /// members are shared.
        /// </summary>
        public AnchorForceDTO CriticalSeismic;
        public AnchorForceDTO CriticalWind;

        public bool CaTwofromBlowoutCheckforReport { get; set; }
        public bool TensionSteelStrengthControlsCheckforReport { get; set; }
        public bool TensionConcreteBreakoutControlsCheckforReport { get; set; }
        public bool TensionSteelDuctilityControlsCheckforReport { get; set; }
        public bool TensionPulloutStrengthControlsCheckforReport { get; set; }
        public bool TensionBondStrengthControlsCheckforReport { get; set; }
        public bool TensionSustainedLoadControlsCheckforReport { get; set; }
        public bool TensionSideFaceBlowoutControlsCheckforReport { get; set; }
        public bool TensionSplitControlsCheckforReport { get; set; }
        public bool ShearSteelStrengthControlsCheckforReport { get; set; }
        public bool ShearSteelLeverArmControlsCheckforReport { get; set; }
        public bool ShearConcreteBreakoutControlsCheckforReport { get; set; }
        public bool ShearPrayoutControlsCheckforReport { get; set; }
        public PlateShapeDTO SelectedPlateShape { get; set; }
        /// <summary>
        /// IsFirstLoad and CallCount are static, so every instance, including the nested
        /// CriticalSeismic and CriticalWind ones, reads and writes the same two values. Creating a
        /// new instance does not reset them; they keep their values until code assigns them again.
        /// </summary>
        public static bool IsFirstLoad { get; set; }
        public static int CallCount { get; set; }
        public DesignPresets SelectedDesignPreset { get; set; }
        public BaseMaterialForm SelectedBaseMaterialFormType { get; set; }
        public Location SelectedLocation { get; set; }
        public bool IsSideFaceBlowoutCalculated { get; set; }
        public bool IsSideFaceBlowoutEquation { get; set; }
        public double DistanceC { get; set; }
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
        public bool IsEdgeCxMinusValid { get; set; }
        public bool IsEdgeCxPlusValid { get; set; }
        public bool IsEdgeCyMinusValid { get; set; }
        public bool IsEdgeCyPlusValid { get; set; }
        public bool IsAnchorSpacingValid { get; set; }

        public double AnchorLengthEffective { get; set; }
        /// <summary>
        /// Looper_346LoopExitCounter is an instance property starting at 0 on each new object,
        /// unlike the static CallCount. A counter kept here does not carry over from one instance
        /// to the next.
        /// </summary>
        public int Looper_346LoopExitCounter { get; set; }

        public bool IsStandoffPermitted { get; set; }
        public bool IsClampingRequired { get; set; }
        public bool IsAnchorCrackApproved { get; set; }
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
        /// Pryout_Ana is typed dynamic, while the matching Ana is a double. Arithmetic that mixes
        /// them is bound at run time, and the result is dynamic unless it is assigned to a typed
        /// variable.
        /// </summary>
        public dynamic Pryout_Ana { get; set; }

        public double CGx { get; set; }
        public double CGy { get; set; }
        public double CGz { get; set; }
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
        public bool UserKd { get; set; }
        public double KdWind { get; set; }
        /// <summary>
        /// The using alias resolves EquipmentShape to the BusinessObject type, which keeps this
        /// member's type fixed whatever other namespaces are imported.
        /// </summary>
        public EquipmentShape EQShape { get; set; }
        public bool ActiveTopo { get; set; }
        public bool UserKzt { get; set; }
        /// <summary>
        /// This property has the same name as its type. C# allows that and resolves the name to the
        /// type or the member as the context requires.
        /// </summary>
        public TType TType { get; set; }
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
        public SurfaceType EQ_Surface { get; set; }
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
        public bool IsBendingCheck { get; set; }
        public double Alpha_M { get; set; }
        public double Alpha_Gap_V_Steel { get; set; }
        private double var_A3;
        /// <summary>
        /// Var_A3 rounds to 2 decimals under either unit setting, so the unit branch does not
        /// change what is stored. Only the equality skip and assignment order matter for it.
        /// </summary>
        public double Var_A3
        {
            get { return var_A3; }
            set
            {
                if (value != var_A3)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        var_A3 = Math.Round(value, 2);
                    }
                    else
                    {
                        var_A3 = Math.Round(value, 2);
                    }
                }
            }
        }
        private double var_E1;
        /// <summary>
        /// Var_E1 uses whole numbers under US units and 2 decimals otherwise. For example, 45.678
        /// is stored as 46 in US units and as 45.68 otherwise.
        /// </summary>
        public double Var_E1
        {
            get { return var_E1; }
            set
            {
                if (value != var_E1)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        var_E1 = Math.Round(value, 0);
                    }
                    else
                    {
                        var_E1 = Math.Round(value, 2);
                    }
                }
            }
        }
        public double Length_A { get; set; }
        public double Alpha_EQ_N_Steel { get; set; }
        public double Disp_Ratio_N_Steel { get; set; }
        public double Gamma_N_Steel { get; set; }
        double n_RK_Steel;
        /// <summary>
        /// From N_RK_Steel onward, most backed N_, V_ and M_ properties round to 2 decimals in both
        /// branches. For them, assigning 10.005 yields the same stored result whatever the global
        /// unit is.
        /// </summary>
        public double N_RK_Steel
        {
            get
            {
                return n_RK_Steel;
            }
            set
            {
                if (value != n_RK_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_Steel = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_Steel = Math.Round(value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// N_RK_F_Steel keeps 2 decimals under either unit, and it is a different member from
        /// N_RK_Steel. Setting one leaves the other unchanged.
        /// </summary>
        double n_RK_F_Steel;
        public double N_RK_F_Steel
        {
            get
            { return n_RK_F_Steel; }
            set
            {
                if (value != n_RK_F_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_F_Steel = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_F_Steel = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// N_ED_Steel rounds to 2 decimals under either unit. A value such as 0.004 is stored as 0,
        /// which can hide a small nonzero input from any later check against zero.
        /// </summary>
        double n_ED_Steel;
        public double N_ED_Steel
        {
            get
            { return n_ED_Steel; }
            set
            {
                if (value != n_ED_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_ED_Steel = Math.Round(value, 2);
                    }
                    else { n_ED_Steel = Math.Round(value, 2); }
                }
            }
        }
        /// <summary>
        /// N_RD_Steel rounds to 2 decimals under either unit. A ratio that divides by it after it
        /// has been rounded to 0 yields infinity or NaN in double arithmetic rather than throwing.
        /// </summary>
        double n_RD_Steel;
        public double N_RD_Steel
        {
            get
            { return n_RD_Steel; }
            set
            {
                if (value != n_RD_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RD_Steel = Math.Round(value, 2);
                    }
                    else { n_RD_Steel = Math.Round(value, 2); }
                }
            }

        }
        /// <summary>
        /// Alpha_EQ_N_Pullout, Disp_Ratio_Pullout and Gamma_Pullout are plain properties, so they
        /// keep full precision next to the rounded N_RK_F_Pullout and N_RK_Pullout.
        /// </summary>
        public double Alpha_EQ_N_Pullout { get; set; }
        public double Disp_Ratio_Pullout { get; set; }
        double n_RK_F_Pullout;
        /// <summary>
        /// N_RK_F_Pullout keeps 2 decimals under either unit setting.
        /// </summary>
        public double N_RK_F_Pullout
        {
            get { return n_RK_F_Pullout; }
            set
            {
                if (value != n_RK_F_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_F_Pullout = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_F_Pullout = Math.Round(value, 2);
                    }
                }
            }
        }
        double n_RK_Pullout;
        /// <summary>
        /// N_RK_Pullout rounds to 2 decimals under either unit. For example, 8.125 is stored as
        /// 8.12, because the midpoint rounds to the even digit.
        /// </summary>
        public double N_RK_Pullout
        {
            get { return n_RK_Pullout; }
            set
            {
                if (value != n_RK_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_Pullout = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_Pullout = Math.Round(value, 2);
                    }
                }
            }
        }
        public double Gamma_Pullout { get; set; }
        double n_ED_Pullout;
        /// <summary>
        /// N_ED_Pullout rounds to 2 decimals under either unit, and its backing field starts at 0.
        /// </summary>
        public double N_ED_Pullout
        {
            get { return n_ED_Pullout; }
            set
            {
                if (value != n_ED_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    { n_ED_Pullout = Math.Round(value, 2); }
                    else { n_ED_Pullout = Math.Round(value, 2); }
                }
            }
        }
        double n_RD_Pullout;
        /// <summary>
        /// N_RD_Pullout rounds to 2 decimals under either unit.
        /// </summary>
        public double N_RD_Pullout
        {
            get { return n_RD_Pullout; }
            set
            {
                if (value != n_RD_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RD_Pullout = Math.Round(value, 2);
                    }
                    else { n_RD_Pullout = Math.Round(value, 2); }
                }
            }
        }
        /// <summary>
        /// nExp_Pullout is separate from nExp, which is commented above. Setting one leaves the
        /// other at its own value, so code that uses both must assign both.
        /// </summary>
        public double nExp_Pullout { get; set; }
        public double Alpha_EQ_V_Steel { get; set; }
        public double Disp_Ratio_V_Steel { get; set; }
        public double K7_V_Steel { get; set; }
        public double Gamma_V_Steel { get; set; }
        double v_RK_F_Steel;
        /// <summary>
        /// V_RK_F_Steel keeps 2 decimals under either unit. Alpha_EQ_V_Steel, Disp_Ratio_V_Steel,
        /// K7_V_Steel and Gamma_V_Steel, just above, are plain properties.
        /// </summary>
        public double V_RK_F_Steel
        {
            get { return v_RK_F_Steel; }
            set
            {
                if (value != v_RK_F_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_RK_F_Steel = Math.Round(value, 2);
                    }
                    else
                    {
                        v_RK_F_Steel = Math.Round(value, 2);
                    }
                }
            }
        }
        double v_RK_Steel;
        /// <summary>
        /// V_RK_Steel rounds to 2 decimals under either unit. It is a different member from
        /// V0_RK_Steel below, although the names differ only by the digit.
        /// </summary>
        public double V_RK_Steel
        {
            get { return v_RK_Steel; }
            set
            {
                if (value != v_RK_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_RK_Steel = Math.Round(value, 2);
                    }
                    else
                    {
                        v_RK_Steel = Math.Round(value, 2);
                    }
                }
            }
        }
        double v0_RK_Steel;
        /// <summary>
        /// V0_RK_Steel rounds to 2 decimals under either unit.
        /// </summary>
        public double V0_RK_Steel
        {
            get { return v0_RK_Steel; }
            set
            {
                if (value != v0_RK_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v0_RK_Steel = Math.Round(value, 2);
                    }
                    else
                    {
                        v0_RK_Steel = Math.Round(value, 2);
                    }
                }
            }
        }
        double v_ED_Steel;
        /// <summary>
        /// V_ED_Steel rounds to 2 decimals under either unit.
        /// </summary>
        public double V_ED_Steel
        {
            get { return v_ED_Steel; }
            set
            {
                if (value != v_ED_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_ED_Steel = Math.Round(value, 2);
                    }
                    else
                    {
                        v_ED_Steel = Math.Round(value, 2);
                    }
                }
            }
        }
        double v_RD_Steel;
        /// <summary>
        /// V_RD_Steel rounds to 2 decimals under either unit.
        /// </summary>
        public double V_RD_Steel
        {
            get { return v_RD_Steel; }
            set
            {
                if (value != v_RD_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_RD_Steel = Math.Round(value, 2);
                    }
                    else
                    {
                        v_RD_Steel = Math.Round(value, 2);
                    }
                }
            }
        }
        double n_ED_Lever;
        /// <summary>
        /// N_ED_Lever and N_RD_Lever both keep 2 decimals under either unit.
        /// </summary>
        public double N_ED_Lever
        {
            get
            { return n_ED_Lever; }
            set
            {
                if (value != n_ED_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_ED_Lever = Math.Round(value, 2);
                    }
                    else
                    {
                        n_ED_Lever = Math.Round(value, 2);
                    }
                }
            }
        }
        double n_RD_Lever;
        public double N_RD_Lever
        {
            get { return n_RD_Lever; }
            set
            {
                if (value != n_RD_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RD_Lever = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RD_Lever = Math.Round(value, 2);
                    }
                }
            }
        }
        double m0_RK_Lever;
        /// <summary>
        /// M0_RK_Lever and M_RK_Lever are separate rounded properties. They are also separate from
        /// the plain M_0RKS and M_RKS higher up, so writing one name does not fill another.
        /// </summary>
        public double M0_RK_Lever
        {
            get { return m0_RK_Lever; }
            set
            {
                if (value != m0_RK_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        m0_RK_Lever = Math.Round(value, 2);
                    }
                    else
                    {
                        m0_RK_Lever = Math.Round(value, 2);
                    }
                }
            }
        }
        double m_RK_Lever;
        public double M_RK_Lever
        {
            get { return m_RK_Lever; }
            set
            {
                if (value != m_RK_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        m_RK_Lever = Math.Round(value, 2);
                    }
                    else
                    {
                        m_RK_Lever = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// V_RK_Lever, Gamma_Lever and Gamma_Lever_Inv are plain. Nothing links Gamma_Lever_Inv to
        /// Gamma_Lever, so changing one leaves the other as it was.
        /// </summary>
        public double V_RK_Lever { get; set; }
        public double Gamma_Lever { get; set; }
        public double Gamma_Lever_Inv { get; set; }
        double v_RD_Lever;
        /// <summary>
        /// V_RD_Lever and V_ED_Lever round to 2 decimals under either unit.
        /// </summary>
        public double V_RD_Lever
        {
            get { return v_RD_Lever; }
            set
            {
                if (value != v_RD_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_RD_Lever = Math.Round(value, 2);
                    }
                    else
                    {
                        v_RD_Lever = Math.Round(value, 2);
                    }
                }
            }
        }
        double v_ED_Lever;
        public double V_ED_Lever
        {
            get { return v_ED_Lever; }
            set
            {
                if (value != v_ED_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_ED_Lever = Math.Round(value, 2);
                    }
                    else
                    {
                        v_ED_Lever = Math.Round(value, 2);
                    }
                }
            }
        }
        public double Alpha_EQ_N_Breakout { get; set; }
        private double area_ACT_Breakout;
        /// <summary>
        /// Area_ACT_Breakout uses whole numbers under US units and 3 decimals otherwise. For
        /// example, 1234.5678 is stored as 1235 in US units and as 1234.568 otherwise.
        /// </summary>
        public double Area_ACT_Breakout
        {
            get { return area_ACT_Breakout; }
            set
            {
                if (value != area_ACT_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        area_ACT_Breakout = Math.Round(value, 0);
                    }
                    else
                    {
                        area_ACT_Breakout = Math.Round(value, 3);
                    }
                }
            }
        }
        double area_REF_Breakout;
        /// <summary>
        /// Area_REF_Breakout rounds like Area_ACT_Breakout. A ratio of the two is taken from
        /// rounded values, so it can differ slightly from the ratio of the raw areas.
        /// </summary>
        public double Area_REF_Breakout
        {
            get
            { return area_REF_Breakout; }
            set
            {
                if (value != area_REF_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        area_REF_Breakout = Math.Round(value, 0);
                    }
                    else
                    {
                        area_REF_Breakout = Math.Round(value, 3);
                    }
                }
            }
        }
        /// <summary>
        /// The PSI_N_ factors for breakout are plain properties. They keep full precision while the
        /// areas beside them are rounded.
        /// </summary>
        public double PSI_N_S_Breakout { get; set; }
        public double PSI_N_RE_Breakout { get; set; }
        public double PSI_N_EC_Breakout { get; set; }
        public double PSI_N_ECx_Breakout { get; set; }
        public double PSI_N_ECy_Breakout { get; set; }
        public double PSI_N_M_Breakout { get; set; }
        double n_RK_Breakout;
        /// <summary>
        /// N_RK_Breakout, N_RK_F_Breakout and N_RK_0_Breakout are three separate members, each
        /// rounded to 2 decimals under either unit.
        /// </summary>
        public double N_RK_Breakout
        {
            get
            { return n_RK_Breakout; }
            set
            {
                if (value != n_RK_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_Breakout = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_Breakout = Math.Round(value, 2);
                    }
                }
            }
        }
        public double Disp_Ratio_Breakout { get; set; }
        double n_RK_F_Breakout;
        public double N_RK_F_Breakout
        {
            get
            { return n_RK_F_Breakout; }
            set
            {
                if (value != n_RK_F_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_F_Breakout = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_F_Breakout = Math.Round(value, 2);
                    }
                }
            }
        }
        double n_RK_0_Breakout;
        public double N_RK_0_Breakout
        {
            get
            { return n_RK_0_Breakout; }
            set
            {
                if (value != n_RK_0_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_0_Breakout = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_0_Breakout = Math.Round(value, 2);
                    }
                }
            }
        }
        double n_ED_Breakout;
        /// <summary>
        /// N_ED_Breakout and N_RD_Breakout each round to 2 decimals under either unit.
        /// </summary>
        public double N_ED_Breakout
        {
            get
            { return n_ED_Breakout; }
            set
            {
                if (value != n_ED_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_ED_Breakout = Math.Round(value, 2);
                    }
                    else
                    {
                        n_ED_Breakout = Math.Round(value, 2);
                    }
                }
            }
        }
        double n_RD_Breakout;
        public double N_RD_Breakout
        {
            get
            {
                return n_RD_Breakout;
            }
            set
            {
                if (value != n_RD_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RD_Breakout = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RD_Breakout = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Gamma_N_Breakout and A_Heff_P_Breakout are plain. A_Heff_P_Breakout is not rounded the
        /// way A_Heff_P is.
        /// </summary>
        public double Gamma_N_Breakout { get; set; }
        public double A_Heff_P_Breakout { get; set; }
        double c_CR_N_Breakout;
        /// <summary>
        /// C_CR_N_Breakout uses whole numbers under US units and 3 decimals otherwise. For example,
        /// 187.5 is stored as 188 in US units, since the midpoint rounds to the even 8, and stays
        /// 187.5 otherwise.
        /// </summary>
        public double C_CR_N_Breakout
        {
            get
            {
                return c_CR_N_Breakout;
            }
            set
            {
                if (value != c_CR_N_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        c_CR_N_Breakout = Math.Round(value, 0);
                    }
                    else
                    {
                        c_CR_N_Breakout = Math.Round(value, 3);
                    }
                }
            }
        }
        double s_CR_N_Breakout;
        /// <summary>
        /// S_CR_N_Breakout uses the same whole-number and 3-decimal split as C_CR_N_Breakout.
        /// </summary>
        public double S_CR_N_Breakout
        {
            get
            {
                return s_CR_N_Breakout;
            }
            set
            {
                if (value != s_CR_N_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        s_CR_N_Breakout = Math.Round(value, 0);
                    }
                    else
                    {
                        s_CR_N_Breakout = Math.Round(value, 3);
                    }
                }
            }
        }
        public double K1_Breakout { get; set; }
        public double Alpha_Sus { get; set; }
        public double Alpha_Sus_Bond { get; set; }
        public double Alpha_EQ_N_Bond { get; set; }
        /// <summary>
        /// Tau_UCR is a plain property distinct from Tau_Uncr, which differs only in case. Tau_RK
        /// below is rounded, and Tau_RK_C is plain.
        /// </summary>
        public double Tau_UCR { get; set; }
        double tau_RK;
        /// <summary>
        /// For Tau_RK the more precise branch is the non-US one: 2 decimals under US units and 3
        /// otherwise. For example, 12.3456 is stored as 12.35 in US units and as 12.346 otherwise.
        /// </summary>
        public double Tau_RK
        {
            get
            {
                return tau_RK;
            }
            set
            {
                if (value != tau_RK)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        tau_RK = Math.Round(value, 2);
                    }
                    else
                    {
                        tau_RK = Math.Round(value, 3);
                    }
                }
            }
        }

        public double PSI_SUS_0_Bond { get; set; }
        public double PSI_SUS_Bond { get; set; }
        double n_RK_0_Bond;
        /// <summary>
        /// N_RK_0_Bond rounds to 2 decimals under either unit.
        /// </summary>
        public double N_RK_0_Bond
        {
            get
            { return n_RK_0_Bond; }
            set
            {
                if (value != n_RK_0_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_0_Bond = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_0_Bond = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// S_CR_NP_Bond is plain, while its companion C_CR_NP_Bond below is rounded. The two can
        /// therefore show different precision for related distances.
        /// </summary>
        public double S_CR_NP_Bond { get; set; }
        double c_CR_NP_Bond;
        /// <summary>
        /// C_CR_NP_Bond uses whole numbers under US units and 3 decimals otherwise.
        /// </summary>
        public double C_CR_NP_Bond
        {
            get
            { return c_CR_NP_Bond; }
            set
            {
                if (value != c_CR_NP_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        c_CR_NP_Bond = Math.Round(value, 0);
                    }
                    else
                    {
                        c_CR_NP_Bond = Math.Round(value, 3);
                    }
                }

            }
        }
        public double K3 { get; set; }
        //Should be "Calc Tau_RK,c_l,q" only 
        public double Tau_RK_C { get; set; }
        public double PSI_G_0_Bond { get; set; }
        public double PSI_G_Bond { get; set; }
        public double PSI_S_Bond { get; set; }
        public double PSI_RE_Bond { get; set; }
        public double PSI_EC_Bond { get; set; }
        public double Gamma_N_Bond { get; set; }
        public double N_RK_F_Bond { get; set; }
        double n_RK_Bond;
        /// <summary>
        /// N_RK_Bond, N_RD_Bond and N_ED_Bond each round to 2 decimals under either unit, while
        /// N_RK_F_Bond above is plain.
        /// </summary>
        public double N_RK_Bond
        {
            get { return n_RK_Bond; }
            set
            {
                if (value != n_RK_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_Bond = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_Bond = Math.Round(value, 2);
                    }
                }
            }
        }
        double n_RD_Bond;
        public double N_RD_Bond
        {
            get
            { return n_RD_Bond; }
            set
            {
                if (value != n_RD_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RD_Bond = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RD_Bond = Math.Round(value, 2);
                    }
                }
            }
        }
        double n_ED_Bond;
        public double N_ED_Bond
        {
            get
            {
                return n_ED_Bond;
            }
            set
            {
                if (value != n_ED_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_ED_Bond = Math.Round(value, 2);
                    }
                    else
                    {
                        n_ED_Bond = Math.Round(value, 2);
                    }
                }
            }
        }
        double area_ACT_Bond;
        /// <summary>
        /// Area_ACT_Bond uses whole numbers under US units and only 2 decimals otherwise, one fewer
        /// than the breakout areas. For example, 1234.5678 is stored as 1234.57 here but as
        /// 1234.568 in Area_ACT_Breakout.
        /// </summary>
        public double Area_ACT_Bond
        {
            get { return area_ACT_Bond; }
            set
            {
                if (value != area_ACT_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        area_ACT_Bond = Math.Round(value, 0);
                    }
                    else
                    {
                        area_ACT_Bond = Math.Round(value, 2);
                    }
                }
            }
        }
        double area_REF_Bond;
        /// <summary>
        /// Area_REF_Bond rounds like Area_ACT_Bond: whole numbers under US units, 2 decimals
        /// otherwise.
        /// </summary>
        public double Area_REF_Bond
        {
            get
            {
                return area_REF_Bond;
            }
            set
            {
                if (value != area_REF_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        area_REF_Bond = Math.Round(value, 0);
                    }
                    else
                    {
                        area_REF_Bond = Math.Round(value, 2);
                    }
                }
            }
        }

        public double Alpha_EQ_N_Split { get; set; }
        double n_RK_0_Split;
        /// <summary>
        /// N_RK_0_Split rounds to 2 decimals under either unit.
        /// </summary>
        public double N_RK_0_Split
        {
            get
            {
                return n_RK_0_Split;
            }
            set
            {
                if (value != n_RK_0_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_0_Split = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_0_Split = Math.Round(value, 2);
                    }
                }
            }
        }
        double area_ACT_Split;
        /// <summary>
        /// Area_ACT_Split and Area_REF_Split use whole numbers under US units and 2 decimals
        /// otherwise.
        /// </summary>
        public double Area_ACT_Split
        {
            get { return area_ACT_Split; }
            set
            {
                if (value != area_ACT_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        area_ACT_Split = Math.Round(value, 0);
                    }
                    else
                    {
                        area_ACT_Split = Math.Round(value, 2);
                    }
                }
            }
        }
        double area_REF_Split;
        public double Area_REF_Split
        {
            get { return area_REF_Split; }
            set
            {
                if (value != area_REF_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        area_REF_Split = Math.Round(value, 0);
                    }
                    else
                    {
                        area_REF_Split = Math.Round(value, 2);
                    }
                }
            }

        }
        /// <summary>
        /// PSI_S_Split, PSI_RE_Split, PSI_H_Split, Ecc_N_Split, PSI_EC_Split and Gamma_Split are
        /// plain properties that store their input unrounded.
        /// </summary>
        public double PSI_S_Split { get; set; }
        public double PSI_RE_Split { get; set; }
        public double PSI_H_Split { get; set; }
        public double Ecc_N_Split { get; set; }
        public double PSI_EC_Split { get; set; }
        public double Gamma_Split { get; set; }
        double n_RK_Split;
        /// <summary>
        /// N_RK_Split and N_RK_F_Split each round to 2 decimals under either unit.
        /// </summary>
        public double N_RK_Split
        {
            get
            {
                return n_RK_Split;
            }
            set
            {
                if (value != n_RK_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_Split = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_Split = Math.Round(value, 2);
                    }
                }
            }
        }
        double n_RK_F_Split;
        public double N_RK_F_Split
        {
            get { return n_RK_F_Split; }
            set
            {
                if (value != n_RK_F_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_F_Split = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_F_Split = Math.Round(value, 2);
                    }
                }
            }
        }
        double c_CR_SP_Split;
        /// <summary>
        /// C_CR_SP_Split and S_CR_SP_Split use whole numbers under US units and 2 decimals
        /// otherwise.
        /// </summary>
        public double C_CR_SP_Split
        {
            get { return c_CR_SP_Split; }
            set
            {
                if (value != c_CR_SP_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        c_CR_SP_Split = Math.Round(value, 0);
                    }
                    else
                    {
                        c_CR_SP_Split = Math.Round(value, 2);
                    }
                }
            }
        }
        double s_CR_SP_Split;
        public double S_CR_SP_Split
        {
            get { return s_CR_SP_Split; }
            set
            {
                if (value != s_CR_SP_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        s_CR_SP_Split = Math.Round(value, 0);
                    }
                    else
                    {
                        s_CR_SP_Split = Math.Round(value, 2);
                    }
                }
            }
        }
        double n_RD_Split;
        /// <summary>
        /// N_RD_Split and N_ED_Split each round to 2 decimals under either unit, while DCR_Split
        /// below is plain.
        /// </summary>
        public double N_RD_Split
        {
            get
            { return n_RD_Split; }
            set
            {
                if (value != n_RD_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RD_Split = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RD_Split = Math.Round(value, 2);
                    }
                }
            }

        }
        double n_ED_Split;
        public double N_ED_Split
        {
            get
            {
                return n_ED_Split;
            }
            set
            {
                if (value != n_ED_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_ED_Split = Math.Round(value, 2);
                    }
                    else
                    {
                        n_ED_Split = Math.Round(value, 2);
                    }
                }
            }
        }
        public double DCR_Split { get; set; }
        double disp_DLS_N;
        /// <summary>
        /// The four Disp_DLS_ properties keep 3 decimals under either unit setting. For example,
        /// 0.12345 is stored as 0.123 whatever the global unit is.
        /// </summary>
        public double Disp_DLS_N
        {
            get
            { return disp_DLS_N; }
            set
            {
                if (value != disp_DLS_N)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        disp_DLS_N = Math.Round(value, 3);
                    }
                    else
                    {
                        disp_DLS_N = Math.Round(value, 3);
                    }
                }
            }
        }
        double disp_DLS_N_Anchor;
        public double Disp_DLS_N_Anchor
        {
            get
            {
                return disp_DLS_N_Anchor;
            }
            set
            {
                if (value != disp_DLS_N_Anchor)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        disp_DLS_N_Anchor = Math.Round(value, 3);
                    }
                    else
                    {
                        disp_DLS_N_Anchor = Math.Round(value, 3);
                    }
                }
            }
        }
        double disp_DLS_V;
        public double Disp_DLS_V
        {
            get
            {
                return disp_DLS_V;
            }
            set
            {
                if (value != disp_DLS_V)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        disp_DLS_V = Math.Round(value, 3);
                    }
                    else
                    {
                        disp_DLS_V = Math.Round(value, 3);
                    }
                }
            }
        }
        double disp_DLS_V_Anchor;
        public double Disp_DLS_V_Anchor
        {
            get
            {
                return disp_DLS_V_Anchor;
            }
            set
            {
                if (value != disp_DLS_V_Anchor)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        disp_DLS_V_Anchor = Math.Round(value, 3);
                    }
                    else
                    {
                        disp_DLS_V_Anchor = Math.Round(value, 3);
                    }
                }
            }
        }
        /// <summary>
        /// H_Eff_Prime_Pryout_BR, H_Eff_Prime_Pryout_BO and K1_Pryout_BR are plain properties.
        /// </summary>
        public double H_Eff_Prime_Pryout_BR { get; set; }
        public double H_Eff_Prime_Pryout_BO { get; set; }
        public double K1_Pryout_BR { get; set; }
        private double area_ACT_Pryout_BR;
        /// <summary>
        /// Area_ACT_Pryout_BR and Area_REF_Pryout_BR use whole numbers under US units and 2
        /// decimals otherwise, whereas the breakout areas use 3 decimals in the non-US case.
        /// </summary>
        public double Area_ACT_Pryout_BR
        {
            get
            {
                return area_ACT_Pryout_BR;
            }
            set
            {
                if (value != area_ACT_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        area_ACT_Pryout_BR = Math.Round(value, 0);
                    }
                    else
                    {
                        area_ACT_Pryout_BR = Math.Round(value, 2);
                    }
                }
            }
        }
        double area_REF_Pryout_BR;
        public double Area_REF_Pryout_BR
        {
            get
            {
                return area_REF_Pryout_BR;
            }
            set
            {
                if (value != area_REF_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        area_REF_Pryout_BR = Math.Round(value, 0);
                    }
                    else
                    {
                        area_REF_Pryout_BR = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// The PSI_N_ factors in the _BR group are plain properties, kept apart from the unsuffixed
        /// Pryout factors further down.
        /// </summary>
        public double PSI_N_S_Pryout_BR { get; set; }
        public double PSI_N_RE_Pryout_BR { get; set; }
        public double PSI_N_ECx_Pryout_BR { get; set; }
        public double PSI_N_ECy_Pryout_BR { get; set; }
        public double PSI_N_EC_Pryout_BR { get; set; }
        public double PSI_N_M_Pryout_BR { get; set; }
        double n_RK_0_Pryout_BR;
        /// <summary>
        /// N_RK_0_Pryout_BR and N_RK_Pryout_BR each round to 2 decimals under either unit.
        /// </summary>
        public double N_RK_0_Pryout_BR
        {
            get
            {
                return n_RK_0_Pryout_BR;
            }
            set
            {
                if (value != n_RK_0_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_0_Pryout_BR = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_0_Pryout_BR = Math.Round(value, 2);
                    }
                }
            }
        }
        double n_RK_Pryout_BR;
        public double N_RK_Pryout_BR
        {
            get
            {
                return n_RK_Pryout_BR;
            }
            set
            {
                if (value != n_RK_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_Pryout_BR = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_Pryout_BR = Math.Round(value, 2);
                    }
                }
            }            
        }
        
        double tau_RK_Pryout_BO;
        /// <summary>
        /// Tau_RK_Pryout_BO keeps 2 decimals under either unit, unlike Tau_RK, which keeps 3
        /// outside US units. For example, 12.3456 is stored as 12.35 here but as 12.346 in Tau_RK.
        /// </summary>
        public double Tau_RK_Pryout_BO
        {
            get
            {
                return tau_RK_Pryout_BO;
            }
            set
            {
                if (value != tau_RK_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        tau_RK_Pryout_BO = Math.Round(value, 2);
                    }
                    else
                    {
                        tau_RK_Pryout_BO = Math.Round(value, 2);
                    }
                }
            }
        }
        public double Alpha_Sus_Pryout_BO { get; set; }
        public double PSI_SUS_0_pryout_BO { get; set; }
        public double PSI_SUS_Pryout_BO { get; set; }
        double n_RK_0_Pryout_BO;
        /// <summary>
        /// N_RK_0_Pryout_BO rounds to 2 decimals under either unit.
        /// </summary>
        public double N_RK_0_Pryout_BO
        {
            get
            {
                return n_RK_0_Pryout_BO;
            }
            set
            {
                if (value != n_RK_0_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_0_Pryout_BO = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_0_Pryout_BO = Math.Round(value, 2);
                    }
                }
            }
        }
        double c_CR_NP_Pryout_BO;
        /// <summary>
        /// C_CR_NP_Pryout_BO uses whole numbers under US units and 2 decimals otherwise, one
        /// decimal fewer than C_CR_NP_Bond in the non-US case.
        /// </summary>
        public double C_CR_NP_Pryout_BO
        {
            get
            {
                return c_CR_NP_Pryout_BO;
            }
            set
            {
                if (value != c_CR_NP_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        c_CR_NP_Pryout_BO = Math.Round(value, 0);
                    }
                    else
                    {
                        c_CR_NP_Pryout_BO = Math.Round(value, 2);
                    }
                }
            }
        }
        double s_CR_NP_Pryout_BO;
        /// <summary>
        /// S_CR_NP_Pryout_BO is rounded, whereas S_CR_NP_Bond is plain.
        /// </summary>
        public double S_CR_NP_Pryout_BO
        {
            get
            {
                return s_CR_NP_Pryout_BO;
            }
            set
            {
                if (value != s_CR_NP_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        s_CR_NP_Pryout_BO = Math.Round(value, 0);
                    }
                    else
                    {
                        s_CR_NP_Pryout_BO = Math.Round(value, 2);
                    }
                }
            }
        }
        double area_ACT_Pryout_BO;
        /// <summary>
        /// Area_ACT_Pryout_BO and Area_REF_Pryout_BO use whole numbers under US units and 2
        /// decimals otherwise.
        /// </summary>
        public double Area_ACT_Pryout_BO
        {
            get { return area_ACT_Pryout_BO; }
            set
            {
                if (value != area_ACT_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        area_ACT_Pryout_BO = Math.Round(value, 0);
                    }
                    else
                    {
                        area_ACT_Pryout_BO = Math.Round(value, 2);
                    }
                }
            }
        }
        double area_REF_Pryout_BO;
        public double Area_REF_Pryout_BO
        {
            get
            {
                return area_REF_Pryout_BO;
            }
            set
            {
                if (value != area_REF_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        area_REF_Pryout_BO = Math.Round(value, 0);
                    }
                    else
                    {
                        area_REF_Pryout_BO = Math.Round(value, 2);
                    }
                }
            }
        }
        public double K3_Pryout_BO { get; set; }
        // Should be "Calc Tau_RK,c_l,q" only
        public double Tau_RK_C_Pryout_BO { get; set; }
        public double PSI_G_0_Pryout_BO { get; set; }
        public double PSI_G_Pryout_BO { get; set; }
        public double PSI_S_Pryout_BO { get; set; }
        public double PSI_RE_Pryout_BO { get; set; }
        public double PSI_EC_Pryout_BO { get; set; }
        double n_RK_Pryout_BO;
        /// <summary>
        /// N_RK_Pryout_BO rounds to 2 decimals under either unit.
        /// </summary>
        public double N_RK_Pryout_BO
        {
            get
            {
                return n_RK_Pryout_BO;
            }
            set
            {
                if (value != n_RK_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        n_RK_Pryout_BO = Math.Round(value, 2);
                    }
                    else
                    {
                        n_RK_Pryout_BO = Math.Round(value, 2);
                    }
                }
            }

        }

        /// <summary>
        /// The unsuffixed Pryout properties from here down to Tau_RK_C_Pryout and the PSI_ factors
        /// below it are all plain. They keep full precision while their _BR and _BO counterparts
        /// round. For example, Area_ACT_Pryout keeps 1234.5678 where Area_ACT_Pryout_BR would store
        /// 1235 under US units.
        /// </summary>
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
        //Should be "Calc Tau_RK,c_l,q" only
        public double Tau_RK_C_Pryout { get; set; }
        public double PSI_G_0_Pryout { get; set; }
        public double PSI_G_Pryout { get; set; }
        public double PSI_S_Pryout { get; set; }
        public double PSI_RE_Pryout { get; set; }
        public double PSI_EC_Pryout { get; set; }
        double n_RK_Pryout;
        /// <summary>
        /// N_RK_Pryout rounds to 2 decimals under either unit, although it sits among plain Pryout
        /// properties.
        /// </summary>
        public double N_RK_Pryout
        {
            get { return n_RK_Pryout; }
            set
            {
                if (value != n_RK_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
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
        /// <summary>
        /// R_Factor_Pryout and K8_Pryout are plain properties.
        /// </summary>
        public double R_Factor_Pryout { get; set; }
        public double K8_Pryout { get; set; }
        double v_RK_Pryout;
        /// <summary>
        /// V_RK_Pryout and V_RK_F_Pryout each round to 2 decimals under either unit.
        /// </summary>
        public double V_RK_Pryout
        {
            get { return v_RK_Pryout; }
            set
            {
                if (value != v_RK_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_RK_Pryout = Math.Round(value, 2);
                    }
                    else
                    {
                        v_RK_Pryout = Math.Round(value, 2);
                    }
                }
            }
        }
        public double Alpha_EQ_Pryout { get; set; }
        public double Alpha_Gap_Pryout { get; set; }
        public double Disp_Ratio_Pryout { get; set; }
        double v_RK_F_Pryout;
        public double V_RK_F_Pryout
        {
            get { return v_RK_F_Pryout; }
            set
            {
                if (value != v_RK_F_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_RK_F_Pryout = Math.Round(value, 2);
                    }
                    else
                    {
                        v_RK_F_Pryout = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Gamma_Inst_Pryout, Gamma_C_Pryout and Gamma_Pryout are independent. Nothing here derives
        /// Gamma_Pryout from the other two, so each must be assigned.
        /// </summary>
        public double Gamma_Inst_Pryout { get; set; }
        public double Gamma_C_Pryout { get; set; }
        public double Gamma_Pryout { get; set; }
        private double v_RD_Pryout;
        /// <summary>
        /// V_RD_Pryout and V_ED_Pryout each round to 2 decimals under either unit, while DCR_Pryout
        /// below is plain.
        /// </summary>
        public double V_RD_Pryout
        {
            get
            {
                return v_RD_Pryout;
            }
            set
            {
                if (value != v_RD_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_RD_Pryout = Math.Round(value, 2);
                    }
                    else
                    {
                        v_RD_Pryout = Math.Round(value, 2);
                    }
                }
            }
        }
        private double v_ED_Pryout;
        public double V_ED_Pryout
        {
            get
            {
                return v_ED_Pryout;
            }
            set
            {
                if (value != v_ED_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        v_ED_Pryout = Math.Round(value, 2);
                    }
                    else
                    {
                        v_ED_Pryout = Math.Round(value, 2);
                    }
                }
            }
        }
        public double DCR_Pryout { get; set; }
        double c_CR_N_Pryout_BR;
        /// <summary>
        /// C_CR_N_Pryout_BR and S_CR_NP_Pryout_BR use whole numbers under US units and 2 decimals
        /// otherwise.
        /// </summary>
        public double C_CR_N_Pryout_BR
        {
            get { return c_CR_N_Pryout_BR; }
            set
            {
                if (value != c_CR_N_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        c_CR_N_Pryout_BR = Math.Round(value, 0);
                    }
                    else
                    {
                        c_CR_N_Pryout_BR = Math.Round(value, 2);
                    }
                }
            }
        }
        double s_CR_NP_Pryout_BR;
        public double S_CR_NP_Pryout_BR
        {
            get
            {
                return s_CR_NP_Pryout_BR;
            }
            set
            {
                if (value != s_CR_NP_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        s_CR_NP_Pryout_BR = Math.Round(value, 0);
                    }
                    else
                    {
                        s_CR_NP_Pryout_BR = Math.Round(value, 2);
                    }
                }
            }
        }
        public double K9 { get; set; }
        double diameter_V_Breakout;
        /// <summary>
        /// Rounded to 3 decimals under US units and to 2 decimals otherwise.
        /// </summary>
        public double Diameter_V_Breakout
        {
            get
            {
                return diameter_V_Breakout;
            }
            set
            {
                if (value != diameter_V_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == (int)DesignUnitsEnum.US)
                    {
                        diameter_V_Breakout = Math.Round(value, 3);
                    }
                    else
                    {
                        diameter_V_Breakout = Math.Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// DCR_N_Steel_List and DCR_V_Steel_List start as null and have no capacity or length tie
        /// to any other member. Calling Add before a list is assigned throws
        /// NullReferenceException.
        /// </summary>
        public List<double> DCR_N_Steel_List { get; set; }
        public List<double> DCR_V_Steel_List { get; set; }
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
        // 'NEW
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
        public double Lambda_AB { get; set; }
        public MethodDTO SelectedMethod { get; set; }
        /// <summary>
        /// IsTrilinearInteraction and IsTrilinearInteractionUI are independent flags, and setting
        /// one does not change the other.
        /// </summary>
        public bool IsTrilinearInteraction { get; set; }
        public bool IsTrilinearInteractionUI { get; set; }

        public double GroutStrength { get; set; }

        /// <summary>
        /// isFilledHoles is a public field, not a property, and starts as false. Like Y_Min, it is
        /// invisible to code that enumerates only properties.
        /// </summary>
        public bool isFilledHoles;
    }
}
