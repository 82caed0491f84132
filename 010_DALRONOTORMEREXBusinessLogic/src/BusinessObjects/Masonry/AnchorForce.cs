/*
 * Holds a large set of numbers, flags, enum selections and collections as one mutable,
 * serializable record that other code fills in and reads back. The class itself computes nothing;
 * nearly every member is a plain auto-property or public field. It has behaviour in two places.
 * The constructor subscribes to the shared messenger, so a warnings collection published under the
 * "CBPErrorsandWarningMessages" token is stored in ErrorsAndWarnings. Many numeric properties
 * round what they store, taking the number of decimals from Globals.Default.CurrentDesignUnit at
 * the moment of the set, so readers only ever see rounded values. Attributes on individual members
 * decide what survives binary and XML serialization.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using InsertSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
	/// <summary>
	/// [Serializable] lets binary formatters store every instance field, private backing fields
	/// included, unless a field is marked [NonSerialized]. XmlSerializer ignores this attribute. It
	/// writes public properties and public fields through their getters, and reads them back
	/// through the setters after calling the public parameterless constructor below.
	/// </summary>
	[Serializable]
	public class AnchorForce
	{
		/// <summary>
		/// The initializer runs as part of construction, so a new instance starts at 1.0 rather
		/// than 0. When XML deserialization finds no element for this property the value stays 1.0.
		/// Every other double in this class without an initializer starts at 0, including the other
		/// R_CSA values further down.
		/// </summary>
		public double R_CSA_N_Bond { get; set; } = 1.0;

		/// <summary>
		/// Both ordinary construction and XmlSerializer go through this constructor, so each
		/// instance it creates repeats the messenger subscription below. That includes instances
		/// nested in CriticalSeismic or CriticalWind. Binary deserialization does not call
		/// constructors, so an instance restored that way makes no subscription; its stored field
		/// values are restored directly instead.
		/// </summary>
		public AnchorForce()
		{
			// The unregister comes before this instance's own registration under the same token.
			// If the two calls were swapped, the Unregister call would run after the registration
			// just made.
			Messenger.Default.Unregister("CBPErrorsandWarningMessages");
			// The handler is passed as a method group, so the delegate is bound to this particular
			// instance and the registration refers to this object rather than to the class.
			Messenger.Default.Register<ObservableCollection<Warnings>>("CBPErrorsandWarningMessages", OnErrorsandWarningsReceived);
		}

		/// <summary>
		/// Stores the published collection as it arrives. Any collection previously held by
		/// ErrorsAndWarnings is dropped, not merged with the new one.
		/// </summary>
		private void OnErrorsandWarningsReceived(ObservableCollection<Warnings> obj)
		{
			// Assigns the reference, so this record and the sender share one collection object.
			// Items the sender later adds or removes show up here as well, and a null payload
			// clears the property.
			ErrorsAndWarnings = obj;
		}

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

		/// <summary>
		/// Auto-property with no initializer, so it is null on a new instance, and code must assign
		/// a collection before adding points. The same holds for every other collection and list
		/// property in this class that has no initializer.
		/// </summary>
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

		/// <summary>
		/// A public field rather than a property. XmlSerializer still writes and reads public
		/// fields, so it round-trips like the properties around it, and it is null until assigned.
		/// </summary>
		public ObservableCollection<AnchorLocation> Arr_Ixy;

		public ObservableCollection<AnchorLocation> A_Coordinates_R { get; set; }

		public double Ix { get; set; }

		public double Iy { get; set; }

		public double Y_Max { get; set; }

		public AnchorLocation Moments { get; set; }

		public AnchorLocation Moments_R { get; set; }

		public double F_inc1 { get; set; }

		public double F_inc2 { get; set; }

		public double T_Max { get; set; }

		public double T_Min { get; set; }

		/// <summary>
		/// Public fields, so they start at 0 and are serialized by XmlSerializer alongside the
		/// properties.
		/// </summary>
		public double Y_Min;

		public double s_ci_check;

		/// <summary>
		/// This and the five two-dimensional arrays after it carry both [NonSerialized] and
		/// [XmlIgnore]. [NonSerialized] keeps them out of binary formatting and [XmlIgnore] keeps
		/// them out of XML. XmlSerializer cannot handle multidimensional arrays, so without
		/// [XmlIgnore] building a serializer for this type would fail. After either kind of reload
		/// these fields are null and must be rebuilt before use.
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
		/// Once allocated, a bool[,] has every element false, so a cell that has not been written
		/// reads as false rather than signalling that it is unset.
		/// </summary>
		[NonSerialized]
		[XmlIgnore]
		public bool[,] A_Spacings_Valid;

		[NonSerialized]
		[XmlIgnore]
		public double[,] Group_Index;

		/// <summary>
		/// Starts null. XmlSerializer writes each item of a List&lt;double&gt; as its own element
		/// and rebuilds the list on load.
		/// </summary>
		public List<double> Tension_N { get; set; }

		/// <summary>
		/// A public field, unlike Tension_N just above. Both are serialized by XmlSerializer and
		/// both start null.
		/// </summary>
		public List<double> Group_Spacing;

		/// <summary>
		/// The private doubles declared here and further down back the rounding properties. Binary
		/// formatting stores these fields directly, already rounded. XmlSerializer never sees them
		/// and goes through the public setters instead, so an XML reload rounds again under
		/// whatever Globals.Default.CurrentDesignUnit holds at load time. Example: 12.34 saved
		/// while the unit is 2 reloads as 12 if the unit is then anything else.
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

		/// <summary>
		/// Backing store for ErrorsAndWarnings. Its setter writes here without rounding, copying or
		/// checks.
		/// </summary>
		private ObservableCollection<Warnings> _errorsAndWarnings;

		private double nsa_Mod;

		private double final_Demand;

		private double final_Capacity;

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

		public ObservableCollection<AnchorSpacing> AnchorSpacings { get; set; }

		/// <summary>
		/// Nullable double, so it can hold no value at all as distinct from 0, and readers must
		/// check HasValue or supply a fallback. XmlSerializer writes a missing value as a nil
		/// element and restores it as null.
		/// </summary>
		public double? A_Smin { get; set; }

		public double? A_Cmin { get; set; }

		public ObservableCollection<EdgeSpacing> EdgeSpacings { get; set; }

		public AnchorFamily SelectedAnchor { get; set; }

		public DesignMethod SelectedDesignMethod { get; set; }

		public InsertFamilyType SelectedInsertFamilyType { get; set; }

		public AnchorSize SelectedAnchorSize { get; set; }

		/// <summary>
		/// Marked Obsolete with error set to true, so any reference to L_Max_N in code fails to
		/// compile. XmlIgnore keeps it out of design files, as .NET Framework's XmlSerializer did;
		/// .NET's refuses to serialize such a member.
		/// </summary>
		[XmlIgnore]
		[Obsolete("This property is obsolete. Do not use this property.", true)]
		public double L_Max_N { get; set; }

		public double Phi_Nsa_A { get; set; }

		public double A_Heff { get; set; }

		public BaseMaterialType SelectedBaseMaterialType { get; set; }

		public State SelectedState { get; set; }

		public double Camin { get; set; }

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
		/// Rounding setter pattern used by many properties in this class. The value is stored with
		/// 2 decimals when Globals.Default.CurrentDesignUnit is 2, and with 0 decimals for any
		/// other unit. The getter returns the stored, already rounded number, never the
		/// full-precision input. Example: setting 1234.567 stores 1234.57 under unit 2 and 1235
		/// otherwise.
		/// </summary>
		public double N_Capacity_Breakout
		{
			get
			{
				return n_Capacity_Breakout;
			}
			set
			{
				// Skips the store when the incoming value equals the stored one exactly. If the
				// global unit changed after the last store, assigning that same stored number
				// again is skipped, so it keeps the precision of the old unit. NaN compares
				// unequal to everything, so it always passes, and Math.Round leaves it NaN.
				if (value != n_Capacity_Breakout)
				{
					// Reads the process-wide Globals.Default.CurrentDesignUnit at the moment of
					// the set, not this object's own CurrentDesignUnit property. Changing the
					// global later does not re-round values already stored.
					if (Globals.Default.CurrentDesignUnit == 2)
					{
						n_Capacity_Breakout = Math.Round(value, 2);
					}
					else
					{
						// Math.Round without a MidpointRounding argument rounds halves to the even
						// neighbour, so 2.5 stores as 2 and 3.5 as 4. Under this branch any value
						// from -0.5 to 0.5 reads back as 0, so code that divides by this property
						// must be ready for zero.
						n_Capacity_Breakout = Math.Round(value, 0);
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
		/// Same two-way rule as N_Capacity_Breakout: 2 decimals for unit 2, whole numbers
		/// otherwise. Example: 87.249 stores as 87.25 under unit 2 and as 87 otherwise.
		/// </summary>
		public double Demand_Steel_N
		{
			get
			{
				return demand_Steel_N;
			}
			set
			{
				if (value != demand_Steel_N)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Same rule. A negative input keeps its sign, so -15.6 stores as -15.6 under unit 2 and as
		/// -16 otherwise.
		/// </summary>
		public double Demand_Steel_V
		{
			get
			{
				return demand_Steel_V;
			}
			set
			{
				if (value != demand_Steel_V)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
		/// Same rule. Example: 0.49 becomes 0 under the whole-number branch but stays 0.49 under
		/// unit 2, so small values vanish only in the whole-number case.
		/// </summary>
		public double V_Capacity_Pryout
		{
			get
			{
				return v_Capacity_Pryout;
			}
			set
			{
				if (value != v_Capacity_Pryout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Same rule. Because of the equality guard, assigning the number already stored does
		/// nothing at all.
		/// </summary>
		public double V_Demand_Pryout
		{
			get
			{
				return v_Demand_Pryout;
			}
			set
			{
				if (value != v_Demand_Pryout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
		/// Same rule. Infinities pass through Math.Round unchanged, so an infinite input is stored
		/// as is in either branch.
		/// </summary>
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// The branches are the reverse of the properties above: unit 2 stores whole numbers and
		/// any other unit keeps 2 decimals. Example: 4.756 stores as 5 under unit 2 and as 4.76
		/// otherwise.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Plain auto-property with no rounding, unlike Capacity_Pullout and Demand_Pullout further
		/// down, which round on store.
		/// </summary>
		public double N_Capacity_Pullout { get; set; }

		public double N_Demand_Pullout { get; set; }

		public List<double> Con_Edge_Array { get; set; }

		public double BaseMaterialThickness { get; set; }

		public Edge SelectedEdge { get; set; }

		public Edge R_Edge { get; set; }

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
		/// Same 2-or-0 rule as the other rounding properties. Example: 3210.4 stays 3210.4 under
		/// unit 2 and becomes 3210 otherwise.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double Tension_Demand
		{
			get
			{
				return tension_Demand;
			}
			set
			{
				if (value != tension_Demand)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Same rule. Because each property stores its own rounded value, sums of several stored
		/// values can differ from rounding the total. Example: 0.4 and 0.4 stored separately under
		/// the whole-number branch are 0 and 0 and add to 0, while their total 0.8 would round to
		/// 1.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Same rule. A ratio built from this and Tension_Demand_Sustained uses the two rounded
		/// numbers, not the inputs originally assigned.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double DCR_N_Bond_Sustained { get; set; }

		public double L_ReversalX { get; set; }

		public double L_ReversalY { get; set; }

		public double L_ReversalX_Report { get; set; }

		public double L_ReversalY_Report { get; set; }

		public double Tau_Cr { get; set; }

		public double Nominal_Steel_N { get; set; }

		public double PHI_Steel_N { get; set; }

		/// <summary>
		/// Same rule. Nominal_Steel_N and PHI_Steel_N beside it are plain auto-properties, so only
		/// this one changes on store.
		/// </summary>
		public double Capacity_Steel_N
		{
			get
			{
				return capacity_Steel_N;
			}
			set
			{
				if (value != capacity_Steel_N)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double Nominal_Steel_V { get; set; }

		public double PHI_Steel_V { get; set; }

		/// <summary>
		/// Same rule as Capacity_Steel_N, applied independently; the two capacities are rounded
		/// separately when each is set.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Rounds on store with the 2-or-0 rule, while the similarly named N_Demand_Pullout
		/// auto-property keeps whatever value it is given.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Same rule. Basic_Pullout and Nominal_Pullout just above keep full precision.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double F_AseN { get; set; }

		public double F_FyaN { get; set; }

		public double F_FutaN { get; set; }

		public double F_AseV { get; set; }

		public double F_FyaV { get; set; }

		public double F_FutaV { get; set; }

		/// <summary>
		/// Same 2-or-0 rule, whereas V_Demand_Lever keeps full precision.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Same rule; V_Capacity_Lever, a separate plain auto-property, is not rounded.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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
		/// Typed object. XmlSerializer can write an object-typed member only when the stored
		/// runtime type is one it knows about, so what is assigned here decides whether XML
		/// serialization succeeds.
		/// </summary>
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

		/// <summary>
		/// Errors and Errorskeys are two independent lists. Nothing in this class keeps them the
		/// same length or in matching order.
		/// </summary>
		public List<string> Errors { get; set; }

		public List<string> Errorskeys { get; set; }

		/// <summary>
		/// XmlSerializer cannot serialize Dictionary&lt;TKey,TValue&gt;, so this property is
		/// excluded from XML and comes back null after an XML reload. Binary formatting, which
		/// works on fields, still includes it.
		/// </summary>
		[XmlIgnore]
		public Dictionary<string, List<string>> ErrorsParametersList { get; set; }

		public ErrorMessages ErrorMessage { get; set; }

		/// <summary>
		/// Plain pass-through to _errorsAndWarnings with no rounding or change notification. The
		/// messenger handler set up in the constructor writes through this setter.
		/// </summary>
		public ObservableCollection<Warnings> ErrorsAndWarnings
		{
			get
			{
				return _errorsAndWarnings;
			}
			set
			{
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

		public InsertMaterialType SelectedInsertMaterialType { get; set; }

		/// <summary>
		/// Same 2-or-0 rule. DCR_N_Steel_Mod next to it is a plain auto-property and is not
		/// rounded.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public SpacingShear R_SpacingV { get; set; }

		public double CoverBase { get; set; }

		public double CoverEdge { get; set; }

		public double BearingArea { get; set; }

		public double Final_Nominal_Capacity { get; set; }

		/// <summary>
		/// Same rule. Final_Nominal_Capacity just above keeps full precision, so only this value
		/// and Final_Capacity change on store.
		/// </summary>
		public double Final_Demand
		{
			get
			{
				return final_Demand;
			}
			set
			{
				if (value != final_Demand)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Same rule. Setting 0.3 under the whole-number branch stores 0, so code that divides by
		/// this value must handle zero.
		/// </summary>
		public double Final_Capacity
		{
			get
			{
				return final_Capacity;
			}
			set
			{
				if (value != final_Capacity)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public string Edge_Name { get; set; }

		public double Final_DCR_N_Blowout { get; set; }

		/// <summary>
		/// A field of this same type, so each non-null value is a full nested record. XML
		/// serialization writes it recursively, and XML deserialization builds it through the
		/// constructor, which subscribes it to the messenger too. XmlSerializer rejects circular
		/// references, so an instance that refers back to itself, directly or through CriticalWind,
		/// cannot be written.
		/// </summary>
		public AnchorForce CriticalSeismic;

		public AnchorForce CriticalWind;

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

		public PlateShape SelectedPlateShape { get; set; }

		public DesignPresets SelectedDesignPreset { get; set; }

		public BaseMaterialForm SelectedBaseMaterialFormType { get; set; }

		public Location SelectedLocation { get; set; }

		public bool IsSideFaceBlowoutCalculated { get; set; }

		public bool IsSideFaceBlowoutEquation { get; set; }

		/// <summary>
		/// Stored per instance and serialized with it, but none of the rounding setters in this
		/// class read it; they use Globals.Default.CurrentDesignUnit. The two values can therefore
		/// disagree.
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

		/// <summary>
		/// Typed object like BP_Restraint, while the other Pryout_ values around it are doubles.
		/// Its XML round trip therefore depends on the runtime type stored.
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
		/// <summary>
		/// Unlike R_CSA_N_Bond, which starts at 1.0, these values start at 0 until set.
		/// </summary>
		public double R_CSA_N_Steel { get; set; }
		public double R_CSA_N_Breakout { get; set; }
		public double R_CSA_N_Pullout { get; set; }
		public double R_CSA_N_Blowout { get; set; }
		public double R_CSA_V_Steel { get; set; }
		public double R_CSA_V_Lever { get; set; }
		public double R_CSA_V_Breakout { get; set; }
		public double R_CSA_V_Pryout { get; set; }
		public bool IsBendingCheck { get; set; }
		public double Alpha_M { get; set; }
		public double Alpha_Gap_V_Steel { get; set; }
		
		
		private double var_A3;

		private double var_E1;

		/// <summary>
		/// Both branches round to 2 decimals, so the stored value is the same whichever unit is
		/// active. Example: 0.9876 stores as 0.99.
		/// </summary>
		public double Var_A3
		{
			get
			{
				return var_A3;
			}
			set
			{
				if (value != var_A3)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Unit 2 stores whole numbers and any other unit keeps 2 decimals. Example: 12.347 stores
		/// as 12 under unit 2 and as 12.35 otherwise.
		/// </summary>
		public double Var_E1
		{
			get
			{
				return var_E1;
			}
			set
			{
				if (value != var_E1)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		private double n_RK_Steel;

		private double n_RK_F_Steel;

		private double n_ED_Steel;

		private double n_RD_Steel;

		/// <summary>
		/// Both branches pass 2 decimals, so the unit check does not affect the result. This holds
		/// for this property and for the other properties in the class whose two branches match.
		/// Example: 512.004 stores as 512 in either case.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_RK_F_Steel
		{
			get
			{
				return n_RK_F_Steel;
			}
			set
			{
				if (value != n_RK_F_Steel)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_ED_Steel
		{
			get
			{
				return n_ED_Steel;
			}
			set
			{
				if (value != n_ED_Steel)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
					{
						n_ED_Steel = Math.Round(value, 2);
					}
					else
					{
						n_ED_Steel = Math.Round(value, 2);
					}
				}
			}
		}

		public double N_RD_Steel
		{
			get
			{
				return n_RD_Steel;
			}
			set
			{
				if (value != n_RD_Steel)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
					{
						n_RD_Steel = Math.Round(value, 2);
					}
					else
					{
						n_RD_Steel = Math.Round(value, 2);
					}
				}
			}
		}

		public double Alpha_EQ_N_Pullout { get; set; }
		public double Disp_Ratio_Pullout { get; set; }

		private double n_RK_F_Pullout;

		private double n_RK_Pullout;

		public double Gamma_Pullout { get; set; }

		private double n_ED_Pullout;

		private double n_RD_Pullout;

		/// <summary>
		/// Both branches round to 2 decimals, as with the other pullout values below. The unrounded
		/// nExp_Pullout and Gamma_Pullout keep full precision.
		/// </summary>
		public double N_RK_F_Pullout
		{
			get
			{
				return n_RK_F_Pullout;
			}
			set
			{
				if (value != n_RK_F_Pullout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_RK_Pullout
		{
			get
			{
				return n_RK_Pullout;
			}
			set
			{
				if (value != n_RK_Pullout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_ED_Pullout
		{
			get
			{
				return n_ED_Pullout;
			}
			set
			{
				if (value != n_ED_Pullout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
					{
						n_ED_Pullout = Math.Round(value, 2);
					}
					else
					{
						n_ED_Pullout = Math.Round(value, 2);
					}
				}
			}
		}

		public double N_RD_Pullout
		{
			get
			{
				return n_RD_Pullout;
			}
			set
			{
				if (value != n_RD_Pullout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
					{
						n_RD_Pullout = Math.Round(value, 2);
					}
					else
					{
						n_RD_Pullout = Math.Round(value, 2);
					}
				}
			}
		}

		public double nExp_Pullout { get; set; }

		public double Alpha_EQ_V_Steel { get; set; }
		public double Disp_Ratio_V_Steel { get; set; }
		public double K7_V_Steel { get; set; }
		public double Gamma_V_Steel { get; set; }

		private double v_RK_F_Steel;

		private double v_RK_Steel;

		private double v0_RK_Steel;

		private double v_ED_Steel;

		private double v_RD_Steel;

		/// <summary>
		/// Both branches round to 2 decimals. Example: 45.678 stores as 45.68 whichever unit is
		/// active.
		/// </summary>
		public double V_RK_F_Steel
		{
			get
			{
				return v_RK_F_Steel;
			}
			set
			{
				if (value != v_RK_F_Steel)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double V_RK_Steel
		{
			get
			{
				return v_RK_Steel;
			}
			set
			{
				if (value != v_RK_Steel)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double V0_RK_Steel
		{
			get
			{
				return v0_RK_Steel;
			}
			set
			{
				if (value != v0_RK_Steel)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double V_ED_Steel
		{
			get
			{
				return v_ED_Steel;
			}
			set
			{
				if (value != v_ED_Steel)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double V_RD_Steel
		{
			get
			{
				return v_RD_Steel;
			}
			set
			{
				if (value != v_RD_Steel)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		private double n_ED_Lever;

		private double n_RD_Lever;

		private double m0_RK_Lever;

		private double m_RK_Lever;

		/// <summary>
		/// Both branches round to 2 decimals, like the other lever values that follow.
		/// </summary>
		public double N_ED_Lever
		{
			get
			{
				return n_ED_Lever;
			}
			set
			{
				if (value != n_ED_Lever)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_RD_Lever
		{
			get
			{
				return n_RD_Lever;
			}
			set
			{
				if (value != n_RD_Lever)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double M0_RK_Lever
		{
			get
			{
				return m0_RK_Lever;
			}
			set
			{
				if (value != m0_RK_Lever)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double M_RK_Lever
		{
			get
			{
				return m_RK_Lever;
			}
			set
			{
				if (value != m_RK_Lever)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
		/// V_RK_Lever, Gamma_Lever and Gamma_Lever_Inv keep full precision, while V_RD_Lever and
		/// V_ED_Lever below round to 2 decimals.
		/// </summary>
		public double V_RK_Lever { get; set; }
		public double Gamma_Lever { get; set; }
		public double Gamma_Lever_Inv { get; set; }
		private double v_RD_Lever;

		private double v_ED_Lever;

		public double V_RD_Lever
		{
			get
			{
				return v_RD_Lever;
			}
			set
			{
				if (value != v_RD_Lever)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double V_ED_Lever
		{
			get
			{
				return v_ED_Lever;
			}
			set
			{
				if (value != v_ED_Lever)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		private double area_REF_Breakout;

		/// <summary>
		/// Unit 2 stores whole numbers and any other unit keeps 3 decimals. Example: 1520.4 stores
		/// as 1520 under unit 2, and 0.12345 stores as 0.123 otherwise.
		/// </summary>
		public double Area_ACT_Breakout
		{
			get
			{
				return area_ACT_Breakout;
			}
			set
			{
				if (value != area_ACT_Breakout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Same 0-or-3 rule as Area_ACT_Breakout. A ratio of the two areas read back uses both
		/// rounded values. Example under unit 2: 1520.4 and 2025.6 are stored as 1520 and 2026.
		/// </summary>
		public double Area_REF_Breakout
		{
			get
			{
				return area_REF_Breakout;
			}
			set
			{
				if (value != area_REF_Breakout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double PSI_N_S_Breakout { get; set; }
		public double PSI_N_RE_Breakout { get; set; }
		public double PSI_N_EC_Breakout { get; set; }
		public double PSI_N_ECx_Breakout { get; set; }
		public double PSI_N_ECy_Breakout { get; set; }
		public double PSI_N_M_Breakout { get; set; }

		private double n_RK_Breakout;

		public double Disp_Ratio_Breakout { get; set; }

		private double n_RK_F_Breakout;

		private double n_RK_0_Breakout;

		private double n_ED_Breakout;

		private double n_RD_Breakout;

		public double N_RK_Breakout
		{
			get
			{
				return n_RK_Breakout;
			}
			set
			{
				if (value != n_RK_Breakout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_RK_F_Breakout
		{
			get
			{
				return n_RK_F_Breakout;
			}
			set
			{
				if (value != n_RK_F_Breakout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_RK_0_Breakout
		{
			get
			{
				return n_RK_0_Breakout;
			}
			set
			{
				if (value != n_RK_0_Breakout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_ED_Breakout
		{
			get
			{
				return n_ED_Breakout;
			}
			set
			{
				if (value != n_ED_Breakout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double Gamma_N_Breakout { get; set; }
		public double A_Heff_P_Breakout { get; set; }

		private double c_CR_N_Breakout;

		private double s_CR_N_Breakout;

		/// <summary>
		/// Unit 2 rounds to a whole number and any other unit keeps 3 decimals. Example: 228.6
		/// stores as 229 or 228.6.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Same 0-or-3 rule as C_CR_N_Breakout, applied to its own input.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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
		public double Tau_UCR { get; set; }

		private double tau_RK;

		public double PSI_SUS_0_Bond { get; set; }
		public double PSI_SUS_Bond { get; set; }

		private double n_RK_0_Bond;

		public double S_CR_NP_Bond { get; set; }

		private double c_CR_NP_Bond;

		public double K3 { get; set; }
		public double Tau_RK_C { get; set; }
		public double PSI_G_0_Bond { get; set; }
		public double PSI_G_Bond { get; set; }
		public double PSI_S_Bond { get; set; }
		public double PSI_RE_Bond { get; set; }
		public double PSI_EC_Bond { get; set; }
		public double Gamma_N_Bond { get; set; }
		public double N_RK_F_Bond { get; set; }

		private double n_RK_Bond;

		private double n_RD_Bond;

		private double n_ED_Bond;

		private double area_ACT_Bond;

		private double area_REF_Bond;

		/// <summary>
		/// Unit 2 keeps 2 decimals and any other unit keeps 3. Example: 1.23456 stores as 1.23
		/// under unit 2 and as 1.235 otherwise.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_RK_0_Bond
		{
			get
			{
				return n_RK_0_Bond;
			}
			set
			{
				if (value != n_RK_0_Bond)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
		/// Unit 2 stores whole numbers and any other unit keeps 3 decimals, while S_CR_NP_Bond
		/// above is a plain auto-property and keeps full precision.
		/// </summary>
		public double C_CR_NP_Bond
		{
			get
			{
				return c_CR_NP_Bond;
			}
			set
			{
				if (value != c_CR_NP_Bond)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_RK_Bond
		{
			get
			{
				return n_RK_Bond;
			}
			set
			{
				if (value != n_RK_Bond)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_RD_Bond
		{
			get
			{
				return n_RD_Bond;
			}
			set
			{
				if (value != n_RD_Bond)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Unit 2 stores whole numbers and any other unit keeps 2 decimals. Note that this differs
		/// from the 3 decimals kept by the breakout areas. Example: 0.127 stores as 0 or 0.13.
		/// </summary>
		public double Area_ACT_Bond
		{
			get
			{
				return area_ACT_Bond;
			}
			set
			{
				if (value != area_ACT_Bond)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		private double n_RK_0_Split;

		private double area_ACT_Split;

		private double area_REF_Split;

		public double PSI_S_Split { get; set; }
		public double PSI_RE_Split { get; set; }
		public double PSI_H_Split { get; set; }
		public double Ecc_N_Split { get; set; }
		public double PSI_EC_Split { get; set; }
		public double Gamma_Split { get; set; }

		private double n_RK_Split;

		private double n_RK_F_Split;

		private double c_CR_SP_Split;

		private double s_CR_SP_Split;

		private double n_RD_Split;

		private double n_ED_Split;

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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Same 0-or-2 rule as the bond areas. Example: 3600.55 stores as 3601 under unit 2 and as
		/// 3600.55 otherwise.
		/// </summary>
		public double Area_ACT_Split
		{
			get
			{
				return area_ACT_Split;
			}
			set
			{
				if (value != area_ACT_Split)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double Area_REF_Split
		{
			get
			{
				return area_REF_Split;
			}
			set
			{
				if (value != area_REF_Split)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_RK_F_Split
		{
			get
			{
				return n_RK_F_Split;
			}
			set
			{
				if (value != n_RK_F_Split)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Unit 2 stores whole numbers and any other unit keeps 2 decimals. S_CR_SP_Split below
		/// follows the same rule.
		/// </summary>
		public double C_CR_SP_Split
		{
			get
			{
				return c_CR_SP_Split;
			}
			set
			{
				if (value != c_CR_SP_Split)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double S_CR_SP_Split
		{
			get
			{
				return s_CR_SP_Split;
			}
			set
			{
				if (value != s_CR_SP_Split)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double N_RD_Split
		{
			get
			{
				return n_RD_Split;
			}
			set
			{
				if (value != n_RD_Split)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		private double disp_DLS_N;

		private double disp_DLS_N_Anchor;

		private double disp_DLS_V;

		private double disp_DLS_V_Anchor;

		/// <summary>
		/// Both branches keep 3 decimals, so this value and the other three Disp_DLS values below
		/// do not depend on the unit. Example: 0.12345 stores as 0.123, and anything between
		/// -0.0005 and 0.0005 reads back as 0.
		/// </summary>
		public double Disp_DLS_N
		{
			get
			{
				return disp_DLS_N;
			}
			set
			{
				if (value != disp_DLS_N)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double H_Eff_Prime_Pryout_BR { get; set; }
		public double H_Eff_Prime_Pryout_BO { get; set; }
		public double K1_Pryout_BR { get; set; }

		private double area_ACT_Pryout_BR;

		private double area_REF_Pryout_BR;

		/// <summary>
		/// Unit 2 stores whole numbers and any other unit keeps 2 decimals. Area_REF_Pryout_BR and
		/// the _BO areas further down use the same rule.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double PSI_N_S_Pryout_BR { get; set; }
		public double PSI_N_RE_Pryout_BR { get; set; }
		public double PSI_N_ECx_Pryout_BR { get; set; }
		public double PSI_N_ECy_Pryout_BR { get; set; }
		public double PSI_N_EC_Pryout_BR { get; set; }
		public double PSI_N_M_Pryout_BR { get; set; }

		private double n_RK_0_Pryout_BR;

		private double n_RK_Pryout_BR;

		private double tau_RK_Pryout_BO;

		public double Alpha_Sus_Pryout_BO { get; set; }
		public double PSI_SUS_0_pryout_BO { get; set; }
		public double PSI_SUS_Pryout_BO { get; set; }

		private double n_RK_0_Pryout_BO;

		private double c_CR_NP_Pryout_BO;

		private double s_CR_NP_Pryout_BO;

		private double area_ACT_Pryout_BO;

		private double area_REF_Pryout_BO;

		public double K3_Pryout_BO { get; set; }
		public double Tau_RK_C_Pryout_BO { get; set; }
		public double PSI_G_0_Pryout_BO { get; set; }
		public double PSI_G_Pryout_BO { get; set; }
		public double PSI_S_Pryout_BO { get; set; }
		public double PSI_RE_Pryout_BO { get; set; }
		public double PSI_EC_Pryout_BO { get; set; }

		private double n_RK_Pryout_BO;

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
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Both branches keep 2 decimals, unlike Tau_RK, which keeps 3 decimals outside unit 2.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		/// <summary>
		/// Unit 2 stores whole numbers and any other unit keeps 2 decimals. Example: 150.456 stores
		/// as 150 or 150.46.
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
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double Area_ACT_Pryout_BO
		{
			get
			{
				return area_ACT_Pryout_BO;
			}
			set
			{
				if (value != area_ACT_Pryout_BO)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double H_Eff_Prime_Pryout { get; set; }
		public double K1_Pryout { get; set; }

		/// <summary>
		/// Plain auto-properties with no rounding, unlike the _BR and _BO area properties above,
		/// which round on store.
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

		public double R_Factor_Pryout { get; set; }
		public double K8_Pryout { get; set; }

		private double v_RK_Pryout;

		public double Alpha_EQ_Pryout { get; set; }
		public double Alpha_Gap_Pryout { get; set; }
		public double Disp_Ratio_Pryout { get; set; }

		private double v_RK_F_Pryout;

		public double Gamma_Inst_Pryout { get; set; }
		public double Gamma_C_Pryout { get; set; }
		public double Gamma_Pryout { get; set; }

		private double v_RD_Pryout;

		private double v_ED_Pryout;

		public double DCR_Pryout { get; set; }

		/// <summary>
		/// Both branches keep 2 decimals, like V_RK_Pryout, V_RK_F_Pryout, V_RD_Pryout and
		/// V_ED_Pryout that follow.
		/// </summary>
		public double N_RK_Pryout
		{
			get
			{
				return n_RK_Pryout;
			}
			set
			{
				if (value != n_RK_Pryout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double V_RK_Pryout
		{
			get
			{
				return v_RK_Pryout;
			}
			set
			{
				if (value != v_RK_Pryout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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

		public double V_RK_F_Pryout
		{
			get
			{
				return v_RK_F_Pryout;
			}
			set
			{
				if (value != v_RK_F_Pryout)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		private double c_CR_N_Pryout_BR;

		private double s_CR_NP_Pryout_BR;

		/// <summary>
		/// Unit 2 stores whole numbers and any other unit keeps 2 decimals. S_CR_NP_Pryout_BR below
		/// follows the same rule.
		/// </summary>
		public double C_CR_N_Pryout_BR
		{
			get
			{
				return c_CR_N_Pryout_BR;
			}
			set
			{
				if (value != c_CR_N_Pryout_BR)
				{
					if (Globals.Default.CurrentDesignUnit == 2)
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
					if (Globals.Default.CurrentDesignUnit == 2)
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

		private double diameter_V_Breakout;

		/// <summary>
		/// Unit 2 stores whole numbers and any other unit keeps 2 decimals. Example: 12.7 stores as
		/// 13 under unit 2 and stays 12.7 otherwise.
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
					if (Globals.Default.CurrentDesignUnit == 2)
					{
						diameter_V_Breakout = Math.Round(value, 0);
					}
					else
					{
						diameter_V_Breakout = Math.Round(value, 2);
					}
				}
			}
		}

		/// <summary>
		/// Starts null like the other lists without initializers, so a caller must assign a list
		/// before adding values.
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

		/// <summary>
		/// The explicit 0 is the value a double gets anyway, so a new instance and an XML reload
		/// without this element both give 0.
		/// </summary>
		public double DCR_N_Max_Interaction { get; set; } = 0;


		public double DCR_V_Max_Interaction { get; set; } = 0;


		public double Lambda_AB { get; set; }

		public Method SelectedMethod { get; set; }

		/// <summary>
		/// Static, so one value is shared by every instance in the process. Neither XmlSerializer
		/// nor binary formatting stores static members, so it is never part of a saved record.
		/// </summary>
		public static bool IsFirstLoad { get; set; }

		/// <summary>
		/// Static like IsFirstLoad: shared by all instances, not saved with any record, and never
		/// reset by anything in this class.
		/// </summary>
		public static int CallCount { get; set; }

		public bool IsTrilinearInteraction { get; set; }

		public bool IsTrilinearInteractionUI { get; set; }

		public double GroutStrength { get; set; }

		/// <summary>
		/// Public field that starts false. Binary formatting and XmlSerializer both include it.
		/// </summary>
		public bool isFilledHoles;

	}
}
