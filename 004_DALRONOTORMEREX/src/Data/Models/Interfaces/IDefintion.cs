/*
 * Requires implementers to expose a readable and writable Defintion string.
 */
namespace DALRONO.TORMEREX.Data.Models.Interfaces
{
	public interface IDefintion
	{
		System.String Defintion { get; set; }
	}
}
