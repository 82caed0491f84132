/*
 * Option lists for design settings, seismic and design categories, presets, alpha factors,
 * ductility modes and code editions. Every enum here starts with None, which has value 0 and so is
 * the default of an unassigned field. Members get consecutive integers in declaration order, so
 * inserting or reordering members changes any stored numeric value.
 */
namespace DALRONO.TORMEREX.Data.Models
{
	public enum DesignStandard
	{
		None,
		AC_58,
		ACI_318,
		CSA_A23,
		CEN_EC2,
		AS_5216,
	}

	public enum UnitSystem
	{
		None,
		Metric,
		Customary,
		UserDefined,
	}

	public enum StandardsOrganization
	{
		None,
		AASHTO,
		ACI,
		ASCE,
		ASTM,
		AWS,
	}
	public enum Seismicity
	{
		None,
		C1,
		C2,
	}

	public enum SDC
	{
		None,
		A,
		B,
		C,
		D,
		E,
		F,
	}

	public enum DesignBasis
	{
		None,
		ASD,
		LRFD,
	}

	public enum DesignProcedure
	{
		None,
		Anchorage,
		Connection,
	}

	public enum DesignPresetAnchorage
	{
		None,
		Concrete,
		Masonry,
		Composite,
	}

	public enum DesignPresetConnection
	{
		None,
		StarterBar,
		LapSplice,
		ShearDowel,
		SpecialMomentFrame,
		SpecialStructuralWall,
	}

	public enum AlphaFactor
	{
		None,
		Sustained,
		SeismicV,
		SeismicN,
		WaterSat,
		WaterFil,
		WaterSub,
	}

	public enum SeismicDuctilityMode
	{
		None,
		Anchor,
		Attachement,
		Crushing,
		Overstrength,
	}
}

namespace DALRONO.TORMEREX.Data.Models
{
	/// <summary>
	/// The edition members are declared in ascending order, so integer comparison of two values
	/// follows that order.
	/// </summary>
	public enum EditionsACI318
	{
		None,
		v2005,
		v2008,
		v2011,
		v2014,
		v2019,
		v2025
	}

	public enum EditionsCSAA23
	{
		None,
		v2014,
		v2019
	}

	public enum EditionsAC058
	{
		None,
		v2024,
	}

	public enum EditionsCEN
	{
		None,
		v2018
	}

	public enum EditionsAS5216
	{
		None,
		v2018
	}
}
