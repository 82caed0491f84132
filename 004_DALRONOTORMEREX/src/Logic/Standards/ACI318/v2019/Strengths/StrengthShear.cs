/*
 * Groups the three shear failure modes of an anchor: steel, concrete breakout and pryout. Each
 * strength is computed by ACI31819CH17.Shear from its own sub-condition and registered in
 * Failuremodes under its FailureModeType key. The constructors only set Reference and Title.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{

	public class StrengthShear : TFailuremodeGroup<ConditionShear>
	{
		public StrengthShear()
		{
			// The default constructor uses "0.0" as the reference and a fixed shear title.
			Reference = "0.0";
			Title = "Shear Strength, V";
		}

		public StrengthShear(string reference, string title)
		{
			Reference = reference;
			Title = title;
		}

		protected override void Evaluate()
		{
			// Utilizations is cleared before the null check, so a null Condition leaves the group
			// with no utilizations.
			Utilizations.Clear();

			if (Condition == null) return;

			StrengthShearSteel vSteel = ACI31819CH17.Shear.Steel.ComputeStrength(Condition.Steel);
			Failuremodes.Add(FailureModeType.V_Steel, vSteel);

			StrengthShearBreakout vBreakout = ACI31819CH17.Shear.Breakout.ComputeStrength(Condition.Breakout);
			Failuremodes.Add(FailureModeType.V_Breakout, vBreakout);

			StrengthShearPryout vPryout = ACI31819CH17.Shear.Pryout.ComputeStrength(Condition.Pryout);
			Failuremodes.Add(FailureModeType.V_Pryout, vPryout);
		}
	}
}
