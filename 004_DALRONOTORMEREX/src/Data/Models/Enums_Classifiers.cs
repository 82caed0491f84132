/*
 * Classification enums for anchor groups, sensitivity, anchor types, component types and insert
 * types. Each begins with None, the zero default for unset values.
 */
namespace DALRONO.TORMEREX.Data.Models
{
	public enum ClassifyAnchorGroup
	{
		None,
		CastIn,
		PostIn
	}

	public enum ClassifyAnchorSensitivity
	{
		None,
		Cat1,
		Cat2,
		Cat3,
	}

	public enum ClassifyAnchorType
	{
		None,
		CI_HeadedStud,
		CI_HeadedBolt,
		CI_HookedBolt,
		PI_Expansion_TC,
		PI_Expansion_DC,
		PI_Undercut,
		PI_Adhesive,
		PI_Screw,
		CI_ShearLug
	}

	public enum ClassifyComponentType
	{
		None,
		Anchor,
		Fastener,
		Insert,
		Nut,
		Washer,
		Tube,
	}
	public enum ClassifyInsertType
	{
		None,
		Rod,
		Rebar,
		Bolt,
		Stud,
	}
}
