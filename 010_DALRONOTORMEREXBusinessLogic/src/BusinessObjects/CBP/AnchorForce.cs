/*
 * Holds the inputs, selections, intermediate values, results, report flags and messages of one CBP
 * anchor calculation as a single serializable object. Apart from the constructor and the property
 * setters, it has no logic of its own. The constructor hooks the instance to a messenger token, so
 * a warnings collection sent later lands in ErrorsAndWarnings. Many numeric properties round on
 * every set, to a number of decimals chosen from the global design unit at that moment, so that
 * global must be set before values are written, and the getters never round again. The spacing
 * arrays, Group_Index and the parameter dictionary are left out of serialization and are null
 * after a load.
 */
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using static System.Math;
using InsertSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;
using DesignUnit = DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP {
    /// <summary>
    /// Binary serialization, which this attribute enables, stores every field except those marked
    /// NonSerialized, including the private backing fields below. It restores them without running
    /// the constructor or any setter. XmlSerializer works differently: it writes public fields and
    /// read-write properties, calls the parameterless constructor on load, and then assigns values
    /// through the setters. As a result, the rounding setters run again during an XML load but not
    /// during a binary one.
    /// </summary>
    [Serializable()]
    public class AnchorForce {
        /// <summary>
        /// This is a public field, not a property, and both serializers include it. No initializer
        /// or constructor assigns it, so it is null until a caller sets a collection. The same
        /// holds for every collection and list in this class.
        /// </summary>
        public ObservableCollection<AnchorLocation> Arr_Ixy;
        public double s_ci_check;
        /// <summary>
        /// The five A_Spacings_ arrays are excluded from both binary and XML serialization, so
        /// after any load they are null and must be allocated again before use. XmlSerializer also
        /// cannot write rectangular arrays such as double[,], which is why XmlIgnore is needed next
        /// to NonSerialized.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public double[,] A_Spacings_X;
        [NonSerialized]
        [XmlIgnore]
        public double[,] A_Spacings_Y;
        [NonSerialized]
        [XmlIgnore]
        public double[,] A_Spacings_D;
        [NonSerialized]
        [XmlIgnore]
        public double[,] A_Spacings_Max;
        /// <summary>
        /// When this array is allocated, every cell starts as false, so any cell that is never
        /// written reads as not valid.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public bool[,] A_Spacings_Valid;
        /// <summary>
        /// This array is excluded like the spacing arrays. Group_Spacing just below is a plain List
        /// that both serializers keep, so after a load Group_Spacing can hold data while
        /// Group_Index is null.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public double[,] Group_Index;
        public List<double> Group_Spacing;
        /// <summary>
        /// These private backing fields serve the rounding properties further down, and each holds
        /// its value already rounded at set time. Binary serialization saves and restores them
        /// directly, so the stored precision survives. XmlSerializer never sees them and goes
        /// through the public setters, which round again under whatever design unit is current
        /// during the load. For example, a stored 12.35 read back by XML while a non-English unit
        /// is active becomes 12 for a property that rounds to whole numbers in that case.
        /// </summary>
        private double n_Capacity_Breakout;
        private double demand_Steel_N;
        private double demand_Steel_V;
        private double v_Capacity_Pryout;
        private double v_Demand_Pryout;
        private double n_Demand_Breakout;
        private double a_Heff_P;
        private double tension_Capacity;
        private double tension_Demand;
        private double tension_Demand_Sustained;
        private double tension_Capacity_Sustained;
        private double capacity_Steel_N;
        private double capacity_Steel_V;
        private double demand_Pullout;
        private double capacity_Pullout;
        private double demand_Lever;
        private double capacity_Lever;
        private double nsa_Mod;
        private double final_Demand;
        private double final_Capacity;
        private double var_A3;
        private double var_E1;
        private double n_RK_Steel;
        private double n_RK_F_Steel;
        private double n_ED_Steel;
        private double n_RD_Steel;
        private double n_RK_F_Pullout;
        private double n_RK_Pullout;
        private double n_ED_Pullout;
        private double n_RD_Pullout;
        private double v_RK_F_Steel;
        private double v_RK_Steel;
        private double v0_RK_Steel;
        private double v_ED_Steel;
        private double v_RD_Steel;
        private double n_ED_Lever;
        private double n_RD_Lever;
        private double m0_RK_Lever;
        private double m_RK_Lever;
        private double v_RD_Lever;
        private double v_ED_Lever;
        private double area_ACT_Breakout;
        private double area_REF_Breakout;
        private double n_RK_Breakout;
        private double n_RK_F_Breakout;
        private double n_RK_0_Breakout;
        private double n_ED_Breakout;
        private double n_RD_Breakout;
        private double c_CR_N_Breakout;
        private double s_CR_N_Breakout;
        private double tau_RK;
        private double n_RK_0_Bond;
        private double c_CR_NP_Bond;
        private double n_RK_Bond;
        private double n_RD_Bond;
        private double n_ED_Bond;
        private double area_ACT_Bond;
        private double area_REF_Bond;
        private double n_RK_0_Split;
        private double area_ACT_Split;
        private double area_REF_Split;
        private double n_RK_Split;
        private double n_RK_F_Split;
        private double c_CR_SP_Split;
        private double s_CR_SP_Split;
        private double n_RD_Split;
        private double n_ED_Split;
        private double disp_DLS_N;
        private double disp_DLS_N_Anchor;
        private double disp_DLS_V;
        private double disp_DLS_V_Anchor;
        private double area_ACT_Pryout_BR;
        private double area_REF_Pryout_BR;
        private double n_RK_0_Pryout_BR;
        private double n_RK_Pryout_BR;
        private double tau_RK_Pryout_BO;
        private double n_RK_0_Pryout_BO;
        private double c_CR_NP_Pryout_BO;
        private double s_CR_NP_Pryout_BO;
        private double area_ACT_Pryout_BO;
        private double area_REF_Pryout_BO;
        private double n_RK_Pryout_BO;
        private double n_RK_Pryout;
        private double v_RK_Pryout;
        private double v_RK_F_Pryout;
        private double v_RD_Pryout;
        private double v_ED_Pryout;
        private double c_CR_N_Pryout_BR;
        private double s_CR_NP_Pryout_BR;
        private double diameter_V_Breakout;

        /// <summary>
        /// Runs on every construction, including the one XmlSerializer performs when it reads a
        /// design and that of any instance later kept in CriticalSeismic or CriticalWind. Binary
        /// deserialization does not run it, so an instance restored that way has no messenger
        /// registration, and its ErrorsAndWarnings keeps whatever value was restored.
        /// </summary>
        public AnchorForce() {

            // Unregister on the token comes before Register. Because of that order, whatever
            // Unregister removes for this token cannot include the handler this instance adds on
            // the next line.
            Shared.Utility.Messenger.Default.Unregister("CBPErrorsandWarningMessages");
            // Registers the handler for ObservableCollection<Warnings> payloads under the same
            // token string passed to Unregister above. The two strings must stay identical for the
            // pair to act on the same token.
            Shared.Utility.Messenger.Default.Register<ObservableCollection<Warnings>>("CBPErrorsandWarningMessages", OnErrorsandWarningsReceived);
        }
        /// <summary>
        /// Stores the received collection reference as it is and replaces any earlier one. No copy
        /// is made, so later changes the sender makes to that collection show through
        /// ErrorsAndWarnings, and a null payload sets the property to null.
        /// </summary>
        private void OnErrorsandWarningsReceived(ObservableCollection<Warnings> obj) {

            ErrorsAndWarnings = obj;
        }
        #region CBP
        /// <summary>
        /// These auto-properties, like the many others below without a backing field, accept any
        /// value unchecked, including negatives, zero and NaN. Each starts at 0 until it is set.
        /// </summary>
        public double Nuz { get; set; }
        public double Nux { get; set; }
        public double Nuy { get; set; }
        public double Muz { get; set; }
        public double Mux { get; set; }
        public double Muy { get; set; }
        public double Prof_e_X { get; set; }
        public double Prof_e_Y { get; set; }
        public double NumberOfAnchors { get; set; }
        public double NumberOfBasePlatePoints { get; set; }
        public double Loading_Pn { get; set; }
        public double Mxx { get; set; }
        public double Myy { get; set; }
        public double Econc { get; set; }
        public double Youngs { get; set; }
        public ObservableCollection<BasePlatePoint> BasePlatePoints { get; set; }
        public ObservableCollection<AnchorLocation> AnchorLocations { get; set; }
        public double B_Area { get; set; }
        public double Concrete_Stress { get; set; }
        public bool IsStandOff { get; set; }
        public double Xbar { get; set; }
        public double Ybar { get; set; }
        public double MxxInitial { get; set; }
        public double MyyInitial { get; set; }
        public double Theta { get; set; }
        public ObservableCollection<AnchorLocation> A_Coordinates_R { get; set; }
        public double Ix { get; set; }
        public double Iy { get; set; }
        public double Y_Max { get; set; }
        /// <summary>
        /// Y_Min is a public field while Y_Max is a property. XML and binary serialization both
        /// save each of them, but code that reflects over properties alone will not find Y_Min.
        /// </summary>
        public double Y_Min;
        public AnchorLocation Moments { get; set; }
        public AnchorLocation Moments_R { get; set; }
        public double F_inc1 { get; set; }
        public double F_inc2 { get; set; }
        public double T_Max { get; set; }
        public double T_Min { get; set; }
        public List<double> Tension_N { get; set; }
        public Output OUTPUT { get; set; }
        public Temporary Temporary { get; set; }
        public double EPS { get; set; }
        public double Tolerance { get; set; }
        public bool Result_Found { get; set; }
        public ObservableCollection<BasePlatePoint> B_Coordinates_R { get; set; }
        public double T_Minimum { get; set; }
        public double Y_Length { get; set; }
        public double Theta_x { get; set; }
        public ObservableCollection<BasePlatePoint> B_Coordinates_Rx { get; set; }
        public double I_Sum_X { get; set; }
        public double Theta_Y { get; set; }
        public ObservableCollection<BasePlatePoint> B_Coordinates_Ry { get; set; }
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
        public List<double> Idx { get; set; }
        public List<double> Idy { get; set; }
        public List<double> Ip { get; set; }
        public List<double> V { get; set; }
        public List<double> Vx { get; set; }
        public List<double> Vy { get; set; }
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
        //UI BINDING Properties
        public ObservableCollection<AnchorSpacing> AnchorSpacings { get; set; }
        /// <summary>
        /// Being nullable, this property keeps null as a state separate from 0, and that null
        /// survives both serializers.
        /// </summary>
        public double? A_Smin { get; set; } //Minimum anchor spacing
        public double? A_Cmin { get; set; } //Minimum edge spacing
        public ObservableCollection<EdgeSpacing> EdgeSpacings { get; set; }
        public AnchorFamily SelectedAnchor { get; set; }
        public DesignMethod SelectedDesignMethod { get; set; }
        public InsertFamilyType SelectedInsertFamilyType { get; set; }
        public AnchorSize SelectedAnchorSize { get; set; }
        /// <summary>
        /// The error flag is set to true, so any source reference to this property fails to
        /// compile, not just warns. XmlIgnore keeps it out of design files, as .NET Framework's
        /// XmlSerializer did; .NET's refuses to serialize such a member.
        /// </summary>
        [XmlIgnore]
        [Obsolete("This property is obsolete. Do not use this property.", true)]
        public double L_Max_N { get; set; }
        public double Phi_Nsa_A { get; set; }
        public double A_Heff { get; set; }
        public BaseMaterialType SelectedBaseMaterialType { get; set; }
        public State SelectedState { get; set; }
        public double Camin { get; set; }
        /// <summary>
        /// Starts at 1, while every other R_CSA_ value in this class starts at 0. A product that
        /// includes it is therefore unchanged by it until a caller assigns another value.
        /// </summary>
        public double R_CSA_N_Bond { get; set; } = 1;
        public bool R_Supplemental { get; set; }
        public LoadState L_State { get; set; }
        public SeismicConditionN L_SeismicN { get; set; }
        public SeismicConditionV L_SeismicV { get; set; }
        public LoadCombination L_Combination { get; set; }
        public SpacingTension R_SpacingN { get; set; }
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
        /// The setter rounds the incoming value to 2 decimals when the global design unit is
        /// English and to a whole number otherwise, then stores the result; the getter returns the
        /// stored value without rounding again. Math.Round sends halves to the even neighbour, so
        /// outside English units 12.5 becomes 12 and 13.5 becomes 14, while under English units
        /// 12.3456 becomes 12.35. The other rounding properties below follow this same shape and
        /// differ only in their decimal counts.
        /// </summary>
        public double N_Capacity_Breakout {
            get { return n_Capacity_Breakout; }
            set {
                // The guard compares the raw incoming value with the stored value, which is
                // already rounded. Setting the same number again skips the body. Setting 12.349
                // over a stored 12.35 passes the guard but rounds back to 12.35, so repeated sets
                // give the same result. On a fresh instance, setting 0 is skipped and the field
                // keeps its default 0. NaN never equals itself, so it always passes and is stored
                // as NaN.
                if (value != n_Capacity_Breakout) {
                    // Reads Shared.Globals.Default.CurrentDesignUnit at the moment of the set, not
                    // this object's own CurrentDesignUnit property, and the two can differ. If the
                    // global changes afterwards, values already stored keep their old precision
                    // until they are set again.
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_Capacity_Breakout = Round(value, 2);
                    }
                    else {
                        n_Capacity_Breakout = Round(value);
                    }
                }
            }
        }
        public double Pullout_N { get; set; }
        public double Pullout_N_Adj2 { get; set; }
        public double PSI_CP { get; set; }
        public double PHI_N_Pullout { get; set; }
        public double DCR_N_Pullout { get; set; }
        public StandoffType SelectedStandoffType { get; set; }
        public InsertSize SelectedInsertSize { get; set; }
        /// <summary>
        /// Rounds the same way as N_Capacity_Breakout: 2 decimals under English units, whole
        /// numbers otherwise. For example, 7.891 is stored as 7.89 or as 8.
        /// </summary>
        public double Demand_Steel_N {
            get { return demand_Steel_N; }
            set {
                if (value != demand_Steel_N) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        demand_Steel_N = Round(value, 2);
                    }
                    else {
                        demand_Steel_N = Round(value);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so 3.456 is stored as 3.46 under English units and as 3
        /// otherwise. Negative values round symmetrically, so -3.6 becomes -4 outside English
        /// units.
        /// </summary>
        public double Demand_Steel_V {
            get { return demand_Steel_V; }
            set {
                if (value != demand_Steel_V) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        demand_Steel_V = Round(value, 2);
                    }
                    else {
                        demand_Steel_V = Round(value);
                    }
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
        public double Tension_Breakout { get; set; }
        public double Tension_Bond { get; set; }
        public double K_CP { get; set; }
        public double V_cpg { get; set; }
        public double PHI_V_Pryout { get; set; }
        /// <summary>
        /// Keeps 2 decimals under English units and a whole number otherwise. Outside English
        /// units, 0.4 is stored as 0, so a small value can read back as zero.
        /// </summary>
        public double V_Capacity_Pryout {
            get { return v_Capacity_Pryout; }
            set {
                if (value != v_Capacity_Pryout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_Capacity_Pryout = Round(value, 2);

                    }
                    else {
                        v_Capacity_Pryout = Round(value);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule. Outside English units, 2.5 is stored as 2 and 3.5 as 4, because
        /// halves go to the even whole number.
        /// </summary>
        public double V_Demand_Pryout {
            get { return v_Demand_Pryout; }
            set {
                if (value != v_Demand_Pryout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_Demand_Pryout = Round(value, 2);
                    }
                    else {
                        v_Demand_Pryout = Round(value);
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
        public double? A_Nsa { get; set; }
        public double Final_Nsa { get; set; }
        public double PHI_V_Steel_A { get; set; }
        public double I_Nsa { get; set; }
        public double PHI_V_Steel_I { get; set; }
        public double Phi_Nsa_I { get; set; }
        public double N_Capacity_Steel { get; set; }
        public double N_Demand_Steel { get; set; }
        public double DCR_Tension_Steel { get; set; }
        /// <summary>
        /// Rounds to 2 decimals under English units and to whole numbers under other units. For
        /// example, 152.7 is stored as 152.7 or as 153.
        /// </summary>
        public double N_Demand_Breakout {
            get { return n_Demand_Breakout; }
            set {
                if (value != n_Demand_Breakout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_Demand_Breakout = Round(value, 2);
                    }
                    else {
                        n_Demand_Breakout = Round(value);
                    }
                }
            }
        }
        /// <summary>
        /// This property reverses the usual pattern: English units round to a whole number and
        /// other units keep 2 decimals, so 4.567 is stored as 5 under English units and 4.57
        /// otherwise. A_Heff_P_Breakout and Pryout_A_Heff_P further down are plain properties with
        /// no rounding.
        /// </summary>
        public double A_Heff_P {
            get { return a_Heff_P; }
            set {
                if (value != a_Heff_P) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        a_Heff_P = Round(value);
                    }
                    else {
                        a_Heff_P = Round(value, 2);
                    }
                }
            }
        }
        public double N_Capacity_Pullout { get; set; }
        public double N_Demand_Pullout { get; set; }
        public List<double> Con_Edge_Array { get; set; }
        public double BaseMaterialThickness { get; set; }
        public Models.Edge SelectedEdge { get; set; }
        public Models.Edge R_Edge { get; set; }
        public List<double> BP_Centroids { get; set; }
        public double BP_Centroid_X { get; set; }
        public double BP_Centroid_Y { get; set; }
        public double V_Capacity_Lever { get; set; }
        public Breakout DCR_V_Breakout_1 { get; set; }
        public Breakout DCR_V_Breakout_2 { get; set; }
        public Breakout DCR_V_Breakout_F { get; set; }
        public string Critical_Edge_Name { get; set; }
        public string Critical_Case { get; set; }
        public List<bool> Active_Edges { get; set; }
        public TemperatureRange SelectedTemperatureRange { get; set; }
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
        /// <summary>
        /// Rounds like the demand and capacity values above: 2 decimals under English units, whole
        /// numbers otherwise. For example, 45.678 is stored as 45.68 or as 46.
        /// </summary>
        public double Tension_Capacity {
            get { return tension_Capacity; }
            set {
                if (value != tension_Capacity) {

                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        tension_Capacity = Round(value, 2);
                    }
                    else {
                        tension_Capacity = Round(value);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so a demand of 0.49 outside English units is stored as 0, and one
        /// of 0.51 as 1.
        /// </summary>
        public double Tension_Demand {
            get { return tension_Demand; }
            set {
                if (value != tension_Demand) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        tension_Demand = Round(value, 2);
                    }
                    else {
                        tension_Demand = Round(value);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under English units, whole numbers otherwise; 19.995 and 20.004 both come out
        /// as 20 outside English units.
        /// </summary>
        public double Tension_Demand_Sustained {
            get { return tension_Demand_Sustained; }
            set {
                if (value != tension_Demand_Sustained) {

                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        tension_Demand_Sustained = Round(value, 2);

                    }
                    else {
                        tension_Demand_Sustained = Round(value);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule as Tension_Capacity, so 88.888 is stored as 88.89 or as 89.
        /// </summary>
        public double Tension_Capacity_Sustained {
            get { return tension_Capacity_Sustained; }
            set {
                if (value != tension_Capacity_Sustained) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        tension_Capacity_Sustained = Round(value, 2);

                    }
                    else {
                        tension_Capacity_Sustained = Round(value);
                    }
                }
            }
        }
        public double DCR_N_Bond_Sustained { get; set; }
        public double L_ReversalX { get; set; }
        public double L_ReversalY { get; set; }
        public double L_ReversalX_Report { get; set; }
        public double L_ReversalY_Report { get; set; }
        public double Tau_Cr { get; set; }
        public double Nominal_Steel_N { get; set; }
        public double PHI_Steel_N { get; set; }
        /// <summary>
        /// 2 decimals under English units, whole numbers otherwise; 27.104 is stored as 27.1 or as
        /// 27.
        /// </summary>
        public double Capacity_Steel_N {
            get { return capacity_Steel_N; }
            set {
                if (value != capacity_Steel_N) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        capacity_Steel_N = Round(value, 2);
                    }
                    else {
                        capacity_Steel_N = Round(value);
                    }
                }
            }
        }
        public double Nominal_Steel_V { get; set; }
        public double PHI_Steel_V { get; set; }
        /// <summary>
        /// Follows the same rule, so 16.25 stays 16.25 under English units and becomes 16
        /// otherwise.
        /// </summary>
        public double Capacity_Steel_V {
            get { return capacity_Steel_V; }
            set {
                if (value != capacity_Steel_V) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        capacity_Steel_V = Round(value, 2);
                    }
                    else {
                        capacity_Steel_V = Round(value);
                    }
                }
            }
        }
        public double DCR_Shear_Steel { get; set; }
        public double Tau_Limit { get; set; }
        public double Basic_Pullout { get; set; }
        public double Nominal_Pullout { get; set; }
        /// <summary>
        /// 2 decimals under English units, whole numbers otherwise; 5.555 reads back as about 5.56
        /// under English units and 6 otherwise.
        /// </summary>
        public double Demand_Pullout {
            get { return demand_Pullout; }
            set {
                if (value != demand_Pullout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        demand_Pullout = Round(value, 2);
                    }
                    else {
                        demand_Pullout = Round(value);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so 31.49 stays 31.49 under English units and becomes 31
        /// otherwise.
        /// </summary>
        public double Capacity_Pullout {
            get { return capacity_Pullout; }
            set {
                if (value != capacity_Pullout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        capacity_Pullout = Round(value, 2);
                    }
                    else {
                        capacity_Pullout = Round(value);
                    }
                }
            }
        }
        public double Samin { get; set; }
        public bool IsCloslySpaced { get; set; }
        public double F_AseN { get; set; }
        public double F_FyaN { get; set; }
        public double F_FutaN { get; set; }
        public double F_AseV { get; set; }
        public double F_FyaV { get; set; }
        public double F_FutaV { get; set; }
        /// <summary>
        /// 2 decimals under English units, whole numbers otherwise; 1.499 is stored as 1.5 or as 1.
        /// </summary>
        public double Demand_Lever {
            get { return demand_Lever; }
            set {
                if (value != demand_Lever) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        demand_Lever = Round(value, 2);
                    }
                    else {
                        demand_Lever = Round(value);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so 9.501 is stored as 9.5 under English units and as 10
        /// otherwise.
        /// </summary>
        public double Capacity_Lever {
            get { return capacity_Lever; }
            set {
                if (value != capacity_Lever) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        capacity_Lever = Round(value, 2);
                    }
                    else {
                        capacity_Lever = Round(value);
                    }
                }
            }
        }
        public object BP_Restraint { get; set; }
        public bool IsTorquedAnchor { get; set; }
        public bool IsReducedTorque { get; set; }
        public double Cac { get; set; }
        public double nExp { get; set; }

        public double Spalling_Factor { get; set; }
        public double E_Length { get; set; }
        public double SelectedHnom { get; set; }
        public double SelectedHnomforReport { get; set; }
        public double SelectedAhefforReport { get; set; }
        public double BasePlateWidth { get; set; }
        public double BasePlateLength { get; set; }

        public List<string> Errors { get; set; }
        public List<string> Errorskeys { get; set; }
        /// <summary>
        /// XmlSerializer cannot write a Dictionary, so this member is ignored for XML and comes
        /// back null after an XML load. Binary serialization still saves it.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<string>> ErrorsParametersList { get; set; }
        public ErrorMessages ErrorMessage { get; set; }
        /// <summary>
        /// Backing field for ErrorsAndWarnings, written both by the messenger handler and by the
        /// setter. Unlike the numeric backing fields, nothing rounds or checks it on assignment.
        /// </summary>
        private ObservableCollection<Warnings> _errorsAndWarnings;
        /// <summary>
        /// A pass-through property with no change notification, because the class implements no
        /// such interface. A new collection arriving from the messenger is therefore not announced
        /// to anything bound here. Items added to the same collection still raise that collection's
        /// own events.
        /// </summary>
        public ObservableCollection<Warnings> ErrorsAndWarnings {
            get { return _errorsAndWarnings; }
            set {
                _errorsAndWarnings = value;

            }
        }

        public double Breakout_NP { get; set; }
        public double NagP { get; set; }
        public bool A_GROUPING { get; set; }
        public ProfileType P_TYPE { get; set; }
        public double A_Np { get; set; }
        public bool InfinityCheckforReport { get; set; }
        public AnchorMaterial SelectedAnchorMaterial { get; set; }
        public HoleCondition SelectedHoleCondition { get; set; }
        public double R_CSA_V_Breakout { get; set; }
        public InsertMaterialType SelectedInsertMaterialType { get; set; }
        /// <summary>
        /// Rounds to 2 decimals under English units and to a whole number otherwise. For example,
        /// 14.376 is stored as 14.38 or as 14.
        /// </summary>
        public double Nsa_Mod {
            get { return nsa_Mod; }
            set {
                if (value != nsa_Mod) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        nsa_Mod = Round(value, 2);
                    }
                    else {
                        nsa_Mod = Round(value);
                    }
                }
            }
        }
        public double DCR_N_Steel_Mod { get; set; }
        public double DCR_N_Max_Concrete { get; set; }
        public bool IsActiveAnchor { get; set; }
        public SpacingShear R_SpacingV { get; set; }
        public double CoverBase { get; set; }
        public double CoverEdge { get; set; }
        public double BearingArea { get; set; }
        public double Final_Nominal_Capacity { get; set; }
        /// <summary>
        /// Follows the same rule, so 102.345 reads back as about 102.35 under English units and 102
        /// otherwise.
        /// </summary>
        public double Final_Demand {
            get { return final_Demand; }
            set {
                if (value != final_Demand) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        final_Demand = Round(value, 2);
                    }
                    else {
                        final_Demand = Round(value);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so 0.75 stays 0.75 under English units and becomes 1 otherwise.
        /// </summary>
        public double Final_Capacity {
            get { return final_Capacity; }
            set {
                if (value != final_Capacity) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        final_Capacity = Round(value, 2);
                    }
                    else {
                        final_Capacity = Round(value);
                    }
                }
            }
        }
        public string Edge_Name { get; set; }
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
        /// <summary>
        /// A public field among properties. It is false by default and both serializers include it.
        /// </summary>
        public bool isFilledHoles;
        public double DCR_V_Max_Last { get; set; }
        public double DCR_Interaction_Last { get; set; }
        public double DCR_N_Max_Last { get; set; }
        public PlateShape SelectedPlateShape { get; set; }
        public DesignPresets SelectedDesignPreset { get; set; }
        public BaseMaterialForm SelectedBaseMaterialFormType { get; set; }
        public Location SelectedLocation { get; set; }
        public bool IsSideFaceBlowoutCalculated { get; set; }
        public bool IsSideFaceBlowoutEquation { get; set; }
        /// <summary>
        /// No setter in this class reads this property; the rounding setters use the global design
        /// unit instead. Changing this value alone therefore does not change how values are
        /// rounded.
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
        public double EQ_Interaction_Exp { get; set; }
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
        public double R_CSA_N_Blowout { get; set; }
        public double R_CSA_V_Steel { get; set; }
        public double R_CSA_V_Lever { get; set; }
        public double R_CSA_V_Pryout { get; set; }
        public bool IsBendingCheck { get; set; }
        public double Alpha_M { get; set; }
        public double Alpha_Gap_V_Steel { get; set; }
        /// <summary>
        /// Both branches round to 2 decimals, so the stored value is the same under every unit:
        /// 0.12345 is stored as 0.12.
        /// </summary>
        public double Var_A3 {
            get { return var_A3; }
            set {
                if (value != var_A3) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        var_A3 = Round(value, 2);
                    }
                    else {
                        var_A3 = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// English units round to a whole number and other units keep 2 decimals, the same order as
        /// A_Heff_P. For example, 2.718 is stored as 3 or as 2.72.
        /// </summary>
        public double Var_E1 {
            get { return var_E1; }
            set {
                if (value != var_E1) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        var_E1 = Round(value);
                    }
                    else {
                        var_E1 = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// These fields have the same type as this class, so one AnchorForce can carry others. Both
        /// start null. When set, both serializers write them out together with the outer instance,
        /// and constructing them runs the messenger registration again.
        /// </summary>
        public AnchorForce CriticalSeismic;
        public AnchorForce CriticalWind;
        public double Length_A { get; set; }
        public double Alpha_EQ_N_Steel { get; set; }
        public double Disp_Ratio_N_Steel { get; set; }
        public double Gamma_N_Steel { get; set; }
        /// <summary>
        /// From here on, most strength values round to 2 decimals under both units because both
        /// branches do the same thing: 1234.5678 is stored as 1234.57 whatever the global design
        /// unit is. Only the Area_, C_CR_ and S_CR_ properties with backing fields, Tau_RK and
        /// Diameter_V_Breakout further down choose their decimals by unit.
        /// </summary>
        public double N_RK_Steel {
            get { return n_RK_Steel; }
            set {
                if (value != n_RK_Steel) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_Steel = Round(value, 2);
                    }
                    else {
                        n_RK_Steel = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 0.004 is stored as 0, so a very small value reads back as
        /// zero.
        /// </summary>
        public double N_RK_F_Steel {
            get { return n_RK_F_Steel; }
            set {
                if (value != n_RK_F_Steel) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_F_Steel = Round(value, 2);
                    }
                    else {
                        n_RK_F_Steel = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 56.7891 is stored as 56.79.
        /// </summary>
        public double N_ED_Steel {
            get { return n_ED_Steel; }
            set {
                if (value != n_ED_Steel) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_ED_Steel = Round(value, 2);
                    }
                    else {
                        n_ED_Steel = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 210.006 is stored as 210.01.
        /// </summary>
        public double N_RD_Steel {
            get { return n_RD_Steel; }
            set {
                if (value != n_RD_Steel) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RD_Steel = Round(value, 2);
                    }
                    else {
                        n_RD_Steel = Round(value, 2);
                    }
                }
            }
        }
        public double Alpha_EQ_N_Pullout { get; set; }
        public double Disp_Ratio_Pullout { get; set; }
        /// <summary>
        /// 2 decimals under both units, like the steel values above; 8.1234 is stored as 8.12.
        /// </summary>
        public double N_RK_F_Pullout {
            get { return n_RK_F_Pullout; }
            set {
                if (value != n_RK_F_Pullout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_F_Pullout = Round(value, 2);
                    }
                    else {
                        n_RK_F_Pullout = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 3.33333 is stored as 3.33.
        /// </summary>
        public double N_RK_Pullout {
            get { return n_RK_Pullout; }
            set {
                if (value != n_RK_Pullout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_Pullout = Round(value, 2);
                    }
                    else {
                        n_RK_Pullout = Round(value, 2);
                    }
                }
            }
        }
        public double Gamma_Pullout { get; set; }
        /// <summary>
        /// 2 decimals under both units; -4.567 is stored as -4.57.
        /// </summary>
        public double N_ED_Pullout {
            get { return n_ED_Pullout; }
            set {
                if (value != n_ED_Pullout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_ED_Pullout = Round(value, 2);
                    }
                    else {
                        n_ED_Pullout = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 19.994 is stored as 19.99.
        /// </summary>
        public double N_RD_Pullout {
            get { return n_RD_Pullout; }
            set {
                if (value != n_RD_Pullout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RD_Pullout = Round(value, 2);
                    }
                    else {
                        n_RD_Pullout = Round(value, 2);
                    }
                }
            }
        }
        public double nExp_Pullout { get; set; }
        public double Alpha_EQ_V_Steel { get; set; }
        public double Disp_Ratio_V_Steel { get; set; }
        public double K7_V_Steel { get; set; }
        public double Gamma_V_Steel { get; set; }
        /// <summary>
        /// 2 decimals under both units; 11.111 is stored as 11.11.
        /// </summary>
        public double V_RK_F_Steel {
            get { return v_RK_F_Steel; }
            set {
                if (value != v_RK_F_Steel) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_RK_F_Steel = Round(value, 2);
                    }
                    else {
                        v_RK_F_Steel = Round(value, 2);
                    }
                }

            }
        }
        /// <summary>
        /// 2 decimals under both units; 75.456 is stored as 75.46.
        /// </summary>
        public double V_RK_Steel {
            get { return v_RK_Steel; }
            set {
                if (value != v_RK_Steel) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_RK_Steel = Round(value, 2);
                    }
                    else {
                        v_RK_Steel = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 0.996 is stored as 1.
        /// </summary>
        public double V0_RK_Steel {
            get { return v0_RK_Steel; }
            set {
                if (value != v0_RK_Steel) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v0_RK_Steel = Round(value, 2);
                    }
                    else {
                        v0_RK_Steel = Round(value, 2);
                    }
                }

            }
        }
        /// <summary>
        /// 2 decimals under both units; 6.0049 is stored as 6.
        /// </summary>
        public double V_ED_Steel {
            get { return v_ED_Steel; }
            set {
                if (value != v_ED_Steel) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_ED_Steel = Round(value, 2);
                    }
                    else {
                        v_ED_Steel = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 48.123 is stored as 48.12.
        /// </summary>
        public double V_RD_Steel {
            get { return v_RD_Steel; }
            set {
                if (value != v_RD_Steel) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_RD_Steel = Round(value, 2);
                    }
                    else {
                        v_RD_Steel = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 2.2222 is stored as 2.22.
        /// </summary>
        public double N_ED_Lever {
            get { return n_ED_Lever; }
            set {
                if (value != n_ED_Lever) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_ED_Lever = Round(value, 2);
                    }
                    else {
                        n_ED_Lever = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 90.909 is stored as 90.91.
        /// </summary>
        public double N_RD_Lever {
            get { return n_RD_Lever; }
            set {
                if (value != n_RD_Lever) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RD_Lever = Round(value, 2);
                    }
                    else {
                        n_RD_Lever = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 1.4142 is stored as 1.41.
        /// </summary>
        public double M0_RK_Lever {
            get { return m0_RK_Lever; }
            set {
                if (value != m0_RK_Lever) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        m0_RK_Lever = Round(value, 2);
                    }
                    else {
                        m0_RK_Lever = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 0.57735 is stored as 0.58.
        /// </summary>
        public double M_RK_Lever {
            get { return m_RK_Lever; }
            set {
                if (value != m_RK_Lever) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        m_RK_Lever = Round(value, 2);
                    }
                    else {
                        m_RK_Lever = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// V_RK_Lever is a plain property with no rounding, unlike the lever values around it, so
        /// 12.34567 stays 12.34567.
        /// </summary>
        public double V_RK_Lever { get; set; }
        public double Gamma_Lever { get; set; }
        public double Gamma_Lever_Inv { get; set; }
        /// <summary>
        /// 2 decimals under both units; 7.0711 is stored as 7.07.
        /// </summary>
        public double V_RD_Lever {
            get { return v_RD_Lever; }
            set {
                if (value != v_RD_Lever) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_RD_Lever = Round(value, 2);
                    }
                    else {
                        v_RD_Lever = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 3.1416 is stored as 3.14.
        /// </summary>
        public double V_ED_Lever {
            get { return v_ED_Lever; }
            set {
                if (value != v_ED_Lever) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_ED_Lever = Round(value, 2);
                    }
                    else {
                        v_ED_Lever = Round(value, 2);
                    }
                }
            }
        }
        public double Alpha_EQ_N_Breakout { get; set; }
        /// <summary>
        /// Under English units the area rounds to a whole number; under other units it keeps 3
        /// decimals, so 123.4567 is stored as 123 or as 123.457. Area_REF_Breakout follows the same
        /// rule, so any ratio between the two uses values of the same precision.
        /// </summary>
        public double Area_ACT_Breakout {
            get { return area_ACT_Breakout; }
            set {
                if (value != area_ACT_Breakout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        area_ACT_Breakout = Round(value);
                    }
                    else {
                        area_ACT_Breakout = Round(value, 3);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule as Area_ACT_Breakout, so 324.0004 is stored as 324 under either
        /// unit.
        /// </summary>
        public double Area_REF_Breakout {
            get { return area_REF_Breakout; }
            set {
                if (value != area_REF_Breakout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        area_REF_Breakout = Round(value);
                    }
                    else {
                        area_REF_Breakout = Round(value, 3);
                    }
                }
            }
        }
        public double PSI_N_S_Breakout { get; set; }
        public double PSI_N_RE_Breakout { get; set; }
        public double PSI_N_EC_Breakout { get; set; }
        public double PSI_N_ECx_Breakout { get; set; }
        public double PSI_N_ECy_Breakout { get; set; }
        public double PSI_N_M_Breakout { get; set; }
        /// <summary>
        /// 2 decimals under both units; 25.678 is stored as 25.68.
        /// </summary>
        public double N_RK_Breakout {
            get { return n_RK_Breakout; }
            set {
                if (value != n_RK_Breakout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_Breakout = Round(value, 2);
                    }
                    else {
                        n_RK_Breakout = Round(value, 2);
                    }
                }
            }
        }
        public double Disp_Ratio_Breakout { get; set; }
        /// <summary>
        /// 2 decimals under both units; 17.005 reads back as about 17 or 17.01, because binary
        /// doubles rarely hold exact halves.
        /// </summary>
        public double N_RK_F_Breakout {
            get { return n_RK_F_Breakout; }
            set {
                if (value != n_RK_F_Breakout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_F_Breakout = Round(value, 2);
                    }
                    else {
                        n_RK_F_Breakout = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 40.4444 is stored as 40.44.
        /// </summary>
        public double N_RK_0_Breakout {
            get { return n_RK_0_Breakout; }
            set {
                if (value != n_RK_0_Breakout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_0_Breakout = Round(value, 2);
                    }
                    else {
                        n_RK_0_Breakout = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 9.876 is stored as 9.88.
        /// </summary>
        public double N_ED_Breakout {
            get { return n_ED_Breakout; }
            set {
                if (value != n_ED_Breakout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_ED_Breakout = Round(value, 2);
                    }
                    else {
                        n_ED_Breakout = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 13.131 is stored as 13.13.
        /// </summary>
        public double N_RD_Breakout {
            get { return n_RD_Breakout; }
            set {
                if (value != n_RD_Breakout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RD_Breakout = Round(value, 2);
                    }
                    else {
                        n_RD_Breakout = Round(value, 2);
                    }
                }
            }
        }
        public double Gamma_N_Breakout { get; set; }
        public double A_Heff_P_Breakout { get; set; }
        /// <summary>
        /// Whole numbers under English units, 3 decimals otherwise, so 6.0456 is stored as 6 or as
        /// 6.046.
        /// </summary>
        public double C_CR_N_Breakout {
            get { return c_CR_N_Breakout; }
            set {
                if (value != c_CR_N_Breakout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        c_CR_N_Breakout = Round(value);
                    }
                    else {
                        c_CR_N_Breakout = Round(value, 3);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so 12.0912 is stored as 12 or as 12.091.
        /// </summary>
        public double S_CR_N_Breakout {
            get { return s_CR_N_Breakout; }
            set {
                if (value != s_CR_N_Breakout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        s_CR_N_Breakout = Round(value);
                    }
                    else {
                        s_CR_N_Breakout = Round(value, 3);
                    }
                }
            }
        }
        public double K1_Breakout { get; set; }
        public double Alpha_Sus { get; set; }
        public double Alpha_Sus_Bond { get; set; }
        public double Alpha_EQ_N_Bond { get; set; }
        public double Tau_UCR { get; set; }
        /// <summary>
        /// Keeps 2 decimals under English units and 3 otherwise, so 1.23456 is stored as 1.23 or as
        /// 1.235. Tau_RK_Pryout_BO and the plain Tau_ properties do not follow this rule.
        /// </summary>
        public double Tau_RK {
            get { return tau_RK; }
            set {
                if (value != tau_RK) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        tau_RK = Round(value, 2);
                    }
                    else {
                        tau_RK = Round(value, 3);
                    }
                }
            }
        }
        public double PSI_SUS_0_Bond { get; set; }
        public double PSI_SUS_Bond { get; set; }
        /// <summary>
        /// 2 decimals under both units; 33.336 is stored as 33.34.
        /// </summary>
        public double N_RK_0_Bond {
            get { return n_RK_0_Bond; }
            set {
                if (value != n_RK_0_Bond) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_0_Bond = Round(value, 2);
                    }
                    else {
                        n_RK_0_Bond = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// S_CR_NP_Bond is a plain property, so unlike C_CR_NP_Bond just below it is stored without
        /// rounding.
        /// </summary>
        public double S_CR_NP_Bond { get; set; }
        /// <summary>
        /// Whole numbers under English units, 3 decimals otherwise, so 7.5678 is stored as 8 or as
        /// 7.568.
        /// </summary>
        public double C_CR_NP_Bond {
            get { return c_CR_NP_Bond; }
            set {
                if (value != c_CR_NP_Bond) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        c_CR_NP_Bond = Round(value);
                    }
                    else {
                        c_CR_NP_Bond = Round(value, 3);
                    }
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
        /// N_RK_F_Bond is stored without rounding, while N_RK_Bond just below rounds to 2 decimals.
        /// A value of 10.0049 therefore reads back as 10.0049 here but as 10 from N_RK_Bond.
        /// </summary>
        public double N_RK_F_Bond { get; set; }
        /// <summary>
        /// 2 decimals under both units; 10.0049 is stored as 10.
        /// </summary>
        public double N_RK_Bond {
            get { return n_RK_Bond; }
            set {
                if (value != n_RK_Bond) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_Bond = Round(value, 2);
                    }
                    else {
                        n_RK_Bond = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 6.666 is stored as 6.67.
        /// </summary>
        public double N_RD_Bond {
            get { return n_RD_Bond; }
            set {
                if (value != n_RD_Bond) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RD_Bond = Round(value, 2);
                    }
                    else {
                        n_RD_Bond = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 4.444 is stored as 4.44.
        /// </summary>
        public double N_ED_Bond {
            get { return n_ED_Bond; }
            set {
                if (value != n_ED_Bond) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_ED_Bond = Round(value, 2);
                    }
                    else {
                        n_ED_Bond = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Whole number under English units and 2 decimals otherwise, not the 3 used by the
        /// breakout areas. For example, 98.7654 is stored as 99 or as 98.77.
        /// </summary>
        public double Area_ACT_Bond {
            get { return area_ACT_Bond; }
            set {
                if (value != area_ACT_Bond) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        area_ACT_Bond = Round(value);
                    }
                    else {
                        area_ACT_Bond = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule as Area_ACT_Bond, so 144.1234 is stored as 144 or as 144.12.
        /// </summary>
        public double Area_REF_Bond {
            get { return area_REF_Bond; }
            set {
                if (value != area_REF_Bond) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        area_REF_Bond = Round(value);
                    }
                    else {
                        area_REF_Bond = Round(value, 2);
                    }
                }
            }
        }
        public double Alpha_EQ_N_Split { get; set; }
        /// <summary>
        /// 2 decimals under both units; 21.219 is stored as 21.22.
        /// </summary>
        public double N_RK_0_Split {
            get { return n_RK_0_Split; }
            set {
                if (value != n_RK_0_Split) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_0_Split = Round(value, 2);
                    }
                    else {
                        n_RK_0_Split = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Whole number under English units, 2 decimals otherwise; 56.789 is stored as 57 or as
        /// 56.79.
        /// </summary>
        public double Area_ACT_Split {
            get { return area_ACT_Split; }
            set {
                if (value != area_ACT_Split) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        area_ACT_Split = Round(value);
                    }
                    else {
                        area_ACT_Split = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so 81.004 is stored as 81 under either unit.
        /// </summary>
        public double Area_REF_Split {
            get { return area_REF_Split; }
            set {
                if (value != area_REF_Split) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        area_REF_Split = Round(value);
                    }
                    else {
                        area_REF_Split = Round(value, 2);
                    }
                }
            }
        }
        public double PSI_S_Split { get; set; }
        public double PSI_RE_Split { get; set; }
        public double PSI_H_Split { get; set; }
        public double Ecc_N_Split { get; set; }
        public double PSI_EC_Split { get; set; }
        public double Gamma_Split { get; set; }
        /// <summary>
        /// 2 decimals under both units; 14.141 is stored as 14.14.
        /// </summary>
        public double N_RK_Split {
            get { return n_RK_Split; }
            set {
                if (value != n_RK_Split) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_Split = Round(value, 2);
                    }
                    else {
                        n_RK_Split = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 2.999 is stored as 3.
        /// </summary>
        public double N_RK_F_Split {
            get { return n_RK_F_Split; }
            set {
                if (value != n_RK_F_Split) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_F_Split = Round(value, 2);
                    }
                    else {
                        n_RK_F_Split = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Whole number under English units, 2 decimals otherwise; 4.567 is stored as 5 or as 4.57.
        /// </summary>
        public double C_CR_SP_Split {
            get { return c_CR_SP_Split; }
            set {
                if (value != c_CR_SP_Split) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        c_CR_SP_Split = Round(value);
                    }
                    else {
                        c_CR_SP_Split = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so 9.134 is stored as 9 or as 9.13.
        /// </summary>
        public double S_CR_SP_Split {
            get { return s_CR_SP_Split; }
            set {
                if (value != s_CR_SP_Split) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        s_CR_SP_Split = Round(value);
                    }
                    else {
                        s_CR_SP_Split = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 5.5555 is stored as 5.56.
        /// </summary>
        public double N_RD_Split {
            get { return n_RD_Split; }
            set {
                if (value != n_RD_Split) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RD_Split = Round(value, 2);
                    }
                    else {
                        n_RD_Split = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 1.2345 is stored as 1.23.
        /// </summary>
        public double N_ED_Split {
            get { return n_ED_Split; }
            set {
                if (value != n_ED_Split) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_ED_Split = Round(value, 2);
                    }
                    else {
                        n_ED_Split = Round(value, 2);
                    }
                }
            }
        }
        public double DCR_Split { get; set; }
        /// <summary>
        /// Rounds to 3 decimals under every unit, so 0.01234 is stored as 0.012. Any value below
        /// 0.0005 in magnitude is stored as 0.
        /// </summary>
        public double Disp_DLS_N {
            get { return disp_DLS_N; }
            set {
                if (value != disp_DLS_N) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        disp_DLS_N = Round(value, 3);
                    }
                    else {
                        disp_DLS_N = Round(value, 3);
                    }
                }
            }
        }
        /// <summary>
        /// 3 decimals under both units; 0.00049 is stored as 0, and 0.0019 as 0.002.
        /// </summary>
        public double Disp_DLS_N_Anchor {
            get { return disp_DLS_N_Anchor; }
            set {
                if (value != disp_DLS_N_Anchor) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        disp_DLS_N_Anchor = Round(value, 3);
                    }
                    else {
                        disp_DLS_N_Anchor = Round(value, 3);
                    }
                }
            }
        }
        /// <summary>
        /// 3 decimals under both units, like Disp_DLS_N; 0.12345 is stored as 0.123.
        /// </summary>
        public double Disp_DLS_V {
            get { return disp_DLS_V; }
            set {
                if (value != disp_DLS_V) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        disp_DLS_V = Round(value, 3);
                    }
                    else {
                        disp_DLS_V = Round(value, 3);
                    }
                }
            }
        }
        /// <summary>
        /// 3 decimals under both units; 0.0456 is stored as 0.046.
        /// </summary>
        public double Disp_DLS_V_Anchor {
            get { return disp_DLS_V_Anchor; }
            set {
                if (value != disp_DLS_V_Anchor) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        disp_DLS_V_Anchor = Round(value, 3);
                    }
                    else {
                        disp_DLS_V_Anchor = Round(value, 3);
                    }
                }
            }
        }
        public double H_Eff_Prime_Pryout_BR { get; set; }
        public double H_Eff_Prime_Pryout_BO { get; set; }
        public double K1_Pryout_BR { get; set; }
        /// <summary>
        /// Whole number under English units, 2 decimals otherwise; 210.456 is stored as 210 or as
        /// 210.46.
        /// </summary>
        public double Area_ACT_Pryout_BR {
            get { return area_ACT_Pryout_BR; }
            set {
                if (value != area_ACT_Pryout_BR) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        area_ACT_Pryout_BR = Round(value);
                    }
                    else {
                        area_ACT_Pryout_BR = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so 400.001 is stored as 400 under either unit.
        /// </summary>
        public double Area_REF_Pryout_BR {
            get { return area_REF_Pryout_BR; }
            set {
                if (value != area_REF_Pryout_BR) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        area_REF_Pryout_BR = Round(value);
                    }
                    else {
                        area_REF_Pryout_BR = Round(value, 2);
                    }
                }
            }
        }
        public double PSI_N_S_Pryout_BR { get; set; }
        public double PSI_N_RE_Pryout_BR { get; set; }
        public double PSI_N_ECx_Pryout_BR { get; set; }
        public double PSI_N_ECy_Pryout_BR { get; set; }
        public double PSI_N_EC_Pryout_BR { get; set; }
        public double PSI_N_M_Pryout_BR { get; set; }
        /// <summary>
        /// 2 decimals under both units; 18.181 is stored as 18.18.
        /// </summary>
        public double N_RK_0_Pryout_BR {
            get { return n_RK_0_Pryout_BR; }
            set {
                if (value != n_RK_0_Pryout_BR) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_0_Pryout_BR = Round(value, 2);
                    }
                    else {
                        n_RK_0_Pryout_BR = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 12.126 is stored as 12.13.
        /// </summary>
        public double N_RK_Pryout_BR {
            get { return n_RK_Pryout_BR; }
            set {
                if (value != n_RK_Pryout_BR) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_Pryout_BR = Round(value, 2);
                    }
                    else {
                        n_RK_Pryout_BR = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units, unlike Tau_RK, which keeps 3 outside English units. Here
        /// 1.23456 is stored as 1.23.
        /// </summary>
        public double Tau_RK_Pryout_BO {
            get { return tau_RK_Pryout_BO; }
            set {
                if (value != tau_RK_Pryout_BO) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        tau_RK_Pryout_BO = Round(value, 2);
                    }
                    else {
                        tau_RK_Pryout_BO = Round(value, 2);
                    }
                }
            }
        }
        public double Alpha_Sus_Pryout_BO { get; set; }
        public double PSI_SUS_0_pryout_BO { get; set; }
        public double PSI_SUS_Pryout_BO { get; set; }
        /// <summary>
        /// 2 decimals under both units; 27.777 is stored as 27.78.
        /// </summary>
        public double N_RK_0_Pryout_BO {
            get { return n_RK_0_Pryout_BO; }
            set {
                if (value != n_RK_0_Pryout_BO) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_0_Pryout_BO = Round(value, 2);
                    }
                    else {
                        n_RK_0_Pryout_BO = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Whole number under English units, 2 decimals otherwise; 5.678 is stored as 6 or as 5.68.
        /// </summary>
        public double C_CR_NP_Pryout_BO {
            get { return c_CR_NP_Pryout_BO; }
            set {
                if (value != c_CR_NP_Pryout_BO) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        c_CR_NP_Pryout_BO = Round(value);
                    }
                    else {
                        c_CR_NP_Pryout_BO = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so 11.356 is stored as 11 or as 11.36.
        /// </summary>
        public double S_CR_NP_Pryout_BO {
            get { return s_CR_NP_Pryout_BO; }
            set {
                if (value != s_CR_NP_Pryout_BO) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        s_CR_NP_Pryout_BO = Round(value);
                    }
                    else {
                        s_CR_NP_Pryout_BO = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Whole number under English units, 2 decimals otherwise; 129.999 is stored as 130 under
        /// either unit.
        /// </summary>
        public double Area_ACT_Pryout_BO {
            get { return area_ACT_Pryout_BO; }
            set {
                if (value != area_ACT_Pryout_BO) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        area_ACT_Pryout_BO = Round(value);
                    }
                    else {
                        area_ACT_Pryout_BO = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so 225.4321 is stored as 225 or as 225.43.
        /// </summary>
        public double Area_REF_Pryout_BO {
            get { return area_REF_Pryout_BO; }
            set {
                if (value != area_REF_Pryout_BO) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        area_REF_Pryout_BO = Round(value);
                    }
                    else {
                        area_REF_Pryout_BO = Round(value, 2);
                    }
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
        /// <summary>
        /// 2 decimals under both units; 35.353 is stored as 35.35.
        /// </summary>
        public double N_RK_Pryout_BO {
            get { return n_RK_Pryout_BO; }
            set {
                if (value != n_RK_Pryout_BO) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_Pryout_BO = Round(value, 2);
                    }
                    else {
                        n_RK_Pryout_BO = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// From here, the pryout values without a _BR or _BO suffix are plain properties with no
        /// rounding. The exceptions are N_RK_Pryout and the V_ pryout values with backing fields.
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
        public double Tau_RK_C_Pryout { get; set; }
        public double PSI_G_0_Pryout { get; set; }
        public double PSI_G_Pryout { get; set; }
        public double PSI_S_Pryout { get; set; }
        public double PSI_RE_Pryout { get; set; }
        public double PSI_EC_Pryout { get; set; }
        /// <summary>
        /// 2 decimals under both units; 42.424 is stored as 42.42.
        /// </summary>
        public double N_RK_Pryout {
            get { return n_RK_Pryout; }
            set {
                if (value != n_RK_Pryout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        n_RK_Pryout = Round(value, 2);
                    }
                    else {
                        n_RK_Pryout = Round(value, 2);
                    }
                }
            }
        }
        public double R_Factor_Pryout { get; set; }
        public double K8_Pryout { get; set; }
        /// <summary>
        /// 2 decimals under both units; 84.848 is stored as 84.85.
        /// </summary>
        public double V_RK_Pryout {
            get { return v_RK_Pryout; }
            set {
                if (value != v_RK_Pryout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_RK_Pryout = Round(value, 2);
                    }
                    else {
                        v_RK_Pryout = Round(value, 2);
                    }
                }
            }
        }
        public double Alpha_EQ_Pryout { get; set; }
        public double Alpha_Gap_Pryout { get; set; }
        public double Disp_Ratio_Pryout { get; set; }
        /// <summary>
        /// 2 decimals under both units; 60.606 is stored as 60.61.
        /// </summary>
        public double V_RK_F_Pryout {
            get { return v_RK_F_Pryout; }
            set {
                if (value != v_RK_F_Pryout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_RK_F_Pryout = Round(value, 2);
                    }
                    else {
                        v_RK_F_Pryout = Round(value, 2);
                    }
                }
            }
        }
        public double Gamma_Inst_Pryout { get; set; }
        public double Gamma_C_Pryout { get; set; }
        public double Gamma_Pryout { get; set; }
        /// <summary>
        /// 2 decimals under both units; 40.404 is stored as 40.4.
        /// </summary>
        public double V_RD_Pryout {
            get { return v_RD_Pryout; }
            set {
                if (value != v_RD_Pryout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_RD_Pryout = Round(value, 2);
                    }
                    else {
                        v_RD_Pryout = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// 2 decimals under both units; 22.225 reads back as about 22.22 or 22.23, depending on its
        /// binary form.
        /// </summary>
        public double V_ED_Pryout {
            get { return v_ED_Pryout; }
            set {
                if (value != v_ED_Pryout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        v_ED_Pryout = Round(value, 2);
                    }
                    else {
                        v_ED_Pryout = Round(value, 2);
                    }
                }
            }
        }
        public double DCR_Pryout { get; set; }
        /// <summary>
        /// Whole number under English units, 2 decimals otherwise; 9.876 is stored as 10 or as
        /// 9.88.
        /// </summary>
        public double C_CR_N_Pryout_BR {
            get { return c_CR_N_Pryout_BR; }
            set {
                if (value != c_CR_N_Pryout_BR) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        c_CR_N_Pryout_BR = Round(value);
                    }
                    else {
                        c_CR_N_Pryout_BR = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same rule, so 19.753 is stored as 20 or as 19.75.
        /// </summary>
        public double S_CR_NP_Pryout_BR {
            get { return s_CR_NP_Pryout_BR; }
            set {
                if (value != s_CR_NP_Pryout_BR) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        s_CR_NP_Pryout_BR = Round(value);
                    }
                    else {
                        s_CR_NP_Pryout_BR = Round(value, 2);
                    }
                }
            }
        }
        public double K9 { get; set; }
        /// <summary>
        /// 3 decimals under English units, 2 decimals otherwise. For example, 0.375 stays 0.375
        /// under English units.
        /// </summary>
        public double Diameter_V_Breakout {
            get { return diameter_V_Breakout; }
            set {
                if (value != diameter_V_Breakout) {
                    if (Shared.Globals.Default.CurrentDesignUnit == (int)DesignUnit.English) {
                        diameter_V_Breakout = Round(value, 3);
                    }
                    else {
                        diameter_V_Breakout = Round(value, 2);
                    }
                }
            }
        }
        /// <summary>
        /// Both lists start null, and nothing here sets their length, so code that indexes them
        /// must fill them first.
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
        public Method SelectedMethod { get; set; }
        /// <summary>
        /// Static, so a single value is shared by every instance, including those held in
        /// CriticalSeismic and CriticalWind. Neither serializer saves static members, so loading a
        /// design leaves the current value as it was.
        /// </summary>
        public static bool IsFirstLoad { get; set; }
        /// <summary>
        /// Also static and shared by all instances. It is an int, so under the default unchecked
        /// context, increments past int.MaxValue wrap to int.MinValue.
        /// </summary>
        public static int CallCount { get; set; }
        public bool IsTrilinearInteraction { get; set; }
        public bool IsTrilinearInteractionUI { get; set; }
        public double GroutStrength { get; set; }
        #endregion
    }
}
