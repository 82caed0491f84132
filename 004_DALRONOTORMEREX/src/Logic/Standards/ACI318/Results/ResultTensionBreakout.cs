/*
 * Holds the concrete breakout tension check's variables, two plain limit lengths and the
 * utilization info. SetDisplayValues converts the variables for display.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Results
{
    public class ResultTensionBreakout: IResultSet
    {
        public UtlizationInfo Info { get; set; } = new UtlizationInfo();
        public string Equations { get; set; } = string.Empty;
        public string References { get; set; } = string.Empty;
        /// <summary>
        /// These start null; all of them are read in SetDisplayValues and must be assigned first.
        /// </summary>
        public Variable<double> LambdaA { get; set; }
        public Variable<Length> Heff { get; set; }
        public Variable<Area> Anco { get; set; }
        public Variable<Area> Anc { get; set; }
        public Variable<Force> Nb { get; set; }
        public Variable<double> PsiCN { get; set; }
        public Variable<double> PsiCpN { get; set; }
        public Variable<double> PsiEdN { get; set; }
        public Variable<double> PsiEcN { get; set; }
        public Variable<Force> Ncb { get; set; }
        public Variable<double> Phi { get; set; }
        public Variable<Force> Nua { get; set; }
        /// <summary>
        /// Plain quantities that default to zero rather than Variables, and SetDisplayValues leaves
        /// them untouched.
        /// </summary>
        public Length MaxEdge { get; set; } = Length.Zero;
        public Length MaxSpacing { get; set; } = Length.Zero;

        /// <summary>
        /// Converts all twelve variables, then the four Info values.
        /// </summary>
        public void SetDisplayValues(TDesignUnits units)
        {
            LambdaA.SetDisplayValue(units);
            Heff.SetDisplayValue(units);
            Anco.SetDisplayValue(units);
            Anc.SetDisplayValue(units);
            Nb.SetDisplayValue(units);
            PsiCN.SetDisplayValue(units);
            PsiCpN.SetDisplayValue(units);
            PsiEdN.SetDisplayValue(units);
            PsiEcN.SetDisplayValue(units);
            Ncb.SetDisplayValue(units);
            Phi.SetDisplayValue(units);
            Nua.SetDisplayValue(units);
            Info.Demand.SetDisplayValue(units);
            Info.Nominal.SetDisplayValue(units);
            Info.Capacity.SetDisplayValue(units);
            Info.Factor.SetDisplayValue(units);
        }
    }
}
