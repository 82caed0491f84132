/*
 * Computes the concrete breakout shear strength for an anchor group as the area ratio Avc/Avco
 * times four psi factors and the basic strength Vb, and formats the equation with values. The
 * constructor stores the caller's Variable objects and builds the display list in formula order.
 * It then evaluates once, while DisplayWithValues only formats the stored results.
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
	public class Equation170721B : TEquation
	{
		#region Constructors (1) 

		public Equation170721B(Variable<Area> avc, Variable<Area> avco, Variable<double> psiEcv, Variable<double> psiEdv, Variable<double> psiCv, Variable<double> psiHv, Variable<Force> vb) : base()
		{
			Reference = "17.7.2.1b";

			// Create output
			Vcbg = Chapters.ACI31819CH02.ACI_Vcbg;
			Vcbg.Value = Force.Zero;

			Avc = avc;
			Avco = avco;
			PsiEcv = psiEcv;
			PsiEdv = psiEdv;
			PsiCv = psiCv;
			PsiHv = psiHv;
			Vb = vb;

			DisplayArray = new Collection<TNotation>
			{
				Vcbg,
				Avc,
				Avco,
				PsiEcv,
				PsiEdv,
				PsiCv,
				PsiHv,
				Vb,
			};

			Evaluate(UnitSystem.Customary);
		}
		#endregion Constructors 

		#region Properties (9) 
		public Variable<Area> Avc { get; set; }
		public Variable<Area> Avco { get; set; }
		public Variable<double> PsiEcv { get; set; }
		public Variable<double> PsiEdv { get; set; }
		public Variable<double> PsiCv { get; set; }
		public Variable<double> PsiHv { get; set; }
		public Variable<Force> Vb { get; set; }

		/// <summary>
		/// Design shear strength for single anchor when concrete breakout strength of connection group governs, kip
		/// </summary>
		public Variable<Force> Vcbg { get; private set; }
		#endregion Properties 

		#region Methods (5) 
		/// <summary>
		/// Create Formula
		/// </summary>
		/// <param name="units"></param>
		/// <returns></returns>
		public override string DisplayWithValues(TDesignUnits units, bool html = false)
		{
			// Does not recompute. Each quantity is converted to the display units and printed at
			// the precision set for its kind.
			return Formula(new string[]
			{
					Vcbg.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
					Avc.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
					Avco.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
					PsiEcv.Value.ToString(units.PrecisionFactor),
					PsiEdv.Value.ToString(units.PrecisionFactor),
					PsiCv.Value.ToString(units.PrecisionFactor),
					PsiHv.Value.ToString(units.PrecisionFactor),
					Vb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
			});
		}
		protected override string Formula(string[] s)
		{
			// The slot order matches the array built in DisplayWithValues: s[0] is the result and
			// s[1]/s[2] form the area ratio.
			return $"{s[0]} = {s[1]}/{s[2]} ∙ {s[3]} ∙ {s[4]} ∙ {s[5]} ∙ {s[6]} ∙ {s[7]}";
		}
		/// <summary>
		/// Create output
		/// </summary>
		/// <param name="unitSystem"></param>
		protected override void Evaluate(UnitSystem unitSystem)
		{
			// Only a positive Avco reaches the product; a zero or negative Avco gives zero. A zero
			// Vb is not tested separately and yields zero through the product. Example: Avc 300
			// in², Avco 162 in², PsiEcv 0.9, the other factors 1.0 and Vb 7,330 lbf give 1.852 ∙
			// 0.9 ∙ 7,330 ≈ 12,220 lbf.
			Vcbg.Value = Avco.Value > Area.Zero ? (Avc.Value / Avco.Value) * PsiEcv.Value * PsiEdv.Value * PsiCv.Value * PsiHv.Value * Vb.Value : Force.Zero;		
		}
		#endregion Methods 
	}
}
