/*
 * Masonry enumerations for unit class, form, orientation, cut, stacking pattern, wall structure,
 * installation location, mortar, head joints, grout, finishes and presets, all declared in the
 * global namespace. Most start with None at value 0. MasonryUnitOrientation,
 * MasonryInstallationLocation and MasonryHeadJointType have no None member, so their defaults are
 * Stretcher, BlockCell and Hollow.
 */
#region MASONRYENUMS

public enum MasonryUnitClass
{
	None,
	Block,
	Brick,
}

public enum MasonryUnitForm
{
	None,
	Standard,
	OpenEndSingle,
	OpenEndDouble,
	BondBeam,
	Bullnose,
	ControlJoint,
	Lintel,
	OpenCore,
}

public enum MasonryUnitOrientation
{
	Stretcher,
	Header,
	Rowlock,
	Soldier,
	Sailor,
	Shiner,
}

public enum MasonryUnitCut
{
	None,
	Half,
	Part,
}

public enum MasonryStackingPattern
{
	None,
	RunningBond,
	DiagonalBond,
	StackHorizontal,
	StackVertical,
	BasketWeaveA,
	BasketWeaveB,
	BasketWeaveDiagonal,
	CoursedAshlar,
}

public enum MasonryWallStructureType
{
	None,
	Segment,
	Intersect,
	Column,
	Opening,
}

public enum MasonryInstallationLocation
{
	BlockCell,
	BlockWeb,
	BlockTop,
	BlockEnd,
	JointHead,
	JointBed,
	JointT,
}

public enum MasonryMortarType
{
	None,
	M,
	N,
	S,
	O,
	K,
}

public enum MasonryHeadJointType
{
	Hollow,
	Solid,
}

public enum MasonryGroutType
{
	None,
	Fine,
	Coarse,
}

/// <summary>
/// Unknown (value 1) is a separate value from None (value 0), so an unset field does not read as
/// Unknown.
/// </summary>
public enum MasonryGroutFill
{
	None,
	Unknown,
	Partial,
	Fully,
}

public enum MasonryJointFinish
{
	None,
	Concave,
	Vee,
	Weather,
	Grapevine,
	Extruded,
	Beaded,
	Struck,
	Raked,
	Flush,
}

public enum MasonrySurfaceFinish
{
	None,
	Standard,
	Burnished,
	Glazed,
	Sandblasted,
	SplitFace,
	Colored,
	Raked,
	SoftSplit,
}

public enum MasonryPresets
{
	None,
	FG,
	PG,
	UG,
	BR,
}
#endregion
