/*
 * Finds the basic concrete breakout strength in shear as the lesser of two child equations that
 * share the same input Variables. The constructor stores the inputs, builds both children and
 * evaluates. Evaluate rebuilds the children each time, so inputs replaced through the setters
 * reach them on the next evaluation.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using System.Collections.ObjectModel;
using UnitsNet;
using UnitsNet.Units;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
	/// <summary>
	/// Basic concrete breakout strength in shear
	/// </summary>
	public class Equation1707221 : TEquation
	{
		#region Constructors (1) 
		public Equation1707221(Variable<Length> ca1, Variable<double> lambdaA, Variable<Pressure> fpc, Variable<Length> da, Variable<Length> le) : base()
		{
			Reference = "17.7.2.2.1";

			// Inputs
			Ca1 = ca1;
			Da = da;
			Le = le;
			Fpc = fpc;
			LambdaA = lambdaA;

			// The B child takes only ca1, λa and f'c; the diameter and bearing length feed the A
			// child alone.
			EquationA = new Equation1707221A(ca1, lambdaA, fpc, da, le);
			EquationB = new Equation1707221B(ca1, lambdaA, fpc);

			// Create output
			Vb = Chapters.ACI31819CH02.ACI_Vb;
			Vb.Value = Force.Zero;

			DisplayArray = new Collection<TNotation>
			{
				Vb,
				EquationA.Vb,
				EquationB.Vb
			};

			Evaluate(UnitSystem.None);
		}
		#endregion Constructors 
		#region Properties (7) 

		public Variable<Length> Ca1 { get; set; }
		public Variable<Length> Da { get; set; }
		public Variable<Length> Le { get; set; }
		public Variable<double> LambdaA { get; set; }
		public Variable<Pressure> Fpc { get; set; }
		public Equation1707221A EquationA { get; private set; }
		public Equation1707221B EquationB { get; private set; }
		public Variable<Force> Vb { get; private set; }
		
		#endregion Properties 

		#region Methods (3) 
        #endregion Methods 

		/// <summary>
		/// Formats the stored values only and does not re-run the comparison.
		/// </summary>
		public override string DisplayWithValues(TDesignUnits units, bool html = false)
		{
			return Formula(new string[]
			{
					Vb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
					EquationA.Vb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
					EquationB.Vb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
			});
		}

		protected override void Evaluate(UnitSystem unitSystem)
		{
			// The unitSystem argument is not passed on: each child evaluates in its own
			// constructor with UnitSystem.Customary, so both results being compared are customary.
			// Example with le 4 in, da 0.5 in, f'c 4000 psi, ca1 6 in and λa 1: A ≈ 6,970 lbf and
			// B ≈ 8,370 lbf, so Vb ≈ 6,970 lbf.
			EquationA = new Equation1707221A(Ca1, LambdaA, Fpc, Da, Le);
			EquationB = new Equation1707221B(Ca1, LambdaA, Fpc);

			// Vb takes the value of the smaller child and keeps its own object. When the two are
			// equal, the B term is chosen.
			Vb.Value = EquationA.Vb.Value < EquationB.Vb.Value ? EquationA.Vb.Value : EquationB.Vb.Value;
		}
		protected override string Formula(string[] s)
		{
			return $"{s[0]} = MIN[{s[1]}, {s[2]}]";
		}
	}
}
