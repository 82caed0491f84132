/*
 * Evaluates combined tension and shear interaction for an anchor. If the small-tension check and
 * then the small-shear check both fail to let interaction be neglected, the trilinear interaction
 * is recorded. When the condition asks for it, the advanced interaction is recorded too, and the
 * smaller of the two becomes the utilization. Only the full path marks the result as reported and
 * attaches the equations and references.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class InteractionEffects : TFailuremode<ConditionInteraction, ResultInteraction>
    {
		public override ResultInteraction Result { get; set; }

		protected override void Evaluate()
		{
			// Result is replaced on every call, so a null Condition leaves a fresh result behind.
			Result = new ResultInteraction();

			if (Condition == null)
			{
				return;
			}

			var inequality17082A = ACI31819CH17.Interaction.NeglectForSmallN(Condition.N.Demand, Condition.N.Nominal, Condition.N.Factor);

			// Either neglect case records only its own inequality, sets utilization to 0 and
			// returns before IsReported, Equations and References are set.
			if (inequality17082A.Satisfied)
			{
				Evaluations.Add(inequality17082A);
				Result.Info.Utilization = 0;
				return;
			}

			var inequality17082B = ACI31819CH17.Interaction.NeglectForSmallV(Condition.V.Demand, Condition.V.Nominal, Condition.V.Factor);

			if (inequality17082B.Satisfied)
			{
				Evaluations.Add(inequality17082B);
				Result.Info.Utilization = 0;
				return;
			}

			var inequality17083 = ACI31819CH17.Interaction.ComputeTrilinear(
			Condition.N.Demand,
			Condition.N.Capacity,
			Condition.V.Demand,
			Condition.V.Capacity);

			Evaluations.Add(inequality17083);

			if (Condition.ConsiderAdvancedInteraction)
			{
				var inequalityR1708 = ACI31819CH17.Interaction.ComputeAdvanced(
					Condition.N.Demand,
					Condition.N.Capacity,
					Condition.V.Demand,
					Condition.V.Capacity,
					Condition.SigmaExponent);

				Evaluations.Add(inequalityR1708);

				// The smaller interaction governs. For example, a normalized trilinear value of
				// 0.9 against an advanced value of 0.8 gives 0.8.
				Result.Info.Utilization = inequality17083.InteractionNormalized > inequalityR1708.Interaction ? inequalityR1708.Interaction : inequality17083.InteractionNormalized;
			}
			else
			{

				Result.Info.Utilization = inequality17083.InteractionNormalized;
			}

			Result.Info.IsReported = true;
			Result.Equations = DisplayEquations;
			Result.References = DisplayReferences;
		}
	}
}
