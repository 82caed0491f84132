/*
 * Computes the projected area of an idealized breakout cone for one anchor as 4.5 times the square
 * of a given edge distance, and renders the equation with its numbers. The constructor puts the
 * output and two constants into a display list, then evaluates once. DisplayWithValues evaluates
 * again before formatting, so the printed area reflects the current Caone value.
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
	/// Area of the idealized projected surface area of cone for a single anchor.
	/// </summary>
	public class Equation1707213 : TEquation
	{
		private readonly Variable<double> C0;
		private readonly Variable<double> E0;

		#region Constructors (1) 

		public Equation1707213(Variable<Length> caone) : base()
		{
			Reference = "17.7.2.1.3";

			// Create output
			Avco = Chapters.ACI31819CH02.ACI_Avco;
			Avco.Value = Area.Zero;

			// Constants
			C0 = Chapters.ACI31819CH02.Const_Double;
			C0.Value = 4.5;
			C0.Notation = "4.5";
			C0.NotationHTML = "4.5";

			E0 = Chapters.ACI31819CH02.Const_Double;
			E0.Value = 2.0;
			// E0 only supplies the printed square mark; Evaluate squares by multiplying and never
			// reads this value.
			E0.Notation = "^2";
			E0.NotationHTML = "<sup>2</sup>";

			Caone = caone;

			DisplayArray = new Collection<TNotation>
			{
				Avco,
				C0,
				Caone,
				E0
			};

			Evaluate(UnitSystem.Customary);
		}

		#endregion Constructors 

		#region Properties (2) 

		/// <summary>
		/// idealized cone distance in
		/// </summary>
		public Variable<Length> Caone { get; }
		/// <summary>
		/// Idealized projected cone for single anchor with c1,a 
		/// </summary>
		public Variable<Area> Avco { get; }
		#endregion Properties 

		#region Methods (2) 

		// Protected Methods (2) 
		protected override void Evaluate(UnitSystem unitSystem)
		{
			// Length times Length gives an Area, so the result keeps its units, and the unit
			// system argument plays no part. With Caone 6 in: 4.5 ∙ 36 = 162 in².
			Avco.Value = C0.Value * (Caone.Value * Caone.Value);
		}
		public override string DisplayWithValues(TDesignUnits units, bool html = false)
		{
			Evaluate(units.MeasureSystem);
			return Formula(new string[]
			{
				 Avco.Value.ToUnit(units.MeasureArea).ToString(),
				 C0.Value.ToString("F1"),
				 Caone.Value.ToUnit(units.MeasureShortLength).ToString(),
				 html ? E0.NotationHTML : E0.Notation
			});
		}
		protected override string Formula(string[] s)
		{
			return $"{s[0]} = {s[1]} ∙ ({s[2]}){s[3]}";
		}

		#endregion Methods 
	}
}
