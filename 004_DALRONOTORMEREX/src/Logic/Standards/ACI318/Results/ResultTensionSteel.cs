/*
 * Holds the steel tension check's demand Nua, strength Nsa and factor Phi with the utilization
 * info, and converts them for display.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Results
{
    public class ResultTensionSteel : IResultSet
    {
        public UtlizationInfo Info { get; set; } = new UtlizationInfo();
        public string Equations { get; set; } = string.Empty;
        public string References { get; set; } = string.Empty;
        /// <summary>
        /// These start null, so they must be assigned before SetDisplayValues reads them.
        /// </summary>
        public Variable<Force> Nua { get; set; }
        public Variable<Force> Nsa { get; set; }
        public Variable<double> Phi { get; set; }

        public void SetDisplayValues(TDesignUnits units)
        {
            Nua.SetDisplayValue(units);
            Nsa.SetDisplayValue(units);
            Phi.SetDisplayValue(units);
            Info.Demand.SetDisplayValue(units);
            Info.Nominal.SetDisplayValue(units);
            Info.Capacity.SetDisplayValue(units);
            Info.Factor.SetDisplayValue(units);
        }
    }
}
