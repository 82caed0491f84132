/*
 * Checks sustained tension for adhesive anchors by passing the condition's precomputed Nm, Nua and
 * phi to one validation. Those values are copied into the result, and the validation's Info is
 * published. Nothing is derived here, and a null condition leaves an empty result.
 */
namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
	using DALRONO.TORMEREX.Data.Models.Design.Reports;
	using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
	using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
	using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;

	/// <summary>
	/// DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths.StrengthTensionSustained
	/// </summary>
	/// <seealso cref="TFailuremode{T,U}" />
	public class StrengthTensionSustained : TFailuremode<ConditionTensionSustained, ResultTensionSustained>
	{
		#region Constructors 
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StrengthTensionSustained"/> class.
		/// </summary>
		public StrengthTensionSustained() : base()
		{
			this.Reference = "17.5.2.2";
			this.Title = "Strength of Anchor to Resist Sustained Tension";
		}

		#endregion


		#region Public Properties 


		/// <summary>
		/// Result
		/// </summary>
		public override ResultTensionSustained Result { get; set; }

		#endregion


		#region Protected Methods 

		/// <summary>
		/// Evaluates this instance.
		/// </summary>
		protected override void Evaluate()
		{
			this.Result = new ResultTensionSustained();

			if (this.Condition is null)
			{
				return;
			}

			this.Result.Nm = this.Condition.Nm;
			this.Result.Nuas = this.Condition.Nua;
			this.Result.Phi = this.Condition.Phi;
			// The condition's values are passed to the validation directly, so the copies on
			// Result only mirror them for the report.
			var s27 = AC5824CH03.ValidateAdhesiveSustainedLoadingStrength(this.Condition.Phi, this.Condition.Nm, this.Condition.Nua);
			this.Evaluations.Add(s27);

			this.Result.Info = s27.Info;
			// Info comes from the validation and is flagged for reporting along with the collected
			// equations and references.
			this.Result.Info.IsReported = true;
			this.Result.Equations = this.DisplayEquations;
			this.Result.References = this.DisplayReferences;
		}

		#endregion
	}
}
