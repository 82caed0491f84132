/*
 * Evaluates C ∙ (le/da)^0.2 ∙ √da ∙ λa ∙ √f'c ∙ ca1^1.5 for basic breakout strength in shear. C is
 * 0.6 with mm and MPa giving newtons for Metric, and 7 with inches and psi giving pounds-force
 * otherwise. The coefficient and both exponents are private Variables built by this instance; the
 * other inputs are the caller's objects. The constructor evaluates in customary units, and
 * DisplayWithValues evaluates again with the display's measure system, so the printed C and result
 * match the chosen units.
 */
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
	public class Equation1707221A : TEquation
	{
		#region Properties (5) 
		private Variable<double> E0 { get; set; }
		private Variable<double> E1 { get; set; }
		private Variable<double> C0 { get; set; }
		public Variable<Length> Ca1 { get; set; }
		public Variable<double> LambdaA { get; set; }
		public Variable<Pressure> Fpc { get; set; }
		public Variable<Length> Da { get; set; }
		public Variable<Length> Le { get; set; }
		public Variable<Force> Vb { get; private set; }
		#endregion Properties 

		#region Constructors (1) 

		public Equation1707221A(Variable<Length> ca1, Variable<double> lambdaA, Variable<Pressure> fpc, Variable<Length> da, Variable<Length> le) : base()
		{
			Reference = "17.7.2.2.1a";

			// Create output
			Vb = Chapters.ACI31819CH02.ACI_Vb;
			Vb.Notation = "Vb,a";
			Vb.NotationHTML = "<em>V<sub>b,a</sub></em>";
			Vb.Value = Force.Zero;

			// Inputs
			C0 = new Variable<double>
			{
				Defintion = "-",
				Notation = "C",
				NotationHTML = "C",
				Reference = "17.7.2.2.1a",
				Value = 0.0
			};

			Le = le;
			Da = da;

			E0 = new Variable<double>
			{
				Defintion = "-",
				Notation = "⁰ᐧ²",
				NotationHTML = "<sup>0.2</sup>",
				Reference = "17.7.2.2.1a",
				Value = 0.2
			};

			LambdaA = lambdaA;
			Fpc = fpc;
			// The edge distance is held in Caone, which both Evaluate and the display read.
			Caone = ca1;

			E1 = new Variable<double>
			{
				Defintion = "-",
				Notation = "¹ᐧ⁵",
				NotationHTML = "<sup>1.5</sup>",
				Reference = "17.7.2.2.1a",
				Value = 1.5
			};

			// The order follows the terms of the printed formula.
			DisplayArray = new Collection<TNotation>
			{
				Vb,
				C0,
				Le,
				Da,
				E0,
				LambdaA,
				Fpc,
				Caone,
				E1,
			};

			Evaluate(UnitSystem.Customary);
		}
		#endregion Constructors 

		#region Properties 

		public Variable<Length> Caone { get; set; }
		#endregion Properties 

		#region Methods (2) 
		protected override void Evaluate(UnitSystem unitSystem)
		{
			// Only Metric switches branches. C0 is overwritten on each call, so its value reflects
			// the last system evaluated.
			if (unitSystem == UnitSystem.Metric)
			{
				C0.Value = 0.6;

				// All values are converted to mm and MPa, giving N, so that the 0.6 constant applies. The
				// unit system passed in picks the coefficient, not the display units.
				double
					c0 = C0.Value,
					le = Le.Value.Millimeters,
					da = Da.Value.Millimeters,
					fpc = Fpc.Value.Megapascals,
					la = Caone.Value.Millimeters;

				// Guards the le/da ratio against division by zero.
				if (da == 0)
				{
					Vb.Value = Force.Zero;
					return;
				}

				// Math.Abs keeps the 1.5 power real if the edge distance is negative. Example: le
				// 100 mm, da 12 mm, f'c 25 MPa, ca1 150 mm and λa 1 give 0.6 ∙ 1.528 ∙ 3.464 ∙ 5 ∙
				// 1,837 ≈ 29,200 N.
				Vb.Value = Force.FromNewtons(c0 * Math.Pow(le / da, E0.Value) * Math.Sqrt(da) * LambdaA.Value * Math.Sqrt(fpc) * Math.Pow(Math.Abs(la), E1.Value));

				return;
			}

			// Customary is the fallback for every system other than Metric, including None. For
			// example, with le 8 in, da 0.5 in, λa 1, f'c 4000 psi and ca1 6 in: 7 ∙ 16^0.2 ∙
			// 0.707 ∙ 63.2 ∙ 14.7 ≈ 7,330 lbf.
			// The customary terms get their own block, apart from the metric names above.
			{
			C0.Value = 7;

			double
				c0 = C0.Value,
				le = Le.Value.Inches,
				da = Da.Value.Inches,
				fpc = Fpc.Value.PoundsForcePerSquareInch,
				ca = Caone.Value.Inches;

			// The same zero guard as in the metric branch, applied in inches.
			if (da == 0)
			{
				Vb.Value = Force.Zero;
				return;
			}

			Vb.Value = Force.FromPoundsForce(c0 * Math.Pow(le / da, E0.Value) * Math.Sqrt(da) * LambdaA.Value * Math.Sqrt(fpc) * Math.Pow(Math.Abs(ca), E1.Value));
			}
		}
		public override string DisplayWithValues(TDesignUnits units, bool html = false)
		{
			Evaluate(units.MeasureSystem);

			// The exponents use the fixed static exponent precision rather than a unit-dependent
			// one.
			return Formula(new string[]
			{
				 Vb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
				 C0.Value.ToString(units.PrecisionFactor),
				 Le.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
				 Da.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
				 E0.Value.ToString(TDesignUnits.PrecisionExponent),
				 LambdaA.Value.ToString(units.PrecisionFactor),
				 Fpc.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure),
				 Caone.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
				 E1.Value.ToString(TDesignUnits.PrecisionExponent)
			});
		}
		/// <summary>
		/// s[3] appears twice, once as the ratio's denominator and once under the square root of
		/// da.
		/// </summary>
		protected override string Formula(string[] s)
		{
			return $"{s[0]} = {s[1]} ∙ ({s[2]} ∕ {s[3]}){s[4]} ∙ √({s[3]}) ∙ {s[5]} ∙ √({s[6]}) ∙ ({s[7]}){s[8]}";
		}
        #endregion Methods 
    }
}
