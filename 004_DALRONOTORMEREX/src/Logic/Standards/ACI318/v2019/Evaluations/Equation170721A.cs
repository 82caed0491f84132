/*
 * Computes the concrete breakout shear strength of a single anchor as the area ratio Avc/Avco
 * times three psi factors and the basic strength Vb, and formats the equation with values. The
 * inputs are Variable objects passed in by the caller. The constructor stores them, lists them in
 * formula order and evaluates once; the unit system argument has no effect.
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
	/// Design shear strength for single anchor.
	/// </summary>
	public class Equation170721A : TEquation
	{
		#region Constructors (1) 
		public Equation170721A(Variable<Area> avc, Variable<Area> avco, Variable<double> psiEdv, Variable<double> psiCv, Variable<double> psiHv, Variable<Force> vb) : base()
		{
			Reference = "17.7.2.1a";

			// Create output
			Vcb = Chapters.ACI31819CH02.ACI_Vcb;
			Vcb.Value = Force.Zero;

			Avc = avc;
			Avco = avco;
			PsiEdv = psiEdv;
			PsiCv = psiCv;
			PsiHv = psiHv;
			Vb = vb;

			DisplayArray = new Collection<TNotation>
			{
				Vcb,
				Avc,
				Avco,
				PsiEdv,
				PsiCv,
				PsiHv,
				Vb,
			};

			Evaluate(UnitSystem.None);
		}
		#endregion Constructors 

		#region Properties (8) 
		public Variable<Area> Avc { get; set; }
		public Variable<Area> Avco { get; set; }
		public Variable<double> PsiEdv { get; set; }
		public Variable<double> PsiCv { get; set; }
		public Variable<double> PsiHv { get; set; }
		public Variable<Force> Vb { get; set; }
		/// <summary>
		/// Design shear strength for single anchor when concrete breakout strength of connection governs, kip
		/// </summary>
		public Variable<Force> Vcb { get; private set; }
		#endregion Properties 

		#region Methods (5) 
		/// <summary>
		/// Formats the values from the last Evaluate without recomputing. Replacing an input
		/// through a setter does not by itself refresh Vcb.
		/// </summary>
		public override string DisplayWithValues(TDesignUnits units, bool html = false)
		{
			return Formula(new string[]
			{
					Vcb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
					Avc.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
					Avco.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
					PsiEdv.Value.ToString(units.PrecisionFactor),
					PsiCv.Value.ToString(units.PrecisionFactor),
					PsiHv.Value.ToString(units.PrecisionFactor),
					Vb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
			});
		}
		protected override string Formula(string[] s)
		{
			return $"{s[0]} = {s[1]}/{s[2]} ∙ {s[3]} ∙ {s[4]} ∙ {s[5]} ∙ {s[6]}";
		}
		/// <summary>
		/// Create output
		/// </summary>
		/// <param name="unitSystem"></param>
		protected override void Evaluate(UnitSystem unitSystem)
		{
			// A zero Avco would divide by zero, and a zero Vb makes the product zero anyway, so
			// both cases return zero at once.
			if (Avco.Value == Area.Zero || Vb.Value == Force.Zero)
			{
				Vcb.Value = Force.Zero;
				return;
			}

			// Area divided by Area gives a plain ratio, and the factor product then scales the
			// Force. For example, Avc 200 in², Avco 162 in², all factors 1.0 and Vb 7,330 lbf give
			// 1.235 ∙ 7,330 ≈ 9,050 lbf.
			Vcb.Value = (Avc.Value / Avco.Value) * PsiEdv.Value * PsiCv.Value * PsiHv.Value * Vb.Value;
		}
		#endregion Methods 
	}
}
