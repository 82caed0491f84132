/*
 * Holds the concrete pryout shear check's variables and utilization info, and converts all five
 * variables and the four Info values to the given design units.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Results
{
    public class ResultShearPryout : IResultSet
    {
        public UtlizationInfo Info { get; set; } = new UtlizationInfo();
        public string Equations { get; set; } = string.Empty;
        public string References { get; set; } = string.Empty;
        /// <summary>
        /// These start null; SetDisplayValues reads each one, so all must be assigned before it is
        /// called.
        /// </summary>
        public Variable<Force> Ncp { get; set; }
        public Variable<double> Kcp { get; set; }
        public Variable<Force> Vcp { get; set; }
        public Variable<double> Phi { get; set; }
        public Variable<Force> Vua { get; set; }

        public void SetDisplayValues(TDesignUnits units)
        {
            Ncp.SetDisplayValue(units);
            Kcp.SetDisplayValue(units);
            Vcp.SetDisplayValue(units);
            Phi.SetDisplayValue(units);
            Vua.SetDisplayValue(units);
            Info.Demand.SetDisplayValue(units);
            Info.Nominal.SetDisplayValue(units);
            Info.Capacity.SetDisplayValue(units);
            Info.Factor.SetDisplayValue(units);
        }
    }
}
