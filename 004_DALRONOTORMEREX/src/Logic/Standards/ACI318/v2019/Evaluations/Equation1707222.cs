using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
	/// <summary>
	/// Basic concrete breakout strength in shear
	/// </summary>
	public partial class Equation1707222 : TEquation
	{
		#region Properties (3) 
		public Equation1707221B EquationB { get; set; }
		public Equation1707222C EquationC { get; set; }
		public Variable<Force> Vb { get; private set; }
		#endregion Properties 

		#region Constructors (1) 

		public Equation1707222(Variable<Length> ca1, Variable<double> lambdaA, Variable<Pressure> fpc, Variable<Length> da, Variable<Length> le) : base()
		{
			// Child Equations
			EquationC = new Equation1707222C(ca1, lambdaA, fpc, da, le);
			// Reuses the 17.7.2.2.1b form as one candidate, next to EquationC. Both children get
			// the same input variables.
			EquationB = new Equation1707221B(ca1, lambdaA, fpc);

			// Create output Vb
			Vb = Chapters.ACI31819CH02.ACI_Vb;
			Vb.Value = Force.Zero;

			DisplayArray = new Collection<TNotation>
			{
				Vb,
				EquationC.Vb,
				EquationB.Vb
			};

			// Called with no unit system after both children are built, so Vb is filled at
			// construction. The way the children are combined is defined elsewhere in this partial
			// class.
			Evaluate(UnitSystem.None);
		}

		#endregion Constructors 

		public override string DisplayWithValues(TDesignUnits units, bool html = false)
		{
			return Formula(new string[]
			{
					Vb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
					EquationC.Vb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
					EquationB.Vb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
			});
		}

		/// <summary>
		/// 17.7.2.2.2: for a welded attachment Vb is the lesser of Eq. 17.7.2.2.2 and
		/// Eq. 17.7.2.2.1b; as in Equation1707221, Vb takes the smaller child's value.
		/// </summary>
		protected override void Evaluate(UnitSystem unitSystem)
		{
			Vb.Value = EquationC.Vb.Value < EquationB.Vb.Value ? EquationC.Vb.Value : EquationB.Vb.Value;
		}

		protected override string Formula(string[] s)
		{
			// Slots: s[0] is the governing Vb, and s[1] and s[2] are the welded and b candidates.
			return $"{s[0]} = MIN[{s[1]}, {s[2]}]";
		}
	}
}
