using DALRONO.TORMEREX.Data.Models.Design.Units;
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

		public override string DisplayWithValues(TDesignUnits units, bool html = false)
		{
			return Formula(new string[0]);
		}

		/// <summary>
		/// The welded-attachment value of 17.7.2.2.2 governs where it is given; otherwise the
		/// general value of 17.7.2.2.1. Vb stays zero while neither child is assigned.
		/// </summary>
		protected override void Evaluate(UnitSystem unitSystem)
		{
			if (Equation2 is not null)
				Vb = Equation2.Vb;
			else if (Equation1 is not null)
				Vb = Equation1.Vb;
		}

		protected override string Formula(string[] s)
		{
			return string.Join(" ", s);
		}
	}
}
