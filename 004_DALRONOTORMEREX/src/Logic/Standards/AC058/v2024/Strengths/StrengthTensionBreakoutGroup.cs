/*
 * Computes concrete breakout strength in tension for a single anchor or an anchor group and checks
 * it against the summed tension demand. Evaluate fills a fresh ResultTensionBreakout in a fixed
 * order: demand, embedment, the two projected areas, basic strength, edge factor, then nominal
 * strength. Each intermediate evaluation is appended to Evaluations in that order. The group
 * branch adds an eccentricity factor and reads Ncbg, while the single-anchor branch reads Ncb.
 * ComputeCamin supplies the smallest edge distance and needs at least one force point, which the
 * guard in Evaluate ensures.
 */
namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
	using System.Linq;
	using DALRONO.TORMEREX.Data.Models.Design.Reports;
	using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
	using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
	using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
	using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.ACI31819CH17.Tensile;
	using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;
	using static DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters.AC5824CH01;

	/// <summary>
	/// DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths.StrengthTensionBreakoutGroup
	/// </summary>
	/// <seealso cref="TFailuremode{T,U}" />
	public class StrengthTensionBreakoutGroup : TFailuremode<ConditionTensionBreakout, ResultTensionBreakout>
	{

		#region Constructors 
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StrengthTensionBreakoutGroup"/> class.
		/// </summary>
		public StrengthTensionBreakoutGroup() : base()
		{
			this.Reference = "17.6.2";
			this.Title = "Breakout Strength of Anchors in Tension, Nmb";
		}

		#endregion


		#region Public Properties 


		/// <summary>
		/// Result
		/// </summary>
		public override ResultTensionBreakout Result { get; set; }

		#endregion


		#region Protected Methods 

		/// <summary>
		/// Evaluates this instance.
		/// </summary>
		protected override void Evaluate()
		{
			// Result is rebuilt on each call, so an early return still leaves a result that
			// carries only the lightweight factor.
			this.Result = new ResultTensionBreakout()
			{
				LambdaA = AC5824CH03.GetLightweightMaterialFactor(),
			};

			// With no condition or no force points, nothing is evaluated. The Any check also keeps
			// the unseeded Aggregate below from throwing on an empty sequence.
			if (this.Condition is null || this.Condition.AnchorForcePoints is null || !this.Condition.AnchorForcePoints.Any())
			{
				return;
			}

			// Sums every anchor force into one group demand. For example, 2, 3 and 5 kN give 10
			// kN. Negative entries lower the sum.
			var totalTension = this.Condition.AnchorForcePoints.Select(a => a.Value).Aggregate((s, f) => s + f);

			// One point takes the single-anchor Nua notation and several take the group Nuag
			// notation. Either way the summed force becomes its value.
			this.Result.Nua = this.Condition.AnchorForcePoints.Count == 1 ? ACI_Nua : ACI_Nuag;
			this.Result.Nua.Value = totalTension;

			var points = this.Condition.AnchorForcePoints.Select(f=>f.Key).ToList();

			this.Result.Heff = ACI_hef;
			this.Result.Heff.Value = this.Condition.Heff;

			// The maximum projected area depends only on hef, and its Anco becomes Anmo, which the
			// actual-area call below needs.
			var s18 = Breakout.ComputeMaximumProjectedArea(this.Result.Heff);
			this.Evaluations.Add(s18);

			this.Result.Anmo = s18.Anco;
			this.Result.Anm = ACI_ANc;
			// The actual area is computed from hef, a zero length, Anmo, the anchor positions and
			// the substrate boundary.
			this.Result.Anm.Value = Breakout.ComputeActualProjectedArea(this.Result.Heff.Value, UnitsNet.Length.Zero, this.Result.Anmo.Value, points, this.Condition.SubstrateBoundry);

			this.Result.Km = AC_k;
			// The condition's Km is stored through an int cast for display.
			this.Result.Km.Value = (int)this.Condition.Km;

			var s19 = Breakout.ComputeBasicConcreteBreakoutStrengthSingle(this.Condition.Km, this.Result.LambdaA, this.Condition.Fpm, this.Result.Heff);
			this.Evaluations.Add(s19);

			this.Result.Nb = s19.Nb;

			var camin = ACI_camin;
			camin.Value = this.ComputeCamin();

			var s21 = Breakout.ComputeModificationFactorBreakoutEdgeEffect(camin, this.Result.Heff);
			this.Evaluations.Add(s21);

			// The edge factor comes from camin and hef.
			this.Result.PsiEdNm = s21.PsiEdN;

			// The cracking and splitting factors are fixed at 1.0 here and are not taken from the
			// condition.
			this.Result.PsiCN = ACI_PsicN;
			this.Result.PsiCN.Value = 1.0;

			this.Result.PsiCpN = ACI_PsicpN;
			this.Result.PsiCpN.Value = 1.0;

			// The count of anchor positions decides the branch. Only the group branch passes the
			// force points to compute an eccentricity factor.
			if (Breakout.CheckForAnchorGroup(points.Count))
			{
				var s20 = Breakout.ComputeModificationFactorBreakoutEccentricity(this.Condition.AnchorForcePoints, this.Result.Heff);
				this.Evaluations.Add(s20);

				this.Result.PsiEcNm = s20.PsiEcN;

				var s21a = Breakout.ComputeNominalBreakoutStrengthTension(this.Result.Anm, this.Result.Anmo, this.Result.PsiEdNm, this.Result.PsiCN, this.Result.PsiCpN, this.Result.PsiEcNm, this.Result.Nb);
				this.Evaluations.Add(s21a);

				this.Result.Nmb = s21a.Ncbg;
			}
			else
			{
				var s21b = Breakout.ComputeNominalBreakoutStrengthTension(this.Result.Anm, this.Result.Anmo, this.Result.PsiEdNm, this.Result.PsiCN, this.Result.PsiCpN, this.Result.Nb);
				this.Evaluations.Add(s21b);

				this.Result.Nmb = s21b.Ncb;
			}

			this.Result.Phi = AC5824CH03.SelectPhiBreakout();

			var s23 = AC5824CH03.ValidateTensionBreakoutStrength(this.Result.Phi, this.Result.Nmb, this.Result.Nua);
			this.Evaluations.Add(s23);

			this.Result.Info = s23.Info;

			// The seismic check runs after the static one, and its Info replaces the static Info,
			// so a seismic result reports the seismic check.
			if (this.Condition.IsSeismic)
			{
				var s28 = AC5824CH03.ValidateSeismicTensionBreakoutStrength(this.Result.Phi, this.Result.Nmb, this.Result.Nua);
				this.Evaluations.Add(s28);

				this.Result.Info = s28.Info;
			}

			this.Result.Info.IsReported = true;
			this.Result.Equations = this.DisplayEquations;
			this.Result.References = this.DisplayReferences;
		}

		#endregion

		#region Private Methods 

		/// <summary>
		/// Computes the camin.
		/// </summary>
		/// <returns></returns>
		private UnitsNet.Length ComputeCamin()
		{
			var form = this.Condition.UnitForm;

			// Gives four clearances from the anchor layout's extremes to the boundary: right edge
			// minus largest X, top minus largest Y, smallest X minus left, smallest Y minus
			// bottom. For example, a boundary of X 0–20 and Y 0–30 with anchors at X 4–12 and Y
			// 6–10 gives 8, 20, 4 and 6, so camin is 4.
			return new System.Collections.Generic.List<UnitsNet.Length>
			{
				this.Condition.SubstrateBoundry.XMax - this.Condition.AnchorForcePoints.Keys.Select(a => a.X).Max(),
				this.Condition.SubstrateBoundry.YMax - this.Condition.AnchorForcePoints.Keys.Select(a => a.Y).Max(),
				this.Condition.AnchorForcePoints.Keys.Select(a => a.X).Min() - this.Condition.SubstrateBoundry.XMin,
				this.Condition.AnchorForcePoints.Keys.Select(a => a.Y).Min() - this.Condition.SubstrateBoundry.YMin,
			}.Min();
		}

		#endregion

	}
}
