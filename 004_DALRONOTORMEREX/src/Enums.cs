/// <summary>
/// Shared enumerations declared in the global namespace, so any file can use them without a using
/// directive. They cover fixture connections, axes, borehole moisture, concrete, corrosivity,
/// drilling, failure modes, rebar, splices, strength levels, substrates and validation. Most start
/// with None at value 0, the default for unset fields. StrengthLevel starts with NA instead, and
/// both validation enums start with NONE.
/// </summary>
public enum AnchorFixtureConnectionType
{
	None,
	Weld,
	Clamp,
	Thread,
}

public enum Axis
{
	None,
	X,
	Y,
	Z,
}

public enum BoreholeMoistureLevel
{
	None,
	DRY,
	SAT,
	FIL,
	SUB,
}

public enum ConcreteExposure
{
	None,
	A,
	B,
	C,
}

public enum ConcreteStructures
{
	None,
	Foot,
	Slab,
	Deck,
	Wall,
}

public enum Concreteweight
{
	None,
	Normal,
	Light,
}

public enum CorrosivityCategory
{
	None,
	C1,
	C2,
	C3,
	C4,
	C5,
	CX,
}

public enum DesignClass
{
	None,
	Tension,
	Compression,
	Combination,
}

public enum DrillingMeans
{
	None,
	Rotary,
	Hammer,
	Coring,
	Suction,
	Flushed,
}

public enum FailureModeType
{
	None,
	N_Steel,
	N_Breakout,
	N_Pullout,
	N_Bond,
	N_Sustained,
	N_Blowout,
	V_Steel,
	V_Breakout,
	V_Pryout,
	V_Crushing,
	V_Anchorage,
	V_Bearing,
	V_Ledger,
	I_Combination,
}

public enum RebarCoating
{
	None,
	Zinc,
	Epoxy,
	Hybrid,
}

public enum ReinforcementLevel
{
	None,
	Bars,
	Enclosed,
	Anchor,
}

public enum SpliceType
{
	None,
	Class_A,
	Class_B,
}

public enum StrengthLevel
{
	NA,
	UC,
	CR,
	EQ,
}

public enum SubstrateType
{
	None,
	Concrete,
	Masonry,
	Composite,
	Wooden,
	Metallic,
}

public enum ValidationCode
{
	NONE,
	UTIL,
	MISS,
	V000,
	VMIN,
	VMAX,
	PQAL,
}

public enum ValidationType
{
	NONE,
	FAIL,
	STOP,
	HARD,
	SOFT,
	NOTE,
}
