/*
 * Read-only reference and title, plus HTML for a title block.
 */
using System;

namespace DALRONO.TORMEREX.Data.Models.Interfaces
{
	public interface IReferable
	{
		String Reference { get; }
		String Title { get; }
		String GetTitleBlockHTML();
	}
}
