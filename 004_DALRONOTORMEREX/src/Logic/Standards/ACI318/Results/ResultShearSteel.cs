/*
 * Holds the steel shear check's demand Vua, strength Vsa and factor Phi with the utilization info,
 * and converts them for display.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Results
{
    public class ResultShearSteel : IResultSet
    {
        public UtlizationInfo Info { get; set; } = new UtlizationInfo();
        public string Equations { get; set; } = string.Empty;
        public string References { get; set; } = string.Empty;
        /// <summary>
        /// Created at construction, unlike most result sets, so these three are not null when
        /// SetDisplayValues reads them unless replaced with null.
        /// </summary>
        public Variable<Force> Vua { get; set; } = new Variable<Force>();
        public Variable<Force> Vsa { get; set; } = new Variable<Force>();
        public Variable<double> Phi { get; set; } = new Variable<double>();

        public void SetDisplayValues(TDesignUnits units)
        {
            Vua.SetDisplayValue(units);
            Vsa.SetDisplayValue(units);
            Phi.SetDisplayValue(units);
            Info.Demand.SetDisplayValue(units);
            Info.Nominal.SetDisplayValue(units);
            Info.Capacity.SetDisplayValue(units);
            Info.Factor.SetDisplayValue(units);
        }
    }
}
