/*
 * Applies the seismic provisions for anchors. Only when
 * ACI31819CH17.Seismic.ConsiderSeismicProvisions accepts the condition's category does it add
 * three seismic remarks to Statements and run the tensile and shear seismic requirement
 * evaluations on the matching sub-conditions. Otherwise Evaluate adds nothing, and Result is not
 * assigned here.
 */
using UnitsNet;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;
using Force = UnitsNet.Force;
using Math = System.Math;
using Pressure = UnitsNet.Pressure;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthSeismic : TFailuremode<ConditionSeismic, ResultSeismic>
    {
		public override ResultSeismic Result { get; set; }

		protected override void Evaluate()
		{
			// Condition.Category alone gates every seismic statement and check.
			if (ACI31819CH17.Seismic.ConsiderSeismicProvisions(Condition.Category))
			{
				Statements.Add(ACI31819CH17.Seismic.RemarkOnPlasticHingeZones);
				Statements.Add(ACI31819CH17.Seismic.RemarkOnAnchorSeismicQualifications);
				Statements.Add(ACI31819CH17.Seismic.RemarkOnAnchorReinforcementInSeismicStructures);

				ACI31819CH17.Seismic.Tensile.EvaluateRequirements(Condition.Tension);
				ACI31819CH17.Seismic.Shear.EvaluateRequirements(Condition.Shear);
			}
		}
	}
}
