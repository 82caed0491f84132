/// <summary>
/// LoadComponent has no None member, so its zero default is Ak. LoadAxis and Edge both start at
/// None.
/// </summary>
public enum LoadComponent
{
	Ak,
	D,
	Di,
	E,
	F,
	Fa,
	H,
	L,
	Lr,
	N,
	R,
	S,
	T,
	W,
	Wi,
}

public enum LoadAxis
{
	None,
	Axial,
	Shear,
}

public enum Edge
{
	None,
	XP,
	YP,
	XM,
	YM,
}
