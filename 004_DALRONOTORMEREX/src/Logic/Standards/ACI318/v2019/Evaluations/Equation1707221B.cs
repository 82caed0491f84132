using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using System;
using System.Collections.ObjectModel;
using UnitsNet;
using UnitsNet.Units;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
	/// <summary>
	/// Basic concrete breakout strength in shear
	/// </summary>
	public class Equation1707221B : TEquation
	{
		#region Constructors (1) 

		private double C0;

		public Equation1707221B(Variable<Length> ca1, Variable<double> lambdaA, Variable<Pressure> fpc) : base()
		{
			Reference = "17.7.2.2.1b";

			// Create output
			Vb = Chapters.ACI31819CH02.ACI_Vb;
			// Relabels the shared ACI_Vb object as the b candidate.
			Vb.Notation = "Vb,b";
			Vb.NotationHTML = "<em>V<sub>b,b</sub></em>";
			Vb.Value = Force.Zero;

			// The customary default. Evaluate switches it to 3.7 for Metric, and Formula prints
			// whichever value the last evaluation left.
			C0 = 9.0;

			// Inputs

			LambdaA = lambdaA;
			Fpc = fpc;
			Caone = ca1;

			E0 = new Variable<double>
			{
				Defintion = "-",
				Notation = "¹ᐧ⁵",
				NotationHTML = "<sup>1.5</sup>",
				Reference = "17.7.2.2.1a",
				Value = 1.5
			};

			DisplayArray = new Collection<TNotation>
			{
				Vb,
				LambdaA,
				Fpc,
				Caone,
				E0
			};

			Evaluate(UnitSystem.Customary);
		}
		#endregion Constructors 

		#region Properties (6) 
		private Variable<double> E0 { get; set; }

		public Variable<Length> Caone { get; set; }
		public Variable<double> LambdaA { get; set; }
		public Variable<Pressure> Fpc { get; set; }		
		public Variable<Force> Vb { get; private set; }
		#endregion Properties 

		#region Methods (2) 
		public override string DisplayWithValues(TDesignUnits units, bool html = false)
		{
			Evaluate(units.MeasureSystem);

			return Formula(new string[]
			{
				 Vb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
				 LambdaA.Value.ToString(units.PrecisionFactor),
				 Fpc.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure),
				 Caone.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
				 E0.Value.ToString(TDesignUnits.PrecisionExponent)
			});
		}
		protected override void Evaluate(UnitSystem unitSystem)
		{
			if (unitSystem == UnitSystem.Metric)
			{
				C0 = 3.7;

				double
					fpc = Fpc.Value.Megapascals,
					ca = Caone.Value.Millimeters;

				// Uses MPa and mm to give N. With f'c 25 MPa, ca1 150 mm and λa 1: 3.7 ∙ 5 ∙ 1837 ≈
				// 33,990 N.
				Vb.Value = Force.FromNewtons(C0 * LambdaA.Value * Math.Sqrt(fpc) * Math.Pow(Math.Abs(ca), E0.Value));

				return;
			}

			// The customary terms get their own block, apart from the metric names above.
			{
			C0 = 9.0;

			double
				fpc = Fpc.Value.PoundsForcePerSquareInch,
				ca = Caone.Value.Inches;

			// For example, f'c 4000 psi, ca1 6 in and λa 1 give 9 ∙ 63.2 ∙ 14.7 ≈ 8,370 lbf.
			Vb.Value = Force.FromPoundsForce(C0 * LambdaA.Value * Math.Sqrt(fpc) * Math.Pow(Math.Abs(ca), E0.Value));
			}
		}
		protected override string Formula(string[] s)
		{
			// C0 is read from the field rather than from s. DisplayWithValues evaluates first so
			// that the constant matches the unit system.
			return $"{s[0]} = {C0:F1} ∙ {s[1]} ∙ √({s[2]}) ∙ ({s[3]}){s[4]}";
		}
        #endregion Methods 
    }
}
