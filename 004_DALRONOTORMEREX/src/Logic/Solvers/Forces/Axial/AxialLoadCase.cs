/*
 * Enum visible only within its assembly, whose only named member is None, value 0.
 */
namespace DALRONO.TORMEREX.Logic.Solvers.Forces.Axial
{
	internal enum AxialLoadCase
	{
		None,
	}
}
