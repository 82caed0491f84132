/*
 * Holds the side-face blowout tension check's forces, edge distances, group width and factor with
 * the utilization info. SetDisplayValues converts them to the given design units.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Results
{
    public class ResultTensionBlowout : IResultSet
    {
        public UtlizationInfo Info { get; set; } = new UtlizationInfo();
        public string Equations { get; set; } = string.Empty;
        public string References { get; set; } = string.Empty;
        /// <summary>
        /// These start null; every one read in SetDisplayValues must be assigned before the call.
        /// </summary>
        public Variable<Force> Nua { get; set; }
        public Variable<Force> Nsb { get; set; }
        public Variable<Force> Nsbi { get; set; }
        public Variable<Force> Nsbg { get; set; }
        public Variable<double> LambdaA { get; set; }
        public Variable<Length> CaOne { get; set; }
        public Variable<Length> CaTwo { get; set; }
        public Variable<Length> GroupWidth { get; set; }
        public Variable<double> Phi { get; set; }
        /// <summary>
        /// Converts eight of the nine variables plus the four Info values; GroupWidth is not
        /// passed.
        /// </summary>
        public void SetDisplayValues (TDesignUnits units)
        {
            Nua.SetDisplayValue(units);
            Nsb.SetDisplayValue(units);
            Nsbi.SetDisplayValue(units);
            Nsbg.SetDisplayValue(units);
            LambdaA.SetDisplayValue(units);
            CaOne.SetDisplayValue(units);
            CaTwo.SetDisplayValue(units);
            Phi.SetDisplayValue(units);
            Info.Demand.SetDisplayValue(units);
            Info.Nominal.SetDisplayValue(units);
            Info.Capacity.SetDisplayValue(units);
            Info.Factor.SetDisplayValue(units);
        }
    }
}
