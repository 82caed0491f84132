/*
 * Holds the shear lug breakout failure mode and its result type. The constructor sets the code
 * reference and title. Evaluate only assigns a new, empty ResultShearLugBreakout whose Info is
 * default and whose equation and reference strings are empty.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthShearLugBreakout : TFailuremode<ConditionShearLugBreakout, ResultShearLugBreakout>
    {
        public StrengthShearLugBreakout()
        {
            Reference = "17.11.3";
            Title = "Concrete Breakout Strength of Shear Lug, Vcb,sl";
        }

        public override ResultShearLugBreakout Result { get; set; }

        protected override void Evaluate()
        {
            // Each call replaces Result with a new instance, and the Condition is not read.
            Result = new ResultShearLugBreakout();
        }
    }


    public class ResultShearLugBreakout : IResultSet
    {
        public UtlizationInfo Info { get; set; } = new UtlizationInfo();
        public string Equations { get; set; } = string.Empty;
        public string References { get; set; } = string.Empty;

        public void SetDisplayValues(int unitId)
        {
        }
        public void SetDisplayValues(Data.Models.Design.Units.TDesignUnits units)
        {
        }
    }

}
