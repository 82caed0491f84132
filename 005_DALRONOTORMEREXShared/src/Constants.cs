/*
 * Supplies the application's fixed values from one static class: unit-dependent limits and
 * defaults, string keys that tag inputs, validations and drawing entities, and colors and formats
 * for the geometry editor. Every unit-dependent method reads Globals.Default.ToCurrentDesignUnit
 * on each call and returns the imperial figure only when it equals DisplayUnits.IP; any other unit
 * setting gets the metric figure. A few methods also branch on
 * Globals.Default.CurrentDesignMethodValue. Nothing is cached, so a result reflects the unit and
 * design method set at the moment of the call, and a value read before the setting changes keeps
 * its old unit. Apart from the members marked const, the fields are plain static fields, so code
 * anywhere can reassign them and every later reader sees the new value.
 */
using System.Drawing;
using UnitsNet;

namespace DALRONO.TORMEREX.Shared
{
	/// <summary>
	/// The class is static and has no per-instance state. The nested enums carry ids, so
	/// renumbering a member changes which row or setting it matches.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Masonry fixture locations, by their ids in vw_MS_FixtureLocation, named as the CMU wall
		/// view's dimensions name them: Top the wall face (1), CenterInBlock the top of the wall (2),
		/// Side the wall's end (3).
		/// </summary>
		public enum FixtureLoaction { Top = 1, CenterInBlock = 2, Side = 3 }

		/// <summary>Faces of the masonry wall a fixture is installed on, by the same location ids.</summary>
		public enum FixtureInstallLocations { InsideFace = 1, OutsideFace = 2, Core = 3 }

		/// <summary>
		/// Masonry wall structures the CMU wall view draws, by their ids in vw_MS_StructureBond:
		/// Veneer measures from the Cx- edge (2), SingleStack from the Cx+ edge (3).
		/// </summary>
		public enum MasonryStructure { Veneer = 2, SingleStack = 3, Hollow_Block = 3, Stud_Track = 4 }

		/// <summary>Masonry fixture types, by their ids in vw_MS_FixtureType (1 the anchor alone); air inlets are not offered.</summary>
		public enum FixtureType { Anchor = 1, AirInlet = -1 }

		/// <summary>Design units as Globals numbers them.</summary>
		public enum eDesignUnit { Imperial = 1, Metric = 2 }

		/// <summary>Drilling-method argument of the anchor tree queries (1: the concrete tree).</summary>
		public enum PresetPrefix { FastenerTracking = 1 }

		/// <summary>Anchor groups as Lookups.db numbers them.</summary>
		public enum AnchorGroup { Mechanical = 1, Adhesive = 2, CastInPlace = 3 }

		/// <summary>Prefixes of the per-language columns of the lookup views (e.g. SpecificationNameEnglish).</summary>
		public static class ViewConstants
		{
			/// <summary>
			/// These are const, so their text is copied into each caller when it compiles; changing
			/// a prefix here also means rebuilding those callers.
			/// </summary>
			public const string AnchorBrandName = "AnchorBrandName", OrganizationAbbreviation = "OrganizationAbbreviation",
				MaterialType = "MaterialType", MaterialClassName = "MaterialClassName", SpecificationName = "SpecificationName";
		}

		#region Public Methods
		
		public static string GetPSIUnit()
		{
			// Gives the stress label that goes with the numeric strength methods below. Because it
			// tests the same unit setting, a value and its label agree when both are read under
			// one setting.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? "psi" : "MPa";
		}

		public static double GetMaterialStrength()
		{
			// Under imperial units this returns 1500 psi. 1500 × 0.006895 ≈ 10.34 MPa, and the
			// metric branch returns 10.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 1500 : 10;
		}
	
