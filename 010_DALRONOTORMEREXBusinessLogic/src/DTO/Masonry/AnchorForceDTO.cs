/*
 * Carries one large, mutable set of values between callers: inputs, intermediate factors and
 * results sit side by side as public members, and the class has no methods, so all shared state is
 * just members that callers read and write. Most members are auto-properties or public fields that
 * keep exactly what is assigned. A group of double properties instead passes each assignment
 * through an equality guard and Math.Round. The number of decimals comes from
 * Globals.Default.CurrentDesignUnit at that moment, so these properties hold only rounded numbers.
 * Collections and arrays start null, two members point to further instances of this class, and the
 * two static properties are shared by all instances.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System;
    using DALRONO.TORMEREX.BusinessLogic.Models;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.BusinessObject;

    /// <summary>
    /// No constructor is declared, so a new instance reads 0 from every double, including the
    /// rounded ones, except R_CSA_N_Bond, which starts at 1. Every bool reads false and every
    /// collection and array is null. The class implements no interface and raises no events, so a
    /// change to any member is seen only by code that reads it again.
    /// </summary>
    public class AnchorForceDTO
    {
        /// <summary>
        /// Public field, as are s_ci_check, CriticalSeismic, CriticalWind and isFilledHoles, while
        /// the neighbouring Y_Max is a property. A field has no setter, so whatever double is
        /// assigned, NaN included, is kept unchanged.
        /// </summary>
        public double Y_Min;
        public double s_ci_check;
        /// <summary>
        /// Starts null and is never allocated by this class, like every array and collection member
        /// here, so a reader must check for null before indexing or enumerating.
        /// </summary>
        public AnchorLocationDTO[] Arr_Ixy { get; set; }
        public double Nuz { get; set; }
        public double Nux { get; set; }
        public double Nuy { get; set; }
        public double Muz { get; set; }
        public double Mux { get; set; }
        public double Muy { get; set; }
        public double Prof_e_X { get; set; }
        public double Prof_e_Y { get; set; }
        /// <summary>
        /// Stored as a double, so using it as a count or an array size needs a conversion. Nothing
        /// in the class keeps it equal to the length of Arr_Ixy or the count of AnchorLocations.
        /// </summary>
        public double NumberOfAnchors { get; set; }
        public double NumberOfBasePlatePoints { get; set; }
        public double Loading_Pn { get; set; }
        public double Mxx { get; set; }
        public double Myy { get; set; }
        public double Econc { get; set; }
        public double Youngs { get; set; }
        /// <summary>
        /// An ObservableCollection raises its own collection-changed events when items are added or
        /// removed. Assigning a new collection to this property raises nothing, because the class
        /// has no property-change notification, and anyone subscribed to the old collection stays
        /// subscribed to it.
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
        public ObservableCollection<AnchorLocationDTO> A_Coordinates_R { get; set; }
        public double Ix { get; set; }
        public double Iy { get; set; }
        public double Y_Max { get; set; }
        public AnchorLocationDTO Moments { get; set; }
        public AnchorLocationDTO Moments_R { get; set; }
        public double F_inc1 { get; set; }
        public double F_inc2 { get; set; }
        public double T_Max { get; set; }
        public double T_Min { get; set; }
        /// <summary>
        /// Holds its own length, fixed when the array is created. Loops over it should be bounded
        /// by Tension_N.Length rather than by NumberOfAnchors, which nothing here ties to it.
        /// </summary>
        public double[] Tension_N { get; set; }
        public OutputDTO OUTPUT { get; set; }
        public Temporary Temporary { get; set; }
        public double EPS { get; set; }
        public double Tolerance { get; set; }
        public bool Result_Found { get; set; }
        public ObservableCollection<BasePlatePointDTO> B_Coordinates_R { get; set; }
        public double T_Minimum { get; set; }
        public double Y_Length { get; set; }
        public double Theta_x { get; set; }
        public ObservableCollection<BasePlatePointDTO> B_Coordinates_Rx { get; set; }
        public double I_Sum_X { get; set; }
        public double Theta_Y { get; set; }
        public ObservableCollection<BasePlatePointDTO> B_Coordinates_Ry{ get; set; }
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
        /// Idx, Idy, Ip, V, Vx and Vy are six separate arrays with no shared size. An index that is
        /// valid for one is valid for another only if the writer filled them to the same length.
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
        /// Nullable, as are A_Cmin and A_Nsa, so null can be told apart from a stored 0.
        /// A_Smin_Active, A_Smin_Disp and the other plain doubles cannot carry that difference and
        /// read 0 when never set.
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
        public BaseMaterialType SelectedBaseMaterialType { get; set; }
        public StateDTO SelectedState { get; set; }
        public double Camin { get; set; }
        public bool R_Supplemental { get; set; }
        public LoadStateDTO L_State { get; set; }
        public SeismicConditionNDTO L_SeismicN { get; set; }
        public SeismicConditionVDTO L_SeismicV { get; set; }
        public LoadCombinationDTO L_Combination { get; set; }
        public SpacingTensionDTO R_SpacingN { get; set; }
        public SpacingShearDTO R_SpacingV { get; set; }
        public double N_uag { get; set; }
        /// <summary>
        /// Kept at full precision: unlike N_Capacity_Breakout and N_Demand_Breakout, this property
        /// has no rounding setter, so whatever double is assigned reads back unchanged.
        /// </summary>
        public double DCR_N_Breakout { get; set; }
        /// <summary>
        /// Private backing field for N_Capacity_Breakout, written only by its setter. It therefore
        /// holds either its initial 0 or a Math.Round result made under the unit that was active at
        /// the last write.
        /// </summary>
        private double n_Capacity_Breakout;
        /// <summary>
        /// Reads back rounded, not as assigned. With Globals.Default.CurrentDesignUnit equal to 2,
        /// assigning 1234.567 stores 1234.57; with any other unit code, including 0 or a negative
        /// one, it stores 1235.
        /// </summary>
        public double N_Capacity_Breakout
        {
            get => n_Capacity_Breakout;
            set
            {
                // Compares the incoming raw value with the stored, already rounded one. Under unit
                // 2 with 12.35 stored, assigning 12.35 is skipped outright. Assigning 12.351
                // passes the check but rounds back to 12.35, so the stored value ends up the same
                // either way.
                if (value != n_Capacity_Breakout)
                {
                    // The unit comes from Globals.Default at the moment of assignment, not from
                    // this object's own CurrentDesignUnit property. Two instances filled under
                    // different global units therefore hold different precisions, and a later
                    // change of the global unit does not re-round values already stored.
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_Capacity_Breakout = Math.Round(value, 2);
                    else
                        n_Capacity_Breakout = Math.Round(value, 0);
                }
            }
        }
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
        public double Pullout_N { get; set; }
        public double Pullout_N_Adj2 { get; set; }
        public double PSI_CP { get; set; }
        public double PHI_N_Pullout { get; set; }
        public double DCR_N_Pullout { get; set; }
        public StandoffTypeDTO SelectedStandoffType { get; set; }
        public InsertSizeDTO SelectedInsertSize { get; set; }
        private double demand_Steel_N;
        /// <summary>
        /// Compound assignment reads the rounded value and rounds again. Outside unit 2, starting
        /// from 10, three uses of += 0.3 each store Math.Round(10.3, 0) = 10, so the property stays
        /// at 10 instead of reaching 10.9. Under unit 2 the same three steps give 10.3, 10.6 and
        /// 10.9.
        /// </summary>
        public double Demand_Steel_N
        {
            get => demand_Steel_N;
            set
            {
                // A fresh instance holds 0, so assigning 0 fails this check and leaves the field
                // untouched. Assigning 0.004 under unit 2 passes the check and still stores
                // Math.Round(0.004, 2) = 0.
                if (value != demand_Steel_N)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        demand_Steel_N = Math.Round(value, 2);
                    else
                        demand_Steel_N = Math.Round(value, 0);
                }
            }
        }
        private double demand_Steel_V;
        /// <summary>
        /// Same two-or-zero-decimal rule as Demand_Steel_N, applied symmetrically to negative
        /// inputs: -7.456 becomes -7.46 under unit 2 and -7 under any other unit.
        /// </summary>
        public double Demand_Steel_V
        {
            get => demand_Steel_V;
            set
            {
                // NaN never compares equal, so it always passes this check, and Math.Round returns
                // it as NaN. Once NaN is stored, every later assignment also passes, because
                // nothing equals NaN.
                if (value != demand_Steel_V)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        demand_Steel_V = Math.Round(value, 2);
                    else
                        demand_Steel_V = Math.Round(value, 0);
                }
            }
        }
        public double V_uag { get; set; }
        public double Final_AseV { get; set; }
        public double Final_FyaV { get; set; }
        public double Final_FutaV { get; set; }
        public bool Final_Ductility { get; set; }
        public double Final_Vsa { get; set; }
        public double PHI_Grout { get; set; }
        public double Final_PHI_Steel { get; set; }
        /// <summary>
        /// V_Capacity_Steel and V_Demand_Steel keep full precision, while Capacity_Steel_V and
        /// Demand_Steel_V round on assignment. A number copied from one pair to the other can
        /// therefore change on the way, e.g. 4.6 outside unit 2 becomes 5.
        /// </summary>
        public double V_Capacity_Steel { get; set; }
        public double V_Demand_Steel { get; set; }
        public double DCR_V_Steel { get; set; }
        public double StandoffDistance { get; set; }
        public double BasePlateThickness { get; set; }
        public int DegofRestraint { get; set; }
        public double W_Elastic { get; set; }
        public double Length_Arm { get; set; }
        public double M_0RKS { get; set; }
        public double M_RKS { get; set; }
        public double V_RKS { get; set; }
        public double PHI_V_Steel_Lever { get; set; }
        public double DCR_V_Steel_Lever { get; set; }
        public double V_Demand_Lever { get; set; }
        public double[] Con_Edge_Array { get; set; }
        public double Samin { get; set; }
        public bool IsCloslySpaced { get; set; }
        public double BaseMaterialThickness { get; set; }
        public EdgeDTO SelectedEdge { get; set; }
        public EdgeDTO R_Edge { get; set; }
        public double Tension_Breakout { get; set; }
        public double Tension_Bond { get; set; }
        /// <summary>
        /// Independent of BP_Centroid_X and BP_Centroid_Y. Assigning this array does not update
        /// those two doubles, and assigning them does not touch the array.
        /// </summary>
        public double[] BP_Centroids { get; set; }
        public double BP_Centroid_X { get; set; }
        public double BP_Centroid_Y { get; set; }
        public double V_Capacity_Lever { get; set; }
        public BreakoutDTO DCR_V_Breakout_1 { get; set; }
        public BreakoutDTO DCR_V_Breakout_2 { get; set; }
        public BreakoutDTO DCR_V_Breakout_F { get; set; }
        public double K_CP { get; set; }
        public double V_cpg { get; set; }
        public double PHI_V_Pryout { get; set; }
        private double v_Capacity_Pryout;
        /// <summary>
        /// Outside unit 2 this rounds to a whole number using Math.Round's default midpoint rule,
        /// which sends halves to the even neighbour rather than always upward: 2.5 is stored as 2,
        /// 3.5 as 4 and 1234.5 as 1234.
        /// </summary>
        public double V_Capacity_Pryout
        {
            get => v_Capacity_Pryout;
            set
            {
                if (value != v_Capacity_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_Capacity_Pryout = Math.Round(value, 2);
                    else
                        v_Capacity_Pryout = Math.Round(value, 0);
                }
            }
        }
        private double v_Demand_Pryout;
        /// <summary>
        /// Rounded by the same rule as V_Capacity_Pryout but decided separately on each write. If
        /// Globals.Default.CurrentDesignUnit changes between setting the capacity and this demand,
        /// one can hold a whole number while the other keeps two decimals.
        /// </summary>
        public double V_Demand_Pryout
        {
            get => v_Demand_Pryout;
            set
            {
                if (value != v_Demand_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_Demand_Pryout = Math.Round(value, 2);
                    else
                        v_Demand_Pryout = Math.Round(value, 0);
                }
            }
        }
        public double DCR_V_Pryout { get; set; }
        public double DCR_N_Blowout { get; set; }
        public double DCR_N_Bond { get; set; }
        public double DCR_N_Max { get; set; }
        public double DCR_V_Max { get; set; }
        public double DCR_Interaction { get; set; }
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
        /// <summary>
        /// Pairs with N_Capacity_Breakout under the same rule. A demand of 0.4 assigned outside
        /// unit 2 reads back as 0, so later arithmetic using this property sees zero rather than
        /// the assigned value.
        /// </summary>
        public double N_Demand_Breakout
        {
            get => n_Demand_Breakout;
            set
            {
                if (value != n_Demand_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_Demand_Breakout = Math.Round(value, 2);
                    else
                        n_Demand_Breakout = Math.Round(value, 0);
                }
            }
        }

        /// <summary>
        /// Backing field for A_Heff_P. Its precision depends on which unit was active at the last
        /// successful write, so the same object can hold a whole number now and two decimals after
        /// a later write.
        /// </summary>
        private double a_Heff_P;
        /// <summary>
        /// Precision is the reverse of the demand and capacity setters: unit 2 rounds to a whole
        /// number and every other unit keeps two decimals. 152.4 is stored as 152 under unit 2 and
        /// as 152.4 otherwise. A_Heff, A_Heff_P_Breakout and Pryout_A_Heff_P are plain properties
        /// and are not rounded at all.
        /// </summary>
        public double A_Heff_P
        {
            get => a_Heff_P;
            set
            {
                // The check compares against the stored value at the precision of the unit that
                // wrote it. If 152.4 was stored outside unit 2 and the global then switches to 2,
                // assigning 152.4 again is skipped, so the value stays 152.4 instead of becoming
                // 152.
                if (value != a_Heff_P)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        a_Heff_P = Math.Round(value, 0);
                    else
                        a_Heff_P = Math.Round(value, 2);
                }
            }
        }
        /// <summary>
        /// N_Capacity_Pullout and N_Demand_Pullout are plain doubles. Capacity_Pullout and
        /// Demand_Pullout, by contrast, round on assignment, so the two pairs can read differently
        /// even when fed the same numbers.
        /// </summary>
        public double N_Capacity_Pullout { get; set; }
        public double N_Demand_Pullout { get; set; }
        public string Critical_Edge_Name { get; set; }
        public string Critical_Case { get; set; }
        public string Edge_Name { get; set; }
        /// <summary>
        /// Starts null. Once allocated, each element reads false until set, and the array length is
        /// whatever the writer chose.
        /// </summary>
        public bool[] Active_Edges { get; set; }
        public TemperatureRangeDTO SelectedTemperatureRange { get; set; }
        public string ShortTerm { get; set; }
        public string LongTerm { get; set; }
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
        private double tension_Capacity;
        /// <summary>
        /// Outside unit 2 the stored value is a whole number, so 98.7 reads back as 99 and 98.4 as
        /// 98. Under unit 2 both keep their digits as 98.7 and 98.4.
        /// </summary>
        public double Tension_Capacity
        {
            get => tension_Capacity;
            set
            {
                // The check is a strict double inequality, so a value that differs from the stored
                // one only in a distant digit still passes. It is then rounded and usually lands
                // on the same stored number.
                if (value != tension_Capacity)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        tension_Capacity = Math.Round(value, 2);
                    else
                        tension_Capacity = Math.Round(value, 0);
                }
            }
        }
        private double tension_Demand;
        /// <summary>
        /// Under unit 2, 12500.499 is stored as 12500.5; under any other unit it is stored as
        /// 12500. The rounding precision depends only on the unit, never on the size of the number.
        /// </summary>
        public double Tension_Demand
        {
            get => tension_Demand;
            set
            {
                if (value != tension_Demand)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        tension_Demand = Math.Round(value, 2);
                    else
                        tension_Demand = Math.Round(value, 0);
                }
            }
        }
        private double tension_Demand_Sustained;
        /// <summary>
        /// Rounded on its own and never derived from Tension_Demand. Assigning Tension_Demand
        /// leaves this property as it was, and the reverse holds too.
        /// </summary>
        public double Tension_Demand_Sustained
        {
            get => tension_Demand_Sustained;
            set
            {
                if (value != tension_Demand_Sustained)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        tension_Demand_Sustained = Math.Round(value, 2);
                    else
                        tension_Demand_Sustained = Math.Round(value, 0);
                }
            }
        }
        private double tension_Capacity_Sustained;
        /// <summary>
        /// A positive or negative infinity passes Math.Round unchanged. An infinity assigned here
        /// is therefore stored and read back as infinity under every unit.
        /// </summary>
        public double Tension_Capacity_Sustained
        {
            get => tension_Capacity_Sustained;
            set
            {
                if (value != tension_Capacity_Sustained)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        tension_Capacity_Sustained = Math.Round(value, 2);
                    else
                        tension_Capacity_Sustained = Math.Round(value, 0);
                }
            }
        }
        public double DCR_N_Bond_Sustained { get; set; }
        public double L_ReversalX { get; set; }
        public double L_ReversalY { get; set; }
        /// <summary>
        /// L_ReversalX_Report and L_ReversalY_Report are separate doubles. Nothing here copies
        /// L_ReversalX or L_ReversalY into them.
        /// </summary>
        public double L_ReversalX_Report { get; set; }
        public double L_ReversalY_Report { get; set; }
        public double Tau_Cr { get; set; }
        public double Nominal_Steel_N { get; set; }
        public double PHI_Steel_N { get; set; }
        private double capacity_Steel_N;
        /// <summary>
        /// A value such as 30.957 is stored as 30.96 under unit 2 and as 31 otherwise.
        /// Nominal_Steel_N and PHI_Steel_N beside it keep every digit they are given.
        /// </summary>
        public double Capacity_Steel_N
        {
            get => capacity_Steel_N;
            set
            {
                if (value != capacity_Steel_N)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        capacity_Steel_N = Math.Round(value, 2);
                    else
                        capacity_Steel_N = Math.Round(value, 0);
                }
            }
        }
        public double Nominal_Steel_V { get; set; }
        public double PHI_Steel_V { get; set; }
        private double capacity_Steel_V;
        /// <summary>
        /// Writing the same number twice costs little: the second write fails the equality check
        /// and returns without calling Math.Round or touching the field.
        /// </summary>
        public double Capacity_Steel_V
        {
            get => capacity_Steel_V;
            set
            {
                if (value != capacity_Steel_V)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        capacity_Steel_V = Math.Round(value, 2);
                    else
                        capacity_Steel_V = Math.Round(value, 0);
                }
            }
        }
        public double DCR_Shear_Steel { get; set; }
        public double Tau_Limit { get; set; }
        public double Basic_Pullout { get; set; }
        public double Nominal_Pullout { get; set; }
        private double demand_Pullout;
        /// <summary>
        /// Outside unit 2, Math.Round's default midpoint rule sends 0.5 to 0 and 1.5 to 2, the even
        /// neighbours. A half-unit demand can therefore read back as zero.
        /// </summary>
        public double Demand_Pullout
        {
            get => demand_Pullout;
            set
            {
                if (value != demand_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        demand_Pullout = Math.Round(value, 2);
                    else
                        demand_Pullout = Math.Round(value, 0);
                }
            }
        }
        private double capacity_Pullout;
        /// <summary>
        /// Capacity_Pullout rounds, while Basic_Pullout, Nominal_Pullout and N_Capacity_Pullout
        /// keep every digit. Comparing this property with any of those compares numbers of
        /// different precision.
        /// </summary>
        public double Capacity_Pullout
        {
            get => capacity_Pullout;
            set
            {
                if (value != capacity_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        capacity_Pullout = Math.Round(value, 2);
                    else
                        capacity_Pullout = Math.Round(value, 0);
                }
            }
        }
        public double F_AseN { get; set; }
        public double F_FyaN { get; set; }
        public double F_FutaN { get; set; }
        public double F_AseV { get; set; }
        public double F_FyaV { get; set; }
        public double F_FutaV { get; set; }
        private double demand_Lever;
        /// <summary>
        /// Rounding also removes floating-point noise. 0.1 + 0.2, which as a double lies slightly
        /// above 0.3, reads back as 0.3 under unit 2 and as 0 outside it.
        /// </summary>
        public double Demand_Lever
        {
            get => demand_Lever;
            set
            {
                if (value != demand_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        demand_Lever = Math.Round(value, 2);
                    else
                        demand_Lever = Math.Round(value, 0);
                }
            }
        }
        private double capacity_Lever;
        /// <summary>
        /// Capacity_Lever and Demand_Lever are rounded separately, so the gap between the stored
        /// pair can differ from the gap between the assigned values. Outside unit 2, 5.6 and 5.4
        /// are stored as 6 and 5, a gap of 1 instead of 0.2.
        /// </summary>
        public double Capacity_Lever
        {
            get => capacity_Lever;
            set
            {
                if (value != capacity_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        capacity_Lever = Math.Round(value, 2);
                    else
                        capacity_Lever = Math.Round(value, 0);
                }
            }
        }
        /// <summary>
        /// Typed as object, so any value fits, and readers must test or cast its type before use. A
        /// double or other value type assigned here is boxed.
        /// </summary>
        public object BP_Restraint { get; set; }
        public bool IsTorquedAnchor { get; set; }
        public bool IsReducedTorque { get; set; }
        public double Cac { get; set; }
        public double nExp { get; set; }
        public double Spalling_Factor { get; set; }
        public double E_Length { get; set; }
        public double SelectedHnom { get; set; }
        /// <summary>
        /// SelectedHnomforReport and SelectedAhefforReport are independent doubles. Nothing here
        /// derives them from SelectedHnom or A_Heff.
        /// </summary>
        public double SelectedHnomforReport { get; set; }
        public double SelectedAhefforReport { get; set; }
        public double BasePlateWidth { get; set; }
        public double BasePlateLength { get; set; }
        /// <summary>
        /// Errors and Errorskeys are two separate arrays. Nothing here keeps them the same length
        /// or pairs their entries by index.
        /// </summary>
        public string[] Errors { get; set; }
        public string[] Errorskeys { get; set; }
        /// <summary>
        /// Starts null. Once created, Dictionary.Add throws on a key that is already present, while
        /// the indexer replaces that key's list.
        /// </summary>
        public Dictionary<string, List<string>> ErrorsParametersList { get; set; }
        public ErrorMessagesDTO ErrorMessage { get; set; }
        private ObservableCollection<WarningsDTO> _errorsAndWarnings;
        /// <summary>
        /// Has an explicit backing field but no rounding or notification: get and set pass the
        /// collection reference straight through. The assigning caller and this object therefore
        /// share one collection, and items added through either are seen by both.
        /// </summary>
        public ObservableCollection<WarningsDTO> ErrorsAndWarnings
        {
            get => _errorsAndWarnings;
            set => _errorsAndWarnings = value;
        }
        public double Breakout_NP { get; set; }
        public double NagP { get; set; }
        public bool A_GROUPING { get; set; }
        public ProfileTypeDTO P_TYPE { get; set; }
        public double A_Np { get; set; }
        public bool InfinityCheckforReport { get; set; }
        public AnchorMaterialDTO SelectedAnchorMaterial { get; set; }
        public HoleConditionDTO SelectedHoleCondition { get; set; }
        public InsertMaterialTypeDTO SelectedInsertMaterialType { get; set; }
        private double nsa_Mod;
        /// <summary>
        /// Rounded by the global unit like the demand and capacity setters: 61.237 becomes 61.24
        /// under unit 2 and 61 otherwise. A_Nsa, I_Nsa and Final_Nsa stay unrounded, and A_Nsa may
        /// also be null.
        /// </summary>
        public double Nsa_Mod
        {
            get => nsa_Mod;
            set
            {
                if (value != nsa_Mod)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        nsa_Mod = Math.Round(value, 2);
                    else
                        nsa_Mod = Math.Round(value, 0);
                }
            }
        }
        public double DCR_N_Steel_Mod { get; set; }
        public double DCR_N_Max_Concrete { get; set; }
        public bool IsActiveAnchor { get; set; }
        public double CoverBase { get; set; }
        public double CoverEdge { get; set; }
        public double BearingArea { get; set; }
        public double Final_Nominal_Capacity { get; set; }
        private double final_Demand;
        /// <summary>
        /// The unit is read on every write, so a different value assigned after the global changes
        /// is rounded under the new rule. 7.25 stored under unit 2 becomes 7 when 7.251 is assigned
        /// with another unit active.
        /// </summary>
        public double Final_Demand
        {
            get => final_Demand;
            set
            {
                if (value != final_Demand)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        final_Demand = Math.Round(value, 2);
                    else
                        final_Demand = Math.Round(value, 0);
                }
            }
        }
        private double final_Capacity;
        /// <summary>
        /// Final_Nominal_Capacity is not rounded, so the same number assigned to both can read
        /// differently. Outside unit 2, 12.5 is kept as 12.5 there but becomes 12 here.
        /// </summary>
        public double Final_Capacity
        {
            get => final_Capacity;
            set
            {
                if (value != final_Capacity)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        final_Capacity = Math.Round(value, 2);
                    else
                        final_Capacity = Math.Round(value, 0);
                }
            }
        }
        /// <summary>
        /// Another instance of this same class, so objects can nest. Nothing here fills it, so it
        /// starts null. If one instance is assigned to two parents, changes made through either
        /// parent are seen through both.
        /// </summary>
        public AnchorForceDTO CriticalSeismic;
        public AnchorForceDTO CriticalWind;
        public double Final_DCR_N_Blowout { get; set; }
        public double AnchorEccentricityX { get; set; }
        public double AnchorEccentricityY { get; set; }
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
        public DesignPresets SelectedDesignPreset { get; set; }
        public BaseMaterialForm SelectedBaseMaterialFormType { get; set; }
        public Location SelectedLocation { get; set; }
        public bool IsSideFaceBlowoutCalculated { get; set; }
        public bool IsSideFaceBlowoutEquation { get; set; }
        /// <summary>
        /// Plain integer with no effect on rounding. The rounding setters read
        /// Globals.Default.CurrentDesignUnit instead, so setting this property alone changes no
        /// stored precision.
        /// </summary>
        public int CurrentDesignUnit { get; set; }
        public double A_Diameter { get; set; }
        public double A_Smin_Active { get; set; }
        public double A_Cmin_Active { get; set; }
        public double A_Cmin_Disp { get; set; }
        public double A_Smin_Disp { get; set; }
        public double DistanceC { get; set; }
        public bool CanContinueCalculations { get; set; }
        public bool DesignInvalid { get; set; }
        public int A_Test_Strength { get; set; }
        public double A_Hmin { get; set; }
        public double HefMin { get; set; }
        public double HefMax { get; set; }
        /// <summary>
        /// Independent of DesignInvalid and CanContinueCalculations. Nothing here keeps
        /// IsDesignValid and DesignInvalid opposite, so both can be true, or both false, at once.
        /// </summary>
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
        /// Unlike Ana, which is a double, this holds any object. A double assigned here is boxed,
        /// and reading it back as a number needs an unboxing cast to exactly double.
        /// </summary>
        public object Pryout_Ana { get; set; }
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
        public EquipmentShape EQShape { get; set; }
        public bool ActiveTopo { get; set; }       
        public bool UserKzt { get; set; }        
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
        public double R_CSA { get; set; }
        public double R_CSA_N_Steel { get; set; }
        public double R_CSA_N_Breakout { get; set; }
        public double R_CSA_N_Pullout { get; set; }
        /// <summary>
        /// The only R_CSA_ member with an initializer. A new object reads 1 here and 0 from each of
        /// its nine siblings.
        /// </summary>
        public double R_CSA_N_Bond { get; set; } = 1;
        public double R_CSA_N_Blowout { get; set; }
        public double R_CSA_V_Steel { get; set; }
        public double R_CSA_V_Lever { get; set; }
        public double R_CSA_V_Breakout { get; set; }
        public double R_CSA_V_Pryout { get; set; }
        public bool IsBendingCheck { get; set; }
        public double Alpha_M { get; set; }
        public double Alpha_Gap_V_Steel { get; set; }
        private double var_A3;
        /// <summary>
        /// Both branches round to two decimals, so the global unit has no effect: 3.14159 is stored
        /// as 3.14 under every unit.
        /// </summary>
        public double Var_A3
        {
            get => var_A3;
            set
            {
                if (value != var_A3)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        var_A3 = Math.Round(value, 2);
                    else
                        var_A3 = Math.Round(value, 2);
                }
            }
        }
        private double var_E1;
        /// <summary>
        /// Like A_Heff_P, unit 2 rounds to a whole number and every other unit keeps two decimals,
        /// so 209.87 becomes 210 or 209.87.
        /// </summary>
        public double Var_E1
        {
            get => var_E1;
            set
            {
                if (value != var_E1)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        var_E1 = Math.Round(value, 0);
                    else
                        var_E1 = Math.Round(value, 2);
                }
            }
        }
        public double Length_A { get; set; }
        public double Alpha_EQ_N_Steel { get; set; }
        public double Disp_Ratio_N_Steel { get; set; }
        private double n_RK_Steel;
        /// <summary>
        /// Two decimals under every unit, so the branch on Globals.Default.CurrentDesignUnit
        /// changes nothing. 54.321 reads back as 54.32 whatever unit is active.
        /// </summary>
        public double N_RK_Steel
        {
            get => n_RK_Steel;
            set
            {
                if (value != n_RK_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_Steel = Math.Round(value, 2);
                    else
                        n_RK_Steel = Math.Round(value, 2);
                }
            }
        }
        private double n_RK_F_Steel;
        /// <summary>
        /// Same fixed two-decimal rule. Unlike the zero-decimal branch of the demand and capacity
        /// setters, a small value such as 0.4 survives here as 0.4 under any unit.
        /// </summary>
        public double N_RK_F_Steel
        {
            get => n_RK_F_Steel;
            set
            {
                if (value != n_RK_F_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_F_Steel = Math.Round(value, 2);
                    else
                        n_RK_F_Steel = Math.Round(value, 2);
                }
            }
        }
        public double Gamma_N_Steel { get; set; }
        private double n_ED_Steel;
        /// <summary>
        /// N_ED_Steel and N_RD_Steel each round on their own, so 3.333 and 6.666 are stored as 3.33
        /// and 6.67. Any later use of the pair works from those rounded numbers.
        /// </summary>
        public double N_ED_Steel
        {
            get => n_ED_Steel;
            set
            {
                if (value != n_ED_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_ED_Steel = Math.Round(value, 2);
                    else
                        n_ED_Steel = Math.Round(value, 2);
                }
            }
        }
        private double n_RD_Steel;
        public double N_RD_Steel
        {
            get => n_RD_Steel;
            set
            {
                if (value != n_RD_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RD_Steel = Math.Round(value, 2);
                    else
                        n_RD_Steel = Math.Round(value, 2);
                }
            }
        }
        public double Alpha_EQ_N_Pullout { get; set; }
        public double Disp_Ratio_Pullout { get; set; }
        private double n_RK_F_Pullout;
        /// <summary>
        /// Repeated small increments are lost. Starting from 1, each += 0.004 stores
        /// Math.Round(1.004, 2) = 1, so no number of them moves the value.
        /// </summary>
        public double N_RK_F_Pullout
        {
            get => n_RK_F_Pullout;
            set
            {
                if (value != n_RK_F_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_F_Pullout = Math.Round(value, 2);
                    else
                        n_RK_F_Pullout = Math.Round(value, 2);
                }
            }
        }
        private double n_RK_Pullout;
        /// <summary>
        /// Apart from rounding, the equality check is the setter's only effect, so assigning 8.0
        /// when 8 is already stored does nothing at all.
        /// </summary>
        public double N_RK_Pullout
        {
            get => n_RK_Pullout;
            set
            {
                if (value != n_RK_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_Pullout = Math.Round(value, 2);
                    else
                        n_RK_Pullout = Math.Round(value, 2);
                }
            }
        }
        public double Gamma_Pullout { get; set; }
        private double n_ED_Pullout;
        /// <summary>
        /// 0.125 is exact as a double, and Math.Round(0.125, 2) sends it to the even neighbour
        /// 0.12, not 0.13. The same midpoint rule applies to every two-decimal setter here.
        /// </summary>
        public double N_ED_Pullout
        {
            get => n_ED_Pullout;
            set
            {
                if (value != n_ED_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_ED_Pullout = Math.Round(value, 2);
                    else
                        n_ED_Pullout = Math.Round(value, 2);
                }
            }
        }
        private double n_RD_Pullout;
        /// <summary>
        /// Rounded to two decimals independently of N_ED_Pullout. Assigning one of the pair never
        /// changes the other.
        /// </summary>
        public double N_RD_Pullout
        {
            get => n_RD_Pullout;
            set
            {
                if (value != n_RD_Pullout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RD_Pullout = Math.Round(value, 2);
                    else
                        n_RD_Pullout = Math.Round(value, 2);
                }
            }
        }
        public double nExp_Pullout { get; set; }
        public double Alpha_EQ_V_Steel { get; set; }
        public double Disp_Ratio_V_Steel { get; set; }
        public double K7_V_Steel { get; set; }
        private double v_RK_F_Steel;
        /// <summary>
        /// Fixed two decimals, so 17.996 reads back as 18, because the rounding carries into the
        /// whole number.
        /// </summary>
        public double V_RK_F_Steel
        {
            get => v_RK_F_Steel;
            set
            {
                if (value != v_RK_F_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_RK_F_Steel = Math.Round(value, 2);
                    else
                        v_RK_F_Steel = Math.Round(value, 2);
                }
            }
        }
        private double v_RK_Steel;
        /// <summary>
        /// V_RK_Steel, V0_RK_Steel and V_RK_F_Steel are three separate rounded values. Assigning
        /// one leaves the other two as they were.
        /// </summary>
        public double V_RK_Steel
        {
            get => v_RK_Steel;
            set
            {
                if (value != v_RK_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_RK_Steel = Math.Round(value, 2);
                    else
                        v_RK_Steel = Math.Round(value, 2);
                }
            }
        }
        private double v0_RK_Steel;
        /// <summary>
        /// Negative inputs round to two decimals as well: -0.004 is stored as 0 and -0.006 as
        /// -0.01.
        /// </summary>
        public double V0_RK_Steel
        {
            get => v0_RK_Steel;
            set
            {
                if (value != v0_RK_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v0_RK_Steel = Math.Round(value, 2);
                    else
                        v0_RK_Steel = Math.Round(value, 2);
                }
            }
        }
        public double Gamma_V_Steel { get; set; }
        private double v_ED_Steel;
        /// <summary>
        /// Rounded at assignment only. A value read from here and multiplied elsewhere is not
        /// rounded again unless it is written back through one of these setters.
        /// </summary>
        public double V_ED_Steel
        {
            get => v_ED_Steel;
            set
            {
                if (value != v_ED_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_ED_Steel = Math.Round(value, 2);
                    else
                        v_ED_Steel = Math.Round(value, 2);
                }
            }
        }
        private double v_RD_Steel;
        /// <summary>
        /// Two decimals under every unit, like V_ED_Steel. An infinity assigned here stays infinite
        /// and NaN stays NaN.
        /// </summary>
        public double V_RD_Steel
        {
            get => v_RD_Steel;
            set
            {
                if (value != v_RD_Steel)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_RD_Steel = Math.Round(value, 2);
                    else
                        v_RD_Steel = Math.Round(value, 2);
                }
            }
        }
        private double n_ED_Lever;
        /// <summary>
        /// N_ED_Lever and N_RD_Lever follow the same fixed two-decimal rule as the lever moments
        /// below: 2.999 becomes 3.
        /// </summary>
        public double N_ED_Lever
        {
            get => n_ED_Lever;
            set
            {
                if (value != n_ED_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_ED_Lever = Math.Round(value, 2);
                    else
                        n_ED_Lever = Math.Round(value, 2);
                }
            }
        }
        private double n_RD_Lever;
        /// <summary>
        /// Independent of N_ED_Lever. Nothing here computes one from the other, and each setter
        /// sees only its own stored value.
        /// </summary>
        public double N_RD_Lever
        {
            get => n_RD_Lever;
            set
            {
                if (value != n_RD_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RD_Lever = Math.Round(value, 2);
                    else
                        n_RD_Lever = Math.Round(value, 2);
                }
            }
        }
        private double m0_RK_Lever;
        /// <summary>
        /// Rounded to two decimals, while Length_Arm, W_Elastic and M_0RKS stay unrounded. An equal
        /// number assigned here and to M_0RKS can read back differently, e.g. 13.456 and 13.46.
        /// </summary>
        public double M0_RK_Lever
        {
            get => m0_RK_Lever;
            set
            {
                if (value != m0_RK_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        m0_RK_Lever = Math.Round(value, 2);
                    else
                        m0_RK_Lever = Math.Round(value, 2);
                }
            }
        }
        private double m_RK_Lever;
        /// <summary>
        /// Two decimals under every unit. Assigning M0_RK_Lever does not update this property, nor
        /// the reverse.
        /// </summary>
        public double M_RK_Lever
        {
            get => m_RK_Lever;
            set
            {
                if (value != m_RK_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        m_RK_Lever = Math.Round(value, 2);
                    else
                        m_RK_Lever = Math.Round(value, 2);
                }
            }
        }
        /// <summary>
        /// Plain auto-property between rounding neighbours. A value here keeps full double
        /// precision, so comparing it with M_RK_Lever or V_RD_Lever compares rounded with unrounded
        /// numbers.
        /// </summary>
        public double V_RK_Lever { get; set; }
        public double Gamma_Lever { get; set; }
        /// <summary>
        /// Separate from Gamma_Lever. Nothing here computes one from the other, so setting one
        /// leaves the other as it was.
        /// </summary>
        public double Gamma_Lever_Inv { get; set; }
        private double v_RD_Lever;
        /// <summary>
        /// Fixed two-decimal rounding: 0.996 is stored as 1, and 0.994 as 0.99.
        /// </summary>
        public double V_RD_Lever
        {
            get => v_RD_Lever;
            set
            {
                if (value != v_RD_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_RD_Lever = Math.Round(value, 2);
                    else
                        v_RD_Lever = Math.Round(value, 2);
                }
            }
        }
        private double v_ED_Lever;
        /// <summary>
        /// Same rule as V_RD_Lever, decided independently. If the same raw number is assigned to
        /// both, the two read back equal.
        /// </summary>
        public double V_ED_Lever
        {
            get => v_ED_Lever;
            set
            {
                if (value != v_ED_Lever)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_ED_Lever = Math.Round(value, 2);
                    else
                        v_ED_Lever = Math.Round(value, 2);
                }
            }
        }
        public double Alpha_EQ_N_Breakout { get; set; }
        private double area_ACT_Breakout;
        /// <summary>
        /// Areas keep three decimals outside unit 2 and none under it: 45.6789 is stored as 45.679
        /// with another unit active, or as 46 under unit 2.
        /// </summary>
        public double Area_ACT_Breakout
        {
            get => area_ACT_Breakout;
            set
            {
                if (value != area_ACT_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        area_ACT_Breakout = Math.Round(value, 0);
                    else
                        area_ACT_Breakout = Math.Round(value, 3);
                }
            }
        }
        private double area_REF_Breakout;
        /// <summary>
        /// Same zero-or-three-decimal rule as Area_ACT_Breakout. Under unit 2 both areas are whole
        /// numbers, so a ratio of the stored pair uses rounded operands.
        /// </summary>
        public double Area_REF_Breakout
        {
            get => area_REF_Breakout;
            set
            {
                if (value != area_REF_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        area_REF_Breakout = Math.Round(value, 0);
                    else
                        area_REF_Breakout = Math.Round(value, 3);
                }
            }
        }
        public double PSI_N_S_Breakout { get; set; }
        public double PSI_N_RE_Breakout { get; set; }
        public double PSI_N_EC_Breakout { get; set; }
        public double PSI_N_ECx_Breakout { get; set; }
        public double PSI_N_ECy_Breakout { get; set; }
        public double PSI_N_M_Breakout { get; set; }
        private double n_RK_Breakout;
        /// <summary>
        /// Two decimals whatever the unit, unlike the breakout areas, whose precision follows the
        /// unit.
        /// </summary>
        public double N_RK_Breakout
        {
            get => n_RK_Breakout;
            set
            {
                if (value != n_RK_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_Breakout = Math.Round(value, 2);
                    else
                        n_RK_Breakout = Math.Round(value, 2);
                }
            }
        }
        public double Disp_Ratio_Breakout { get; set; }
        private double n_RK_F_Breakout;
        /// <summary>
        /// Rounded independently of N_RK_Breakout and N_RK_0_Breakout. None of the three setters
        /// reads another property.
        /// </summary>
        public double N_RK_F_Breakout
        {
            get => n_RK_F_Breakout;
            set
            {
                if (value != n_RK_F_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_F_Breakout = Math.Round(value, 2);
                    else
                        n_RK_F_Breakout = Math.Round(value, 2);
                }
            }
        }
        private double n_RK_0_Breakout;
        /// <summary>
        /// Fixed two decimals: 102.345 becomes 102.35 or 102.34, depending on which side of the
        /// midpoint the double lands, so exact-half inputs are not reliable to the last digit.
        /// </summary>
        public double N_RK_0_Breakout
        {
            get => n_RK_0_Breakout;
            set
            {
                if (value != n_RK_0_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_0_Breakout = Math.Round(value, 2);
                    else
                        n_RK_0_Breakout = Math.Round(value, 2);
                }
            }
        }
        public double Gamma_N_Breakout { get; set; }
        private double n_ED_Breakout;
        /// <summary>
        /// N_ED_Breakout and N_RD_Breakout round alike. N_Demand_Breakout above uses the
        /// unit-dependent rule instead, so the two demand-side properties can differ for one input.
        /// </summary>
        public double N_ED_Breakout
        {
            get => n_ED_Breakout;
            set
            {
                if (value != n_ED_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_ED_Breakout = Math.Round(value, 2);
                    else
                        n_ED_Breakout = Math.Round(value, 2);
                }
            }
        }
        private double n_RD_Breakout;
        /// <summary>
        /// Two decimals under every unit. A write of the value already stored is skipped by the
        /// check.
        /// </summary>
        public double N_RD_Breakout
        {
            get => n_RD_Breakout;
            set
            {
                if (value != n_RD_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RD_Breakout = Math.Round(value, 2);
                    else
                        n_RD_Breakout = Math.Round(value, 2);
                }
            }
        }
        /// <summary>
        /// Plain double, unlike A_Heff_P, which rounds by unit. Any value assigned here keeps full
        /// precision.
        /// </summary>
        public double A_Heff_P_Breakout { get; set; }
        private double c_CR_N_Breakout;
        /// <summary>
        /// Zero decimals under unit 2 and three otherwise: 187.4567 is stored as 187 or as 187.457.
        /// </summary>
        public double C_CR_N_Breakout
        {
            get => c_CR_N_Breakout;
            set
            {
                if (value != c_CR_N_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        c_CR_N_Breakout = Math.Round(value, 0);
                    else
                        c_CR_N_Breakout = Math.Round(value, 3);
                }
            }
        }
        private double s_CR_N_Breakout;
        /// <summary>
        /// Follows the same rule as C_CR_N_Breakout but rounds independently. Nothing here keeps
        /// this value at any fixed multiple of that one.
        /// </summary>
        public double S_CR_N_Breakout
        {
            get => s_CR_N_Breakout;
            set
            {
                if (value != s_CR_N_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        s_CR_N_Breakout = Math.Round(value, 0);
                    else
                        s_CR_N_Breakout = Math.Round(value, 3);
                }
            }
        }
        public double K1_Breakout { get; set; }
        public double Alpha_Sus { get; set; }
        public double Alpha_Sus_Bond { get; set; }
        public double Alpha_EQ_N_Bond { get; set; }
        /// <summary>
        /// C# names are case-sensitive, so Tau_UCR and Tau_Uncr are two separate doubles. Writing
        /// one leaves the other unchanged.
        /// </summary>
        public double Tau_UCR { get; set; }
        private double tau_RK;
        /// <summary>
        /// Unit 2 keeps two decimals and every other unit keeps three, the only setter here with
        /// that pair: 1.23456 becomes 1.23 or 1.235.
        /// </summary>
        public double Tau_RK
        {
            get => tau_RK;
            set
            {
                if (value != tau_RK)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        tau_RK = Math.Round(value, 2);
                    else
                        tau_RK = Math.Round(value, 3);
                }
            }
        }
        public double PSI_SUS_0_Bond { get; set; }
        public double PSI_SUS_Bond { get; set; }
        private double n_RK_0_Bond;
        /// <summary>
        /// Fixed two decimals. Outside unit 2 this keeps decimals that N_Capacity_Breakout would
        /// drop, so equal inputs can read back differently across the two.
        /// </summary>
        public double N_RK_0_Bond
        {
            get => n_RK_0_Bond;
            set
            {
                if (value != n_RK_0_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_0_Bond = Math.Round(value, 2);
                    else
                        n_RK_0_Bond = Math.Round(value, 2);
                }
            }
        }
        /// <summary>
        /// Plain double, while C_CR_NP_Bond right after it rounds by unit. Equal inputs of 120.456
        /// read back as 120.456 here and as 120 under unit 2 there.
        /// </summary>
        public double S_CR_NP_Bond { get; set; }
        private double c_CR_NP_Bond;
        /// <summary>
        /// Zero decimals under unit 2 and three otherwise, the same rule as C_CR_N_Breakout.
        /// </summary>
        public double C_CR_NP_Bond
        {
            get => c_CR_NP_Bond;
            set
            {
                if (value != c_CR_NP_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        c_CR_NP_Bond = Math.Round(value, 0);
                    else
                        c_CR_NP_Bond = Math.Round(value, 3);
                }
            }
        }
        public double K3 { get; set; }
        public double Tau_RK_C { get; set; }
        public double PSI_G_0_Bond { get; set; }
        public double PSI_G_Bond { get; set; }
        public double PSI_S_Bond { get; set; }
        public double PSI_RE_Bond { get; set; }
        public double PSI_EC_Bond { get; set; }
        public double Gamma_N_Bond { get; set; }
        /// <summary>
        /// Plain double between rounded bond values, so it keeps every digit. N_RK_Bond beside it
        /// is rounded to two decimals.
        /// </summary>
        public double N_RK_F_Bond { get; set; }
        private double n_RK_Bond;
        /// <summary>
        /// Fixed two decimals: 75.555 reads back as 75.56 or 75.55, depending on how the double
        /// sits relative to the midpoint.
        /// </summary>
        public double N_RK_Bond
        {
            get => n_RK_Bond;
            set
            {
                if (value != n_RK_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_Bond = Math.Round(value, 2);
                    else
                        n_RK_Bond = Math.Round(value, 2);
                }
            }
        }
        private double n_RD_Bond;
        /// <summary>
        /// Rounded to two decimals on its own. Assigning N_RK_Bond does not update it.
        /// </summary>
        public double N_RD_Bond
        {
            get => n_RD_Bond;
            set
            {
                if (value != n_RD_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RD_Bond = Math.Round(value, 2);
                    else
                        n_RD_Bond = Math.Round(value, 2);
                }
            }
        }
        private double n_ED_Bond;
        /// <summary>
        /// Same rule as N_RD_Bond. A value of 0.001 is stored as 0 under every unit.
        /// </summary>
        public double N_ED_Bond
        {
            get => n_ED_Bond;
            set
            {
                if (value != n_ED_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_ED_Bond = Math.Round(value, 2);
                    else
                        n_ED_Bond = Math.Round(value, 2);
                }
            }
        }
        private double area_ACT_Bond;
        /// <summary>
        /// Bond areas keep two decimals outside unit 2, not three as the breakout areas do: 45.6789
        /// becomes 45.68 here, but 45.679 in Area_ACT_Breakout.
        /// </summary>
        public double Area_ACT_Bond
        {
            get => area_ACT_Bond;
            set
            {
                if (value != area_ACT_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        area_ACT_Bond = Math.Round(value, 0);
                    else
                        area_ACT_Bond = Math.Round(value, 2);
                }
            }
        }
        private double area_REF_Bond;
        /// <summary>
        /// Zero decimals under unit 2, two otherwise, rounded independently of Area_ACT_Bond.
        /// </summary>
        public double Area_REF_Bond
        {
            get => area_REF_Bond;
            set
            {
                if (value != area_REF_Bond)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        area_REF_Bond = Math.Round(value, 0);
                    else
                        area_REF_Bond = Math.Round(value, 2);
                }
            }
        }
        public double Alpha_EQ_N_Split { get; set; }
        private double n_RK_0_Split;
        /// <summary>
        /// Fixed two decimals, like the other split forces below.
        /// </summary>
        public double N_RK_0_Split
        {
            get => n_RK_0_Split;
            set
            {
                if (value != n_RK_0_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_0_Split = Math.Round(value, 2);
                    else
                        n_RK_0_Split = Math.Round(value, 2);
                }
            }
        }
        private double area_ACT_Split;
        /// <summary>
        /// Split areas follow the bond rule, zero or two decimals by unit: 880.125 becomes 880
        /// under unit 2.
        /// </summary>
        public double Area_ACT_Split
        {
            get => area_ACT_Split;
            set
            {
                if (value != area_ACT_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        area_ACT_Split = Math.Round(value, 0);
                    else
                        area_ACT_Split = Math.Round(value, 2);
                }
            }
        }
        private double area_REF_Split;
        /// <summary>
        /// Same rule as Area_ACT_Split, with no link between the two stored values.
        /// </summary>
        public double Area_REF_Split
        {
            get => area_REF_Split;
            set
            {
                if (value != area_REF_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        area_REF_Split = Math.Round(value, 0);
                    else
                        area_REF_Split = Math.Round(value, 2);
                }
            }
        }
        public double PSI_S_Split { get; set; }
        public double PSI_RE_Split { get; set; }
        public double PSI_H_Split { get; set; }
        public double Ecc_N_Split { get; set; }
        public double PSI_EC_Split { get; set; }
        public double Gamma_Split { get; set; }
        private double n_RK_Split;
        /// <summary>
        /// Two decimals whatever the unit. 0.005 lies on a binary midpoint, so its last digit after
        /// rounding is not reliable.
        /// </summary>
        public double N_RK_Split
        {
            get => n_RK_Split;
            set
            {
                if (value != n_RK_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_Split = Math.Round(value, 2);
                    else
                        n_RK_Split = Math.Round(value, 2);
                }
            }
        }
        private double n_RK_F_Split;
        /// <summary>
        /// Rounded independently of N_RK_Split. A write of the same value twice is skipped the
        /// second time.
        /// </summary>
        public double N_RK_F_Split
        {
            get => n_RK_F_Split;
            set
            {
                if (value != n_RK_F_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_F_Split = Math.Round(value, 2);
                    else
                        n_RK_F_Split = Math.Round(value, 2);
                }
            }
        }
        private double c_CR_SP_Split;
        /// <summary>
        /// Zero decimals under unit 2 and two otherwise: 187.456 becomes 187 or 187.46.
        /// </summary>
        public double C_CR_SP_Split
        {
            get => c_CR_SP_Split;
            set
            {
                if (value != c_CR_SP_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        c_CR_SP_Split = Math.Round(value, 0);
                    else
                        c_CR_SP_Split = Math.Round(value, 2);
                }
            }
        }
        private double s_CR_SP_Split;
        /// <summary>
        /// Same rule as C_CR_SP_Split, decided separately on each write.
        /// </summary>
        public double S_CR_SP_Split
        {
            get => s_CR_SP_Split;
            set
            {
                if (value != s_CR_SP_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        s_CR_SP_Split = Math.Round(value, 0);
                    else
                        s_CR_SP_Split = Math.Round(value, 2);
                }
            }
        }
        private double n_RD_Split;
        /// <summary>
        /// Fixed two decimals. N_RD_Split and N_ED_Split each round on their own, and DCR_Split
        /// below is not rounded.
        /// </summary>
        public double N_RD_Split
        {
            get => n_RD_Split;
            set
            {
                if (value != n_RD_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RD_Split = Math.Round(value, 2);
                    else
                        n_RD_Split = Math.Round(value, 2);
                }
            }
        }
        private double n_ED_Split;
        /// <summary>
        /// Two decimals under every unit: 19.999 becomes 20.
        /// </summary>
        public double N_ED_Split
        {
            get => n_ED_Split;
            set
            {
                if (value != n_ED_Split)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_ED_Split = Math.Round(value, 2);
                    else
                        n_ED_Split = Math.Round(value, 2);
                }
            }
        }
        public double DCR_Split { get; set; }
        private double disp_DLS_N;
        /// <summary>
        /// Three decimals under every unit: 0.12345 becomes 0.123, so values smaller than 0.0005
        /// are stored as 0.
        /// </summary>
        public double Disp_DLS_N
        {
            get => disp_DLS_N;
            set
            {
                if (value != disp_DLS_N)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        disp_DLS_N = Math.Round(value, 3);
                    else
                        disp_DLS_N = Math.Round(value, 3);
                }
            }
        }
        private double disp_DLS_N_Anchor;
        /// <summary>
        /// Same three-decimal rule as Disp_DLS_N but independent of it. Nothing here relates the
        /// two stored values.
        /// </summary>
        public double Disp_DLS_N_Anchor
        {
            get => disp_DLS_N_Anchor;
            set
            {
                if (value != disp_DLS_N_Anchor)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        disp_DLS_N_Anchor = Math.Round(value, 3);
                    else
                        disp_DLS_N_Anchor = Math.Round(value, 3);
                }
            }
        }
        private double disp_DLS_V;
        /// <summary>
        /// Three decimals for every unit: 0.0456 becomes 0.046.
        /// </summary>
        public double Disp_DLS_V
        {
            get => disp_DLS_V;
            set
            {
                if (value != disp_DLS_V)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        disp_DLS_V = Math.Round(value, 3);
                    else
                        disp_DLS_V = Math.Round(value, 3);
                }
            }
        }
        private double disp_DLS_V_Anchor;
        /// <summary>
        /// Rounded to three decimals independently of Disp_DLS_V.
        /// </summary>
        public double Disp_DLS_V_Anchor
        {
            get => disp_DLS_V_Anchor;
            set
            {
                if (value != disp_DLS_V_Anchor)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        disp_DLS_V_Anchor = Math.Round(value, 3);
                    else
                        disp_DLS_V_Anchor = Math.Round(value, 3);
                }
            }
        }
        public double H_Eff_Prime_Pryout_BR { get; set; }
        public double H_Eff_Prime_Pryout_BO { get; set; }
        public double K1_Pryout_BR { get; set; }
        private double area_ACT_Pryout_BR;
        /// <summary>
        /// Zero decimals under unit 2 and two otherwise, unlike the three kept by
        /// Area_ACT_Breakout.
        /// </summary>
        public double Area_ACT_Pryout_BR
        {
            get => area_ACT_Pryout_BR;
            set
            {
                if (value != area_ACT_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        area_ACT_Pryout_BR = Math.Round(value, 0);
                    else
                        area_ACT_Pryout_BR = Math.Round(value, 2);
                }
            }
        }
        private double area_REF_Pryout_BR;
        /// <summary>
        /// Same zero-or-two rule as Area_ACT_Pryout_BR, applied separately.
        /// </summary>
        public double Area_REF_Pryout_BR
        {
            get => area_REF_Pryout_BR;
            set
            {
                if (value != area_REF_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        area_REF_Pryout_BR = Math.Round(value, 0);
                    else
                        area_REF_Pryout_BR = Math.Round(value, 2);
                }
            }
        }
        public double PSI_N_S_Pryout_BR { get; set; }
        public double PSI_N_RE_Pryout_BR { get; set; }
        public double PSI_N_ECx_Pryout_BR { get; set; }
        public double PSI_N_ECy_Pryout_BR { get; set; }
        public double PSI_N_EC_Pryout_BR { get; set; }
        public double PSI_N_M_Pryout_BR { get; set; }
        private double n_RK_0_Pryout_BR;
        /// <summary>
        /// Fixed two decimals, while the neighbouring PSI factors stay unrounded.
        /// </summary>
        public double N_RK_0_Pryout_BR
        {
            get => n_RK_0_Pryout_BR;
            set
            {
                if (value != n_RK_0_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_0_Pryout_BR = Math.Round(value, 2);
                    else
                        n_RK_0_Pryout_BR = Math.Round(value, 2);
                }
            }
        }
        private double n_RK_Pryout_BR;
        /// <summary>
        /// Two decimals under every unit. Assigning N_RK_0_Pryout_BR does not change it.
        /// </summary>
        public double N_RK_Pryout_BR
        {
            get => n_RK_Pryout_BR;
            set
            {
                if (value != n_RK_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_Pryout_BR = Math.Round(value, 2);
                    else
                        n_RK_Pryout_BR = Math.Round(value, 2);
                }
            }
        }
        private double tau_RK_Pryout_BO;
        /// <summary>
        /// Two decimals under every unit, while Tau_RK uses three outside unit 2. 1.23456 becomes
        /// 1.23 here but 1.235 there.
        /// </summary>
        public double Tau_RK_Pryout_BO
        {
            get => tau_RK_Pryout_BO;
            set
            {
                if (value != tau_RK_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        tau_RK_Pryout_BO = Math.Round(value, 2);
                    else
                        tau_RK_Pryout_BO = Math.Round(value, 2);
                }
            }
        }
        public double Alpha_Sus_Pryout_BO { get; set; }
        public double PSI_SUS_0_pryout_BO { get; set; }
        public double PSI_SUS_Pryout_BO { get; set; }
        private double n_RK_0_Pryout_BO;
        /// <summary>
        /// Fixed two decimals, independent of N_RK_0_Pryout_BR.
        /// </summary>
        public double N_RK_0_Pryout_BO
        {
            get => n_RK_0_Pryout_BO;
            set
            {
                if (value != n_RK_0_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_0_Pryout_BO = Math.Round(value, 2);
                    else
                        n_RK_0_Pryout_BO = Math.Round(value, 2);
                }
            }
        }
        private double c_CR_NP_Pryout_BO;
        /// <summary>
        /// Zero decimals under unit 2 and two otherwise: 95.678 becomes 96 or 95.68.
        /// </summary>
        public double C_CR_NP_Pryout_BO
        {
            get => c_CR_NP_Pryout_BO;
            set
            {
                if (value != c_CR_NP_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        c_CR_NP_Pryout_BO = Math.Round(value, 0);
                    else
                        c_CR_NP_Pryout_BO = Math.Round(value, 2);
                }
            }
        }
        private double s_CR_NP_Pryout_BO;
        /// <summary>
        /// Same zero-or-two rule as C_CR_NP_Pryout_BO, rounded independently.
        /// </summary>
        public double S_CR_NP_Pryout_BO
        {
            get => s_CR_NP_Pryout_BO;
            set
            {
                if (value != s_CR_NP_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        s_CR_NP_Pryout_BO = Math.Round(value, 0);
                    else
                        s_CR_NP_Pryout_BO = Math.Round(value, 2);
                }
            }
        }
        private double area_ACT_Pryout_BO;
        /// <summary>
        /// Zero or two decimals by unit, like the other pryout areas.
        /// </summary>
        public double Area_ACT_Pryout_BO
        {
            get => area_ACT_Pryout_BO;
            set
            {
                if (value != area_ACT_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        area_ACT_Pryout_BO = Math.Round(value, 0);
                    else
                        area_ACT_Pryout_BO = Math.Round(value, 2);
                }
            }
        }
        private double area_REF_Pryout_BO;
        /// <summary>
        /// Same rule as Area_ACT_Pryout_BO. Under unit 2 both are whole numbers.
        /// </summary>
        public double Area_REF_Pryout_BO
        {
            get => area_REF_Pryout_BO;
            set
            {
                if (value != area_REF_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        area_REF_Pryout_BO = Math.Round(value, 0);
                    else
                        area_REF_Pryout_BO = Math.Round(value, 2);
                }
            }
        }
        public double K3_Pryout_BO { get; set; }
        public double Tau_RK_C_Pryout_BO { get; set; }
        public double PSI_G_0_Pryout_BO { get; set; }
        public double PSI_G_Pryout_BO { get; set; }
        public double PSI_S_Pryout_BO { get; set; }
        public double PSI_RE_Pryout_BO { get; set; }
        public double PSI_EC_Pryout_BO { get; set; }
        private double n_RK_Pryout_BO;
        /// <summary>
        /// Two decimals under every unit.
        /// </summary>
        public double N_RK_Pryout_BO
        {
            get => n_RK_Pryout_BO;
            set
            {
                if (value != n_RK_Pryout_BO)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_Pryout_BO = Math.Round(value, 2);
                    else
                        n_RK_Pryout_BO = Math.Round(value, 2);
                }
            }
        }
        public double H_Eff_Prime_Pryout { get; set; }
        public double K1_Pryout { get; set; }
        /// <summary>
        /// Plain double, while Area_ACT_Pryout_BR and Area_ACT_Pryout_BO round by unit. A value
        /// copied from either of those into this property keeps the rounding it already had.
        /// </summary>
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
        private double n_RK_Pryout;
        /// <summary>
        /// Rounded to two decimals, while N_RK_0_Pryout above stays unrounded.
        /// </summary>
        public double N_RK_Pryout
        {
            get => n_RK_Pryout;
            set
            {
                if (value != n_RK_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        n_RK_Pryout = Math.Round(value, 2);
                    else
                        n_RK_Pryout = Math.Round(value, 2);
                }
            }
        }
        public double R_Factor_Pryout { get; set; }
        public double K8_Pryout { get; set; }
        private double v_RK_Pryout;
        /// <summary>
        /// Fixed two decimals: 33.336 becomes 33.34.
        /// </summary>
        public double V_RK_Pryout
        {
            get => v_RK_Pryout;
            set
            {
                if (value != v_RK_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_RK_Pryout = Math.Round(value, 2);
                    else
                        v_RK_Pryout = Math.Round(value, 2);
                }
            }
        }
        public double Alpha_EQ_Pryout { get; set; }
        public double Alpha_Gap_Pryout { get; set; }
        public double Disp_Ratio_Pryout { get; set; }
        private double v_RK_F_Pryout;
        /// <summary>
        /// Rounded independently of V_RK_Pryout, to two decimals under every unit.
        /// </summary>
        public double V_RK_F_Pryout
        {
            get => v_RK_F_Pryout;
            set
            {
                if (value != v_RK_F_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_RK_F_Pryout = Math.Round(value, 2);
                    else
                        v_RK_F_Pryout = Math.Round(value, 2);
                }
            }
        }
        public double Gamma_Inst_Pryout { get; set; }
        public double Gamma_C_Pryout { get; set; }
        public double Gamma_Pryout { get; set; }
        private double v_RD_Pryout;
        /// <summary>
        /// Two decimals whatever the unit. V_Capacity_Pryout uses the unit-dependent rule instead,
        /// so equal inputs can differ: 12.6 becomes 13 there outside unit 2.
        /// </summary>
        public double V_RD_Pryout
        {
            get => v_RD_Pryout;
            set
            {
                if (value != v_RD_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_RD_Pryout = Math.Round(value, 2);
                    else
                        v_RD_Pryout = Math.Round(value, 2);
                }
            }
        }
        private double v_ED_Pryout;
        /// <summary>
        /// Same fixed rule as V_RD_Pryout, applied independently.
        /// </summary>
        public double V_ED_Pryout
        {
            get => v_ED_Pryout;
            set
            {
                if (value != v_ED_Pryout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        v_ED_Pryout = Math.Round(value, 2);
                    else
                        v_ED_Pryout = Math.Round(value, 2);
                }
            }
        }
        public double DCR_Pryout { get; set; }
        private double c_CR_N_Pryout_BR;
        /// <summary>
        /// Zero decimals under unit 2 and two otherwise, the pryout counterpart of C_CR_N_Breakout
        /// but with two decimals instead of three.
        /// </summary>
        public double C_CR_N_Pryout_BR
        {
            get => c_CR_N_Pryout_BR;
            set
            {
                if (value != c_CR_N_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        c_CR_N_Pryout_BR = Math.Round(value, 0);
                    else
                        c_CR_N_Pryout_BR = Math.Round(value, 2);
                }
            }
        }
        private double s_CR_NP_Pryout_BR;
        /// <summary>
        /// Same zero-or-two rule, independent of C_CR_N_Pryout_BR.
        /// </summary>
        public double S_CR_NP_Pryout_BR
        {
            get => s_CR_NP_Pryout_BR;
            set
            {
                if (value != s_CR_NP_Pryout_BR)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        s_CR_NP_Pryout_BR = Math.Round(value, 0);
                    else
                        s_CR_NP_Pryout_BR = Math.Round(value, 2);
                }
            }
        }
        public double K9 { get; set; }
        private double diameter_V_Breakout;
        /// <summary>
        /// Zero decimals under unit 2 and two otherwise: 12.7 becomes 13 or 12.7.
        /// </summary>
        public double Diameter_V_Breakout
        {
            get => diameter_V_Breakout;
            set
            {
                if (value != diameter_V_Breakout)
                {
                    if (Globals.Default.CurrentDesignUnit == 2)
                        diameter_V_Breakout = Math.Round(value, 0);
                    else
                        diameter_V_Breakout = Math.Round(value, 2);
                }
            }
        }
        /// <summary>
        /// Both lists start null. Once created, they keep insertion order and allow duplicate
        /// entries.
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
        /// <summary>
        /// The Gamma_*_Inv properties are plain doubles. Nothing here computes them from the
        /// matching Gamma_* values, so each pair holds whatever was last assigned to each side.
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
        public double Lambda_AB { get; set; }
        public MethodDTO SelectedMethod { get; set; }
        /// <summary>
        /// Static, so one value is shared by every instance in the process, including those held in
        /// CriticalSeismic and CriticalWind, and creating a new object does not reset it.
        /// </summary>
        public static bool IsFirstLoad { get; set; }
        /// <summary>
        /// Static, starting at 0 once per process. Nothing in the class changes it.
        /// </summary>
        public static int CallCount { get; set; } = 0;
        public bool IsTrilinearInteraction { get; set; }
        /// <summary>
        /// Separate from IsTrilinearInteraction. Setting one does not change the other.
        /// </summary>
        public bool IsTrilinearInteractionUI { get; set; }
        public double GroutStrength { get;set; }
        /// <summary>
        /// Public bool field that starts false. Like the other public fields, it has no setter
        /// logic, so any value assigned is stored as is.
        /// </summary>
        public bool isFilledHoles;

    }
}
