/*
 * Groups the shear lug checks: StrengthShearLug registers a bearing result and a breakout result,
 * each computed from its own sub-condition. StrengthShearLugBearing sets its code reference and
 * title, and its Evaluate only creates an empty ResultShearLugBearing. That result carries a
 * default Info and empty equation and reference strings.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthShearLug : TFailuremodeGroup<ConditionShearLug>
    {
        protected override void Evaluate()
        {
            // Bearing is stored under the V_Anchorage key and breakout under V_Breakout, so each
            // key receives one entry per Evaluate call.
            Failuremodes.Add(FailureModeType.V_Anchorage,
                ACI31819CH17.ShearLug.Bearing.ComputeStrength(Condition.Bearing));

            Failuremodes.Add(FailureModeType.V_Breakout,
                ACI31819CH17.ShearLug.Breakout.ComputeStrength(Condition.Breakout));
        }
    }


    public class StrengthShearLugBearing : TFailuremode<ConditionShearLugBearing, ResultShearLugBearing>
    {
        public StrengthShearLugBearing()
        {
            Reference = "17.11.2";
            Title = "Bearing Strength in Shear of Attachements with Shear Lugs, Vbrg,sl";
        }
        public override ResultShearLugBearing Result { get; set; }
        protected override void Evaluate()
        {
            // Evaluate replaces Result with a fresh, empty result each time, so nothing from the
            // Condition is read.
            Result = new ResultShearLugBearing();
        }
    }

    public class ResultShearLugBearing : IResultSet
    {
        public UtlizationInfo Info { get; set; } = new UtlizationInfo();
        public string Equations { get; set; } = string.Empty;
        public string References { get; set; } = string.Empty;

        /// <summary>
        /// Both display overloads have empty bodies and change no values.
        /// </summary>
        public void SetDisplayValues(int unitId)
        {
        }
        public void SetDisplayValues(Data.Models.Design.Units.TDesignUnits units)
        {
        }
    }


}
