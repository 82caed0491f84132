using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
	/// <summary>
	/// controlling value for concrete breakout strength in shear.
	/// </summary>
	public partial class Equation170722: TEquation
	{
		#region Properties (3) 
		public Equation1707221 Equation1 { get; private set; }
		public Equation1707222 Equation2 { get; private set; }
		public Variable<Force> Vb { get; private set; }
		#endregion Properties 

		#region Constructors (1) 

		public Equation170722() : base()
		{
			// Create output
			Vb = Chapters.ACI31819CH02.ACI_Vb;
			Vb.Value = Force.Zero;


			// The display list is empty, so this wrapper adds no terms of its own to a shown
			// formula.
			DisplayArray = new System.Collections.ObjectModel.Collection<TNotation>
			{

			};

			// Called with no unit system and before Equation1 and Equation2 are assigned here.
			// Whatever Evaluate does with them is defined elsewhere in this partial class.
			Evaluate(UnitSystem.None);
		}

		#endregion Constructors 
	}
}