		/// <summary>
		/// All four equipment-dimension defaults share one pair: 1000 in imperial and 25400 mm
		/// metric. Since 1000 × 25.4 = 25400, both branches give the same size.
		/// </summary>
		public static double EquipmentLength()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 1000 : 25400;
		}

		public static double EquipmentWidth()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 1000 : 25400;
		}

		public static double EquipmentDiameter()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 1000 : 25400;
		}

		public static double EquipmentHeight()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 1000 : 25400;
		}

		public static double GetGroutStrength()
		{
			// The unit is tested first and then the design method. For example, a metric design
			// under ACI318_19 gets 20 MPa, while a metric design under any other method gets 10.3
			// MPa.
			if (Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP)
			{
				// Under imperial units, CIP_Concrete or ACI318_19 gives 2900 psi and every other
				// method gives 1500 psi.
				return (Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.CIP_Concrete) || (Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.ACI318_19) ? 2900.0 : 1500.0;
			}

			return (Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.CIP_Concrete) || (Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.ACI318_19) ? 20 : 10.3;

		}

		public static double BaseMaterialStrengthCheckForCIP()
		{
			// This is the top strength used for CIP checks, 10000 psi or 69 MPa.
			// Base_Material_Strength_Max calls it for its imperial branch.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 10000.0 : 69.0;
		}

		public static string BaseMaterialStrengthCheckForNotCIP_Val()
		{
			// This is the same threshold as BaseMaterialStrengthCheckForNotCIP, returned as the
			// text of a UnitsNet Pressure, so the unit abbreviation travels with the number. 8000
			// psi × 0.006895 ≈ 55.16 MPa.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? Pressure.FromPoundsForcePerSquareInch(8000).ToString() : Pressure.FromMegapascals(55.16).ToString();

		}

		public static string BaseMaterialStrengthCheckForNotCIP_val()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? Pressure.FromPoundsForcePerSquareInch(8000).ToString() : Pressure.FromMegapascals(55.16).ToString();

		}

		public static double BaseMaterialStrengthCheckForNotCIP()
		{
			// This is the numeric form of the threshold above. It is written separately, so
			// editing one does not change the other.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 8000.0 : 55.16;
		}

		/// <summary>
		/// The least margin of the short-term over the long-term temperature. The metric value is the
		/// imperial difference of 20 °F in Celsius degrees: 20 × 5/9 ≈ 11.11.
		/// </summary>
		public static double LongTermShortTermTemperature()
		{
			// This is a difference of temperatures, so it is converted by scaling alone, without the
			// 32 °F offset.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 20.0 : 11.11;
		}

		public static double MaxTemp()
		{
			// This is an absolute temperature, so its conversion includes the 32 °F offset: (320 −
			// 32) × 5/9 = 160 °C.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 320.0 : 160.0;
		}

		public static double StandOffValue()
		{
			// 12 in × 25.4 = 304.8 mm, so both branches give the same standoff.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 12.0 : 304.8;
		}

		/// <summary>
		/// This differs from GetGroutStrength. The imperial branch ignores the design method and
		/// returns 2500 psi. Only metric designs choose between 20 MPa, for CIP_Concrete or
		/// ACI318_19, and 17.2 MPa otherwise; 2500 psi ≈ 17.24 MPa.
		/// </summary>
		public static double GroutStrengthValue()
		{
			if (Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP)
			{
				return 2500.0;
			}

			return (Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.CIP_Concrete) || (Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.ACI318_19) ? 20 : 17.2;

		}

		public static double GetVBreakoutFixtureThicknessMin()
		{
			// 3/8 in = 0.375 in, and 0.375 × 25.4 = 9.525 mm.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 0.375 : 9.525;
		}

		public static double GetVBreakoutSpacingMin()
		{
			// 2.5 in × 25.4 = 63.5 mm.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 2.5 : 63.5;
		}

		public static double Base_Material_Strength_Min()
		{
			// 2500 psi × 0.006895 ≈ 17.24 MPa. This is the lower bound paired with
			// Base_Material_Strength_Max.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 2500.0 : 17.24;
		}

		public static double Base_Material_Strength_Max()
		{
			// The imperial branch defers to BaseMaterialStrengthCheckForCIP, but the metric figure
			// is written here directly. Changing that method's metric value therefore does not
			// move this bound.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? BaseMaterialStrengthCheckForCIP() : 68.94;
		}

		public static double Base_Material_Temperature_Min()
		{
			// (5 − 32) × 5/9 = −15 °C exactly.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 5.0 : -15;
		}

		public static double Base_Material_Temperature_Max()
		{
			// (10 − 32) × 5/9 ≈ −12.22 °C, returned as −12.2.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 10.0 : -12.2;
		}

		public static double Adhesive_Temperature_Min()
		{
			// (40 − 32) × 5/9 ≈ 4.44 °C.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 40.0 : 4.44;
		}

		public static double Adhesive_Temperature_Max()
		{
			// (104 − 32) × 5/9 = 40 °C, so this upper bound is the same temperature in both units.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 104.0 : 40.0;
		}

		public static double SpecialMomentFrame_Const0()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 65.0 : 5.4;
		}

		public static double SpecialMomentFrame_Const1()
		{
			// 6 in × 25.4 = 152.4 mm.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 6.0 : 152.4;
		}

		public static double SpecialMomentFrame_Const2()
		{
			// 7.5 in × 25.4 = 190.5 mm.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 7.5 : 190.5;
		}

		public static double DevelopmentTension_Const0()
		{
			// Both literals in 10.0 / 11.0 are double, so the division is floating point and gives
			// about 0.909. Written as 10 / 11, it would be integer division and give 0.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 0.075 : 10.0 / 11.0;
		}

		public static double DevelopmentTension_Const1()
		{
			// 12 in × 25.4 = 304.8 mm.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 12.0 : 304.8;
		}

		public static double DevelopmentCompression_Const0()
		{
			// The metric branch is computed when the method runs and gives 0.02 × 12 = 0.24.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 0.02 : 0.02 * 12;
		}

		public static double DevelopmentCompression_Const1()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 0.0003 : 0.043;
		}

		public static double DevelopmentCompression_Const2()
		{
			// 8 in × 25.4 = 203.2 mm.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 8.0 : 203.2;
		}

		public static double DevelopmentCompressionB_Const0() {
			// 60000 psi × 0.006895 ≈ 413.69 MPa.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 60000.0 : 413.69;
		}
		
		public static double DevelopmentCompressionB_Const1() {
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 0.0005 : 0.071;
		}
		
		public static double DevelopmentCompressionB_Const2() {
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 0.0009 : 0.13;
		}
		
		public static double DevelopmentCompressionB_Const3() {
			// 12 in × 25.4 = 304.8 mm.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 12.0 : 304.8;
		}
		
		public static double DevelopmentCompressionB_Const4() {
			// 3000 psi × 0.006895 ≈ 20.7 MPa, given here to one decimal.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 3000.0 : 20.7;
		}

		public static double PSI_S_Const0()
		{
			// The metric branch gives 0.01905 × 1000 = 19.05, which equals 0.75 × 25.4, so both
			// branches give three quarters of an inch.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 0.75 : 0.01905 * 1000;
		}

		public static double BME_Winds_Const1()
		{
			// The metric branch evaluates 20.0 × 100 = 2000.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 24.0 : 20.0 * 100;
		}

		public static double BME_Winds_Const2()
		{
			// 1829.0 / 100 = 18.29, and 60 × 0.3048 ≈ 18.29, so both branches give the same length
			// in feet and in metres.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 60.0 : 1829.0 / 100;
		}

		public static double BME_Winds_Const3()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 144.0 : 1000000.0;
		}

		public static double BME_Velocity_Pressure()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 0.00256 : 0.613;
		}

		public static double BME_Pressure_Coefficient()
		{
			// 457.0 / 100 = 4.57, close to 15 × 0.3048 = 4.572.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 15.0 : 457.0 / 100;
		}

		public static double BME_Force_Coefficient_RND_Const1()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 12.0 : 1000;
		}

		public static double BME_Force_Coefficient_RND_Const2()
		{
			// The double literal makes this floating division: 530.0 / 100 = 5.3.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 2.50 : 530.0 / 100;
		}

		public static double BME_Boundry_Height_Const1()
		{
			// 36576.0 / 100 = 365.76 = 1200 × 0.3048. The three boundary-height pairs are each the
			// same length in feet and in metres.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 1200 : 36576.0 / 100;
		}

		public static double BME_Boundry_Height_Const2()
		{
			// 27432.0 / 100 = 274.32 = 900 × 0.3048.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 900 : 27432.0 / 100;
		}

		public static double BME_Boundry_Height_Const3()
		{
			// 21336.0 / 100 = 213.36 = 700 × 0.3048.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 700 : 21336.0 / 100;
		}

		public static double CIPHeadedBoltHefLowerBound()
		{
			// This is the lower bound of the range closed by CIPHeadedBoltHefUpperBound. 11 in ×
			// 25.4 = 279.4 mm.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 11.0 : 279.4;
		}

		public static double CIPHeadedBoltHefUpperBound()
		{
			// 25 in × 25.4 = 635 mm.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 25.0 : 635.0;
		}

		public static double LdMinValue()
		{
			// 12 in is 304.8 mm, and the metric branch returns it as the whole number 305.
			// LstMinValue uses the same pair.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 12.0 : 305.0;
		}

		public static double LdcMinValue()
		{
			// 8 in is 203.2 mm, returned here as 203.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 8.0 : 203.0;
		}

		public static double LstMinValue()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 12.0 : 305.0;
		}

		public static double MetricKiloFactorUS()
		{
			// The int literals 1 and 1000 convert implicitly to double, so this returns 1.0 or
			// 1000.0, the same values as MetricKiloFactor.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 1 : 1000;
		}

		public static double MetricKiloFactor()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 1.0 : 1000.0;
		}

		public static double LS_CompressiveStrength()
		{
			// 3000 psi × 0.006895 ≈ 20.68 MPa.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 3000.0 : 20.68;
		}

		//Base Plate Limit Values:
		public static double BPThicknessMaxLimit()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 3.875 : 100.0;
		}

		public static double BPThicknessMinLimit()
		{
			// 4 mm ÷ 25.4 ≈ 0.157 in.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 0.157 : 4.0;
		}

		//Fixture Thickness Limit Values:
		public static double FixtureThicknessMaxLimit()
		{
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 2 : 50.0;
		}

		public static double FixtureThicknessMinLimit()
		{
			// This returns 0.100 under either design unit. It does not read the unit setting.
			return 0.100;
		}

		//Material Property Fields:
		public static double EModulusMinLimit()
		{
			// The imperial minimum is 15,000,000 psi. The metric minimum depends on the design
			// method: 100000 MPa for CIP_Concrete or ACI318_19, otherwise 103422 MPa, which is
			// 15,000,000 × 0.006895 rounded.
			if (Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP)
			{
				return 15000000.0;
			}
			else { return Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.CIP_Concrete || Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.ACI318_19 ? 100000 : 103422; }
		}

		public static double EModulusMaxLimit()
		{
			// The imperial maximum is 145,000,000 psi, which is about 999,740 MPa, the figure
			// other metric methods get. CIP_Concrete and ACI318_19 use 1,000,000 MPa.
			if (Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP)
			{
				return 145000000.0;
			}
			else { return Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.CIP_Concrete || Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.ACI318_19 ? 1000000 : 999740; }
		}

		public static double PoissonsRatioMinLimit()
		{
			// The Poisson's ratio range 0.1 to 0.5 has no unit, so neither bound reads the unit
			// setting.
			return 0.1;
		}

		public static double PoissonsRatioMaxLimit()
		{
			return 0.5;
		}

		public static double SafetyFactorMinLimit()
		{
			// The safety factor range 0.5 to 1.0 has no unit and is the same in both systems.
			return 0.5;
		}

		public static double SafetyFactorMaxLimit()
		{
			return 1.0;
		}

		public static double YieldStrengthMinLimit()
		{
			// The imperial minimum is 15000 psi. Under metric units both arms of the design-method
			// test return 100, so every method gets 100.
			if (Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP)
			{
				return 15000.0;
			}
			else
			{ return Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.CIP_Concrete ? 100 : 100; }
		}

		public static double YieldStrengthMaxLimit()
		{
			// The imperial maximum is 145000 psi. Under metric units both arms return 999 whatever
			// the design method.
			if (Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP)
			{
				return 145000.0;
			}
			else
			{ return Globals.Default.CurrentDesignMethodValue == (int)DesignMethodTypes.CIP_Concrete ? 999 : 999; }
		}
		
		//Anchor Plate Dimensions:
		public static double BasePlateMaxLimit()
		{
			// 6000 mm ÷ 25.4 ≈ 236.22 in.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 236.22 : 6000.0;
		}

		public static double BasePlateAngleMinLimit()
		{
			// This angle is in degrees, which do not change with the unit system, so no branch is
			// needed.
			return 30.0;
		}

		public static double BPOrProfileMinDistance()
		{
			// 5 mm ÷ 25.4 ≈ 0.197 in.
			return Globals.Default.ToCurrentDesignUnit == (int)DisplayUnits.IP ? 0.197 : 5.0;
		}

		public static double AtrStrNtr_Min()
		{
			return 0;
		}

		/// <summary>
		/// This is a static field, not a const, so an assignment anywhere changes the limit for
		/// every later reader.
		/// </summary>
		public static int ProcessArgumentInputLimit = 32699;

		#endregion

		#region Internal Fields

		/// <summary>
		/// This is a composite format for string.Format that keeps one decimal place. For example,
		/// string.Format(DecimalFormat, 2.46) gives "2.5".
		/// </summary>
		public static string DecimalFormat = "{0:0.0}";

		/// <summary>
		/// These are user-facing messages for anchor plate and profile errors. Any code may
		/// overwrite them, since they are writable static fields.
		/// </summary>
		public static string Const_PlateThicknessTooHigh = "The anchor plate thickness is too high";
		public static string Const_ProfileExtendsPlate = "The profile is outside of the anchor plate";
		public static string Const_NoLoadsInserted = "No loads were inserted.";
		public static string Const_BasePlatethickness = "An error occurred when determining the base plate thickness.";
		public static string Const_AnchorPlatethickness = "An error occured while calculating the anchor plate thickness.";
		public static string Const_AnchorOutside = "A anchor is outside of the anchor plate";
		public static string Const_AnchorPlateOutside = "The profile is outside of the anchor plate";
		public static string Const_AnchorInvalid = "The anchorplate is invalid";
		public static string Const_PlateThicknessNotCalculated = "The anchor plate thickness could not be calculated";

		/// <summary>
		/// These upper-case keys name the same four material properties whose bounds come from the
		/// YieldStrength, EModulus, PoissonsRatio and SafetyFactor limit methods above.
		/// </summary>
		public static string Const_YieldStrength = "YIELDSTRENGTH";
		public static string Const_ElasticModulus = "ELASTICMODULUS";
		public static string Const_PoissonsRatio = "POISSONSRATIO";
		public static string Const_SafetyFactor = "SAFETYFACTOR";

		/// <summary>
		/// These are field keys for edge distances, spacings and lengths. Their values are
		/// case-sensitive text, so "CIPBSpacing" and "cipbspacing" are different keys.
		/// </summary>
		public static string Const_CIPBEdgeDistance = "CIPBEdgeDistance";
		public static string Const_PIBEdgeDistance = "PIBEdgeDistance";
		public static string Const_CIPBSpacing = "CIPBSpacing";
		public static string Const_PIBSpacing = "PIBSpacing";
		public static string Const_PIBSpacingPIToCI = "PIBSpacingPIToCI";
		public static string Const_BMEndCover = "BMEndCover";
		public static string Const_Thickness = "Thickness";
		public static string Const_RPIRStr = "RPIRStr";
		public static string Const_DrillingLength = "DrillingLength";
		public static string Const_DevelopmentLength = "DevelopmentLength";
		public static string Const_WallWidth = "WallWidth";
		public static string Const_PIBSpacingX = "PIBSpacingX";
		public static string Const_PIBSpacingY = "PIBSpacingY";

		public static string Const_PIReinforcementdiamenter = "PIReinforcement";
		public static string Const_PIRLoadDesignClass1 = "Compression";
		public static string Const_PIRExcessDesignClass1 = "Tension";

		/// <summary>
		/// These are line-type names for the four plate sides. Each stretched variant is its base
		/// name followed by "_stretched".
		/// </summary>
		public static string Const_ydown_linetype = "Y_Down_Side";
		public static string Const_yup_linetype = "Y_Up_Side";
		public static string Const_xleft_linetype = "X_Left_Side";
		public static string Const_xright_linetype = "X_Right_Side";
		public static string Const_ydown_linetypestretched = "Y_Down_Side_stretched";
		public static string Const_yup_linetypestretched = "Y_Up_Side_stretched";
		public static string Const_xleft_linetypestretched = "X_Left_Side_stretched";
		public static string Const_xright_linetypestretched = "X_Right_Side_stretched";
		public static string Const_AxisLabel = "AxisLabel";

		/// <summary>
		/// Keys for the three force and three moment axes. Const_ForceYAxisLinear and
		/// Const_Moment_Validate are separate keys with their own text.
		/// </summary>
		public static string Const_ForceZAxis = "ForceZAxis";
		public static string Const_ForceYAxis = "ForceYAxis";
		public static string Const_ForceXAxis = "ForceXAxis";
		public static string Const_ForceYAxisLinear = "ForceYAxisLinear";
		public static string Const_MomentZAxis = "MomentZAxis";
		public static string Const_MomentYAxis = "MomentYAxis";
		public static string Const_MomentXAxis = "MomentXAxis";
		public static string Const_Moment_Validate = "Moment";

		/// <summary>
		/// Keys for edge distances and masonry inputs. The side names XPlus, XMinus, YPlus and
		/// YMinus carry no Const_ prefix but are used like the others.
		/// </summary>
		public static string Const_BaseMaterialThickness = "BaseMaterialThickness";
		public static string Const_BasePlateThickness = "BasePlateThickness";
		public static string Const_CXMinus = "CXMinus";
		public static string Const_CYMinus = "CYMinus";
		public static string Const_CXPlus = "CXPlus";
		public static string Const_CYPlus = "CYPlus";
		public static string Const_MasonryGrouting = "MasonryGrouting";
		public static string Const_FixtureLocation = "FixtureLocation";
		public static string Const_All = "All";
		public static string XPlus = "XPlus";
		public static string XMinus = "XMinus";
		public static string YPlus = "YPlus";
		public static string YMinus = "YMinus";
		public static string Const_AnchorCount = "AnchorCount";

		public static string Const_Rotation90_Y = "Rotation90_Y";
		public static string Const_Rotation90_X = "Rotation90_X";
		public static string Const_StandoffDistance = "StandOffDistance";

		/// <summary>
		/// These are plate-shape names; "None" is the entry for no plate.
		/// </summary>
		public static string Const_noneplateShape = "None";
		public static string Const_rectangleplateShape = "Rectangle";
		public static string Const_circleplateShape = "Circle";
		public static string Const_triangleplateShape = "Triangle";
		public static string Const_pentagonplateShape = "Pentagon";
		public static string Const_hexagonplateShape = "Hexagon";
		public static string Const_octagonplateShape = "Octagon";

		public static string Const_CustomPlate = "Custom_Plate";
		public static string Const_Component_Profile = "Profile";
		public static string Const_Component_BasePlate = "Base_Plate";
		public static string Const_Component_AnchorRotation = "AnchorRotation";
		public static string Const_LedgerplateShape = "Ledger";
		public static string Const_MasonryUnitSize = "MasonryUnitSize";
		public static string Const_MasonryStructure = "MasonryStructure";
		public static string Const_MasonryUnitForm = "MasonryUnitForm";
		public static string Const_MasonryFixtureType = "FixtureType";

		/// <summary>
		/// These are layout labels such as "2 X 2 - S0". Each is one literal string, so any string
		/// comparison against them must match every character, spaces and case included.
		/// </summary>
		public static string Const_onebyoneMatrix = "1 X 1 - S0";
		public static string Const_twobyones0Matrix = "2 X 1 - S0";
		public static string Const_twobyones1Matrix = "2 X 1 - S1";
		public static string Const_threebyones0Matrix = "3 X 1 - S0";
		public static string Const_threebyones1Matrix = "3 X 1 - S1";
		public static string Const_threebyones2Matrix = "3 X 1 - S2";
		public static string Const_fourbyones0Matrix = "4 X 1 - S0";
		public static string Const_twobytwos0Matrix = "2 X 2 - S0";
		public static string Const_twobytwos2Matrix = "2 X 2 - S2";
		public static string Const_threebythrees0Matrix = "3 X 3 - S0";
		public static string Const_threebythrees3Matrix = "3 X 3 - S3";
		public static string Const_threebythrees6Matrix = "3 X 3 - S6";
		public static string Const_fourbyfours0Matrix = "4 X 4 - S0";
		public static string Const_fourbyfours4Matrix = "4 X 4 - S4";
		public static string Const_fourbyfours8Matrix = "4 X 4 - S8";
		public static string Const_threer6Matrix = "3 - R6";
		public static string Const_sixr6Matrix = "6 - R6";
		public static string Const_eightr6Matrix = "8 - R6";
		public static string Const_twelver12Matrix = "12 - R12";

		/// <summary>
		/// Custom-layout keys, along with the one- and two-anchor labels in the same "&lt;n&gt; -
		/// S&lt;k&gt;" form as the list above.
		/// </summary>
		public static string Const_CustomAnchor = "Custom_Anchor";
		public static string Const_Custom = "Custom";
		public static string Const_Anchor_Count = "Anchor_Count";
		public static string Const_oneMatrix = "1 - S0";
		public static string Const_TwoSlotMatrix = "2 - S0";
		public static string Const_TwoMatrix = "2 - S1";

		/// <summary>
		/// These keys tag the edge distances and eccentricities. "EdgeCXMinus" is distinct from
		/// "CXMinus" and "EDGECXMINUS", which are also defined in this class.
		/// </summary>
		public static string Const_LayoutPattern = "LayoutPattern";
		public static string Const_EdgeCXMinus = "EdgeCXMinus";
		public static string Const_EdgeCXPlus = "EdgeCXPlus";
		public static string Const_EdgeCYMinus = "EdgeCYMinus";
		public static string Const_EdgeCYPlus = "EdgeCYPlus";
		public static string Const_EccentricityX = "EccentricityX";
		public static string Const_EccentricityY = "EccentricityY";

		/// <summary>
		/// These are names of dimension entities in the plate view, one per edge connector and
		/// plate direction.
		/// </summary>
		public static string Const_AlignedDim = "AlignedDim";
		public static string Const_EdgeCXMinusDimConnector = "EdgeCXMinusDimConnector";
		public static string Const_EdgeCXPlusDimConnector = "EdgeCXPlusDimConnector";
		public static string Const_EdgeCYMinusDimConnector = "EdgeCYMinusDimConnector";
		public static string Const_EdgeCYPlusDimConnector = "EdgeCYPlusDimConnector";
		public static string Const_BPHorizontalDim = "BasePlateHorizontalDim";
		public static string Const_BPVerticalDim = "BasePlateVerticalDim";
		public static string Const_BmHeightDim = "BmHeightDim";
		public static string Const_BpHeightDim = "BpHeightDim";

		public static string Const_FixtureHeight = "FixtureHeight";
		public static string Const_FixtureWidth = "FixtureWidth";

		/// <summary>
		/// These are dimension-entity names for the polygon and circle plate shapes, plus the two
		/// profile eccentricity dimensions.
		/// </summary>
		public static string Const_BPTriangleDim = "BasePlateTriangleDim";
		public static string Const_BPPentagonDim = "BasePlatePentagonDim";
		public static string Const_BPHexagonDim = "BasePlateHexagonDim";
		public static string Const_BPOctagonDim = "BasePlateOctagonDim";
		public static string Const_BPCircleDim = "BasePlateCircleDim";
		public static string Const_ProfileEccentricityHorizontal = "ProfileEccentricityHorizontalDim";
		public static string Const_ProfileEccentricityVertical = "ProfileEccentricityVerticalDim";
		/// <summary>
		/// This is the non-ASCII character U+221E, so the file must be saved in an encoding that
		/// keeps it.
		/// </summary>
		public static string Const_Infinity_Symbol = "∞";
		/// <summary>
		/// This is a single process-wide flag that starts as true; whatever code sets it changes it
		/// for every reader.
		/// </summary>
		public static bool Is_Loading = true;

		/// <summary>
		/// The four edge codes are const, so they can serve as switch case labels. No_Edge is a
		/// static field holding string.Empty, which is not a compile-time constant and so cannot be
		/// used that way.
		/// </summary>
		public const string Right_Edge = "RE";
		public const string Left_Edge = "LE";
		public const string Front_Edge = "FE";
		public const string Back_Edge = "BE";
		public static string No_Edge = string.Empty;

		/// <summary>
		/// These are profile family codes, matched as exact text; NO_PROFILE stands for the
		/// no-profile choice.
		/// </summary>
		public static string Const_ProfileMember = "ProfileMember";
		public static string Const_ProfileTypeC = "C";
		public static string Const_ProfileTypeHP = "HP";
		public static string Const_ProfileTypeHSS = "HSS";
		public static string Const_ProfileTypeL = "L";
		public static string Const_ProfileType2L = "2L";
		public static string Const_ProfileTypeM = "M";
		public static string Const_ProfileTypeMC = "MC";
		public static string Const_ProfileTypeMT = "MT";
		public static string Const_ProfileTypePIPE = "PIPE";
		public static string Const_ProfileTypeS = "S";
		public static string Const_ProfileTypeST = "ST";
		public static string Const_ProfileTypeW = "W";
		public static string Const_ProfileTypeWT = "WT";
		public static string Const_ProfileTypeNOPROFILE = "NO_PROFILE";
		public static string Const_ProfileRotation = "ProfileRotation";
		public static string Const_ProfileEccentrictyX = "ProfileEccentrictyX";
		public static string Const_ProfileEccentrictyY = "ProfileEccentrictyY";

		public static string Const_SelectedHnom = "SelectedHnom";

		/// <summary>
		/// These keys name validation checks. Their text mixes hyphens and underscores, so each
		/// must be matched exactly as written.
		/// </summary>
		public static string Const_ValidateAnchorToProfile = "ANCHOR-2-PROFILE";
		public static string Const_ValidateProfileToPlate = "PROFILE-2-PLATE";
		public static string Const_ValidateRodToMaterial = "ROD-TO-MATERIAL";
		public static string Const_ValidateAnchorToLedger = "ANCHOR-2-LEDGER";
		public static string Const_ValidatePlateToBM = "PLATE-2-BM";
		public static string Const_Single_Anchor_No_BP = "SINGLE_ANCHOR_NO_BP";

		public static string Const_ValidateStandoffCondition = "STAND_OFF_CONDITION";

		/// <summary>
		/// These are upper-case keys for inputs on the load and environment forms. "EDGECXMINUS"
		/// here is separate from the mixed-case edge keys above.
		/// </summary>
		public static string Const_ShortTerm = "SHORTTERM";
		public static string Const_longTerm = "LONGTERM";
		public static string Const_Strength = "STRENGTH";
		public static string Const_BuildingLength = "BUILDINGLENGTH";
		public static string Const_BuildingWidth = "BUILDINGWIDTH";
		public static string Const_MeanRoofHeight = "MEANROOFHEIGHT";
		public static string Const_EquipmentElevation = "EQUIPMENTELEVATION";
		public static string Const_BasePlateStrength = "BASEPLATESTRENGTH";
		public static string Const_Edgecxm = "EDGECXMINUS";
		public static string Const_GroutStrength = "GROUTSTRENGTH";
		public static string Const_Rotation = "ROTATION";
		public static string Const_LoadReversalX = "LOADREVERSALX";
		public static string Const_LoadReversalY = "LOADREVERSALY";
		public static string Const_SustainedLoadN = "SUSTAINEDLOADN";
		public static string Const_CoverBase = "COVERBASE";
		public static string Const_CoverEdge = "COVEREDGE";
		public static string Const_EquipmentHeight = "EQUIPMENTHEIGHT";
		public static string Const_EquipmentLength = "EQUIPMENTLENGTH";
		public static string Const_EquipmentWidth = "EQUIPMENTWIDTH";
		public static string Const_EquipmentDiameter = "EQUIPMENTDIAMETER";
		public static string Const_CGz = "CGZ";
		public static string Const_ValidateAnchorOffPlate = "ANCHOROffPROFILE";

		/// <summary>
		/// These are further validation keys for plate dimensions, a profile near the plate edge, a
		/// plate near the base material, and the minimum plate angle.
		/// </summary>
		public static string Const_BasePlateDimension = "BASEPLATEDIMENSION";
                public static string Const_ValidateProfileCloseToPlate = "PROFILE_CLOSE_TO_PLATE";
                public static string Const_ValidateBPCloseToBM = "BASEPLATE_CLOSE_TO_CONCRETE";
                public static string Const_ValidateBPMinAngle = "BASEPLATE_MINIMUM_ANGLE";

		/// <summary>
		/// FromArgb with three arguments sets alpha to 255, so these colors are fully opaque. Node
		/// and hole are two close yellows, (254,189,23) and (254,186,7).
		/// </summary>
		public static Color color_Node = Color.FromArgb(254, 189, 23);
		public static Color color_NodeNumber = Color.White;
		public static Color color_Hole = Color.FromArgb(254, 186, 7);
		public static Color color_Dimension = Color.Black;
		public static Color color_DynamicLine = Color.Black;
		public static Color color_DynamicPolygon = Color.White;
		public static Color color_Invalidpolygon = Color.Red;
		public static Color color_Innerpolygon = Color.Yellow;
		public static Color color_AnchorPlate = Color.SlateGray;
		/// <summary>
		/// Color is a struct, so each field holds its own value; assigning a new color to a field
		/// changes it for later readers only.
		/// </summary>
		public static Color color_BaseMaterial = Color.WhiteSmoke;
		public static Color color_DynamicNode = Color.DarkGray;
		public static Color color_DynamicText = Color.Black;
		public static Color color_BeamProfile = Color.Black;
		public static Color color_Grid = Color.FromArgb(150, 150, 150);
		public static Color color_Axis = Color.Black;

		/// <summary>
		/// The count and the "N3" format both mean three decimals and must be changed together.
		/// "N3" also inserts group separators; for example, 1234.5678 becomes "1,234.568" under an
		/// en-US culture.
		/// </summary>
		public static int GeomEditorDecimalCount = 3;
		public static string GeomEditorDecimalFormat = "N3";

		/// <summary>
		/// These are deck member labels whose inch marks are escaped quotes inside the C# literals,
		/// so each value contains a real " character.
		/// </summary>
		public static string DeckMemberTypeB1 = "B 1-3/4\" X 1-1/2\"";
		public static string DeckMemberTypeW1 = "W 1-15/16 \" X 1-3/8\"";
		public static string DeckMemberTypeW4 = "W 4-1/2\" X 3\"";
		public static string DeckMemberTypeW5 = "W 5\" X 2\"";
		public static string DeckMemberTypeN2 = "N 2-1/8\" X 3\"";
		public static string DeckMemberTypeW3 = "W 3-7/8\" X 3\"";


		/// <summary>
		/// These are anchor placement labels for floor and soffit installations, together with the
		/// mesh names for the concrete deck and steel deck plate.
		/// </summary>
		public static string SOFFITAnchor = "SOFFITAnchor";
		public static string AnchorPlacementFI = "Floor Installation";
		public static string AnchorPlacementSLF = "Soffit Lower Flute";
		public static string AnchorPlacementSUF = "Soffit Upper Flute";
		public static string AnchorPlacementSFI = "Soffit Flute Incline";
		public static string MeshConcreteDeck = "MeshConcreteDeck";
		public static string MeshSteelDeckPlate = "MeshSteelDeckPlate";

		/// <summary>
		/// These are arrow entity names, three straight and three twisted, one per axis, spelled as
		/// the values show.
		/// </summary>
		public static string XStraightArrow = "XStraightArrow";
		public static string YStraightArrow = "YStraightArrow";
		public static string ZStraightArrow = "ZStraightArrow";
		public static string XTwsitedArrow = "XTwsitedArrow";
		public static string YTwsitedArrow = "YTwsitedArrow";
		public static string ZTwsitedArrow = "ZTwsitedArrow";

		/// <summary>
		/// These are dimension keys with the LD prefix for deck blocks, flutes, equipment and base
		/// plates. BaseMaterialThickness holds the same text as Const_BaseMaterialThickness, so the
		/// two compare equal.
		/// </summary>
		public static string LDCBWidth = "LDConcreteDeckBlockWidth";
                public static string LDCBLength = "LDConcreteDeckBlockLength";
                public static string LDCBDepth = "LDConcreteDeckBlockDepth";
                public static string LDSDUpperFluteWidth = "LDSteelDeckUpperFluteWidth";
                public static string LDSDLowerFluteWidth = "LDSteelDeckLowerFluteWidth";
                public static string LDSDFluteSpanWidth = "LDSteelDeckFluteSpanWidth";
                public static string LDSDHeight = "LDSteelDeckHeight";
                public static string LDUpperFluteAnchor = "LDUpperFluteAnchor";
                public static string LDLowerFluteAnchor = "LDLowerFluteAnchor";
                public static string LDSlantEdgeAnchor = "LDSlantEdgeAnchor";
                public static string BaseMaterialThickness = "BaseMaterialThickness";
                public static string PadThickness = "PadThickness";
                public static string SlabThickness = "SlabThickness";
                public static string LDConcreteMaterialWidth = "LDConcreteMaterialWidth";
                public static string LDConcreteMaterialLength = "LDConcreteMaterialLength";
                public static string LDConcreteMaterialHeight = "LDConcreteMaterialHeight";
                public static string LDCylinderEquipmentHeight = "LDCylinderEquipmentHeight";
                public static string LDCylinderEquipmentRadius = "LDCylinderEquipmentRadius";
                public static string LDRectangularEquipmentWidth = "LDRectangularEquipmentWidth";
                public static string LDRectangularEquipmentHeight = "LDRectangularEquipmentHeight";
                public static string LDRectangularEquipmentLength = "LDRectangularEquipmentLength";
                public static string LDBasePlateRadius = "LDBasePlateRadius";
                public static string LDBasePlateWidth = "LDBasePlateWidth";
                public static string LDSqureBasePlateLength = "LDSqureBasePlateLength";
                public static string LDBasePlateThickness = "LDBasePlateThickness";
                public static string LDLowerConcreteMaterialHeight = "LDLowerConcreteMaterialHeight";

		/// <summary>
		/// These are further layout labels in the "&lt;count&gt; - &lt;suffix&gt;" form, together
		/// with the key for the standoff dimension.
		/// </summary>
		public static string AnchorPatternG1 = "8 - G1";
                public static string AnchorPatternG2 = "12 - G2";
                public static string AnchorPatternG3 = "12 - G3";
                public static string AnchorPatternG4 = "12 - R16";
                public static string Const_StandOffDim = "StandOffDim";

		#endregion

	}
}
