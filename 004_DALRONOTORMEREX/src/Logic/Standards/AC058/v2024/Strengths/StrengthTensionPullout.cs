/*
 * Computes pullout strength in tension, dispatching on the anchor type to an adhesive path or a
 * mechanical path. Both paths use the single most heavily loaded anchor as the demand and pick phi
 * from the condition's sensitivity. Both run the static check and, when the condition is seismic,
 * a seismic check whose Info replaces the static one. The adhesive path scales the axial strength
 * by moisture and seismic alpha factors and an edge-distance factor. The mechanical path uses the
 * tested pullout strength with a cracking factor of 1.0 and stops with a remark when that strength
 * is zero or less.
 */
using System.Linq;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.ACI31819CH17.Tensile;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;
using static DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters.AC5824CH01;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
	/// <summary>
	/// DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths.StrengthTensionPullout
	/// </summary>
	/// <seealso cref="TFailuremode{T,U}" />
	public class StrengthTensionPullout : TFailuremode<ConditionTensionPullout, ResultTensionPullout>
	{
		#region Constructors 
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StrengthTensionPullout"/> class.
		/// </summary>
		public StrengthTensionPullout() : base()
		{
			this.Reference = "17.6.3";
			this.Title = "Pullout Strength of Anchors in Tension";
		}

		#endregion


		#region Public Properties 


		/// <summary>
		/// Result
		/// </summary>
		public override ResultTensionPullout Result { get; set; }

		#endregion


		#region Protected Methods 

		/// <summary>
		/// Evaluates this instance.
		/// </summary>
		protected override void Evaluate()
		{
			this.Result = new ResultTensionPullout();

			// A null condition yields a null type, which falls to default. Types not listed also
			// fall to default, and in both cases the result stays empty.
			switch (this.Condition?.Type)
			{
				case ClassifyAnchorType.PI_Adhesive:
					this.EvaluateAdhesive();
					break;
				case ClassifyAnchorType.PI_Expansion_TC:
				case ClassifyAnchorType.PI_Expansion_DC:
				case ClassifyAnchorType.PI_Undercut:
				case ClassifyAnchorType.PI_Screw:
					this.EvaluateMechanical();
					break;
				default:
					return;
			}

		}

		private void EvaluateAdhesive()
		{
			// The count test runs first, so Max is never called on an empty set. If every force is
			// zero or negative, only a remark is added and Result.Info is left unset.
			if (this.Condition.AnchorForcePoints.Count < 1 || this.Condition.AnchorForcePoints.Values.Select(v=>v).Max() <= UnitsNet.Force.Zero)
			{
				this.Statements.Add(new Data.Models.Messages.Remark() { Statement = "No Tensile Demand found for Pullout Strength Evaluation." });
				return;
			}

			// OrderByDescending is stable, so when forces tie, the first such point in enumeration
			// order is taken.
			var maxForcePoint = this.Condition.AnchorForcePoints.OrderByDescending(a => a.Value).First();
			// These are the clearances from the governing anchor to each of the four boundary
			// sides. Only their minimum feeds the edge factor.
			var exposures = new System.Collections.Generic.List<UnitsNet.Length>
			{
				this.Condition.SubstrateBoundry.XMax - maxForcePoint.Key.X,
				this.Condition.SubstrateBoundry.YMax - maxForcePoint.Key.Y,
				maxForcePoint.Key.X - this.Condition.SubstrateBoundry.XMin,
				maxForcePoint.Key.Y - this.Condition.SubstrateBoundry.YMin,
			};

			// One point uses Nua, and several use Nuai, but the value is always that one anchor's
			// force rather than a sum.
			this.Result.Nua = this.Condition.AnchorForcePoints.Count == 1 ? ACI_Nua : ACI_Nuai;
			this.Result.Nua.Value = maxForcePoint.Value;

			// A missing Strength gives zero strength, and the null-conditional alpha lookups below
			// then give 0.0 too.
			var strengthAxial = this.Condition.Strength?.StrengthAxial ?? UnitsNet.Force.Zero;
			// DRY keeps the strength, SAT applies the water-saturation alpha, and any other
			// moisture level drives the strength to zero. For example, 10 kN with a SAT alpha of
			// 0.8 becomes 8 kN.
			switch (this.Condition.MoistureLevel)
			{
				case BoreholeMoistureLevel.DRY:
					strengthAxial *= 1.0;
					break;
				case BoreholeMoistureLevel.SAT:
					strengthAxial *= this.Condition.Strength?.AlphaFactors[Data.Models.AlphaFactor.WaterSat] ?? 0.0;
					break;
				default:
					strengthAxial *= 0.0;
					break;
			}

			// The seismic alpha stacks on the moisture factor. Continuing the example, 8 kN with
			// 0.75 becomes 6 kN.
			if (this.Condition.IsSeismic)
			{
				strengthAxial *= this.Condition.Strength?.AlphaFactors[Data.Models.AlphaFactor.SeismicN] ?? 0.0;
			}

			// Nkug records the moisture- and seismic-adjusted strength before the edge reduction.
			this.Result.Nkug = AC_Nk;
			this.Result.Nkug.Value = strengthAxial;

			// The edge factor takes fixed lengths of 4 in and 2 in, the smallest clearance and the
			// axial load axis.
			this.Result.PsicaN = AC5824CH03.ComputeCapacityFactorForEdgeDistance(UnitsNet.Length.FromInches(4), UnitsNet.Length.FromInches(2), exposures.Min(), LoadAxis.Axial);

			// The reduced strength is the adjusted strength times the edge factor. For example, 6
			// kN at 0.9 gives 5.4 kN, which becomes NkugN for the check.
			var reducedStrength = strengthAxial * this.Result.PsicaN.Value;

			this.Result.NkugN = AC_Nkug;
			this.Result.NkugN.Value = reducedStrength;

			this.Result.Phi = AC5824CH03.SelectPhiBondOrPullout(this.Condition.Sensitivity);

			var s122 = AC5824CH03.ValidateTensionPulloutStrength(this.Result.Phi, this.Result.NkugN, this.Result.Nua);
			this.Evaluations.Add(s122);

			this.Result.Info = s122.Info;

			if (this.Condition.IsSeismic)
			{
				var s128 = AC5824CH03.ValidateSeismicTensionPulloutStrength(this.Result.Phi, this.Result.NkugN, this.Result.Nua);
				this.Evaluations.Add(s128);

				this.Result.Info = s128.Info;
			}

			this.Result.Info.IsReported = true;
			this.Result.Equations = this.DisplayEquations;
			this.Result.References = this.DisplayReferences;
		}

		/// <summary>
		/// Mechanical anchors skip the moisture, seismic-alpha and edge adjustments. Their strength
		/// comes straight from the tested pullout value.
		/// </summary>
		private void EvaluateMechanical()
		{
			if (this.Condition.AnchorForcePoints.Count < 1 || this.Condition.AnchorForcePoints.Values.Select(v => v).Max() <= UnitsNet.Force.Zero)
			{
				this.Statements.Add(new Data.Models.Messages.Remark() { Statement = "No Tensile Demand found for Pullout Strength Evaluation." });
				return;
			}

			var maxForcePoint = this.Condition.AnchorForcePoints.OrderByDescending(a => a.Value).First();

			this.Result.Nua = this.Condition.AnchorForcePoints.Count == 1 ? ACI_Nua : ACI_Nuai;
			this.Result.Nua.Value = maxForcePoint.Value;

			this.Result.Nkug.Value = this.Condition.StrengthPull.Strength;

			// A tested strength of zero or less is reported as pullout not controlling. The method
			// returns before any evaluation or Info is set.
			if (this.Result.Nkug.Value <= UnitsNet.Force.Zero)
			{
				this.Statements.Add(new Data.Models.Messages.Remark() { Reference = "See Approval Report", Statement = "Testing indicates pullout strength does not control design strength of this anchor." });
				return;
			}

			// PsicaN holds the pullout cracking factor on this path, fixed at 1.0, so Npn comes
			// from Nkug and this factor.
			this.Result.PsicaN = new Data.Models.Evaluations.Variable<double>
			{
				Notation = "Ψm,P",
				NotationHTML = "<em>Ψ<sub>m,P</sub></em>",
				Defintion = "Pullout cracking factor",
				Value = 1.0
			};
			var s113 = Pullout.ComputeNominalPulloutStrength(this.Result.PsicaN, this.Result.Nkug);
			this.Evaluations.Add(s113);

			this.Result.NkugN = s113.Npn;

			this.Result.Phi = AC5824CH03.SelectPhiBondOrPullout(this.Condition.Sensitivity);

			var s122 = AC5824CH03.ValidateTensionPulloutStrength(this.Result.Phi, this.Result.NkugN, this.Result.Nua);
			this.Evaluations.Add(s122);

			this.Result.Info = s122.Info;

			if (this.Condition.IsSeismic)
			{
				var s128 = AC5824CH03.ValidateSeismicTensionPulloutStrength(this.Result.Phi, this.Result.NkugN, this.Result.Nua);
				this.Evaluations.Add(s128);

				this.Result.Info = s128.Info;
			}

			this.Result.Info.IsReported = true;
			this.Result.Equations = this.DisplayEquations;
			this.Result.References = this.DisplayReferences;
		}

		#endregion
	}
}
