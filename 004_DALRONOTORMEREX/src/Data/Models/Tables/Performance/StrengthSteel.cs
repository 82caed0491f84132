using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Data.Models.Tables.Performance
{
	/// <summary>
	/// Contains reduction factors for consideration of service and seismic design conditions
	/// </summary>
	public class StrengthSteel
	{
		#region Properties
		/// <summary>
		/// Indicates if the steel cross section is ductile
		/// </summary>
		public bool Ductility { get; set; } = false;
		/// <summary>
		/// Effective cross sectional area in bending
		/// </summary>
		public Area Ase { get; set; }
		public Pressure Yield { get; set; }
		public Pressure Ultimate { get; set; }
		public Force Nominal { get; set; }
		public Force NominalEQ { get; set; }
		/// <summary>
		/// Stored as plain numbers with no units, and they default to 0.
		/// </summary>
		public double Phi { get; set; }
		public double AlphaV { get; set; }
		#endregion
	}
}
