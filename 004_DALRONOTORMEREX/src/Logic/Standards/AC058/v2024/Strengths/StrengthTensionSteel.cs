/*
 * Computes steel tension strength by evaluating the anchor and the insert as separate steel
 * elements under the same demand. The element with the highest utilization is adopted. Demand is
 * the largest single anchor force. An element is built only when it is present and its type is not
 * None. The winner's Result, Statements and Evaluations replace this instance's own, so only the
 * governing element is reported.
 */
namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
	using System.Linq;
	using DALRONO.TORMEREX.Data.Models.Design.Reports;
	using DALRONO.TORMEREX.Data.Models.Messages;
	using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
	using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
	using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths;
	using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;

	using ACI = ACI318.v2019;

	/// <summary>
	/// DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths.StrengthTensionSteel
	/// </summary>
	/// <seealso cref="TFailuremode{T,U}" />
	public class StrengthTensionSteel : TFailuremode<ConditionTensionSteel, ResultTensionSteel>
	{
		#region Constructors 
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StrengthTensionSteel"/> class.
		/// </summary>
		public StrengthTensionSteel() : base()
		{
			this.Reference = "17.6.1";
			this.Title = "Steel Strength of Anchors in Tension, Nsa";
		}

		#endregion


		#region Public Properties 


		/// <summary>
		/// Result
		/// </summary>
		public override ResultTensionSteel Result { get; set; }

		#endregion


		#region Protected Methods 

		/// <summary>
		/// Evaluates this instance.
		/// </summary>
		protected override void Evaluate()
		{
			this.Result = new ResultTensionSteel();

			if (this.Condition is null)
			{
				return;
			}

			// When no positive force exists, a remark is added and utilization is set to 0.0. No
			// element is built.
			if (this.Condition.AnchorForcePoints.Count < 1 || this.Condition.AnchorForcePoints.Values.Max() <= UnitsNet.Force.Zero)
			{
				this.Statements.Add(new Remark() { Reference = "17.6.1", Statement = "No Tensile Demand found for Steel Strength Evaluation." });
				this.Result.Info.Utilization = 0.0;
				return;
			}

			var maxForcePoint = this.Condition.AnchorForcePoints.OrderByDescending(a => a.Value).First();

			// Single versus multiple points changes only the notation. The value is the maximum
			// force, not a sum.
			this.Result.Nua = this.Condition.AnchorForcePoints.Count == 1 ? ACI_Nua : ACI_Nuai;
			this.Result.Nua.Value = maxForcePoint.Value;

			var evaluatables = new System.Collections.Generic.List<StrengthTensionSteelElement>();

			if (this.Condition.Anchor is not null && this.Condition.AnchorType != Data.Models.ClassifyAnchorType.None)
			{
				// Each element receives the same Nua variable as its demand. Reference and Title
				// are left blank.
				var anchor = new StrengthTensionSteelElement(this.Condition.Anchor, this.Result.Nua)
				{
					Reference = "",
					Title = "",
				};
				evaluatables.Add(anchor);
			}

			if (this.Condition.Insert is not null && this.Condition.InsertType != Data.Models.ClassifyInsertType.None)
			{
				var insert = new StrengthTensionSteelElement(this.Condition.Insert, this.Result.Nua)
				{
					Reference = "",
					Title = "",
				};
				evaluatables.Add(insert);
			}

			// This is reached when both the anchor and the insert are missing or typed None. The
			// result stays the empty one created above.
			if (evaluatables.Count < 1)
			{
				this.Statements.Add(new Remark() { Reference = "17.6.1", Statement = "No Steel Elements to Evaluate." });
				return;
			}

			// The stable ordering means a tie in utilization keeps the anchor, since it is added
			// before the insert.
			var evaluater = evaluatables.OrderByDescending(s => s.Result.Info.Utilization).First();

			// Replacing Result drops the Nua set above, so the element's own result is what gets
			// reported.
			this.Result = evaluater.Result;
			this.Statements = evaluater.Statements;
			this.Evaluations = evaluater.Evaluations;
		}

		#endregion
	}
}
