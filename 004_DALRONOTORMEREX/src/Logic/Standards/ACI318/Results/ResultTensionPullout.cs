/*
 * Holds the pullout tension check's demand, strengths, cracking factor and strength factor with
 * the utilization info, and converts them for display.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Results
{
    public class ResultTensionPullout : IResultSet
    {
        public UtlizationInfo Info { get; set; } = new UtlizationInfo();
        public string Equations { get; set; } = string.Empty;
        public string References { get; set; } = string.Empty;
        /// <summary>
        /// These start null; SetDisplayValues reads each one, so all must be assigned first.
        /// </summary>
        public Variable<Force> Nua { get; set; }
        public Variable<Force> Np { get; set; }
        public Variable<double> PsiCp { get; set; }
        public Variable<Force> Npn { get; set; }
        public Variable<double> Phi { get; set; }

        /// <summary>
        /// Converts the five variables, then the four Info values.
        /// </summary>
        public void SetDisplayValues(TDesignUnits units)
        {
            Nua.SetDisplayValue(units);
            Np.SetDisplayValue(units);
            PsiCp.SetDisplayValue(units);
            Npn.SetDisplayValue(units);
            Phi.SetDisplayValue(units);
            Info.Demand.SetDisplayValue(units);
            Info.Nominal.SetDisplayValue(units);
            Info.Capacity.SetDisplayValue(units);
            Info.Factor.SetDisplayValue(units);
        }
    }
}
