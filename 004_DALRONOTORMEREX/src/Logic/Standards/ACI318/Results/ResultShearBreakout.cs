/*
 * Holds the variables of one concrete shear breakout check, the case and edge it belongs to, and
 * its utilization info. SetDisplayValues converts them for display in the chosen design units.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.ACI31819CH17.Shear.Breakout;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Results
{
    public class ResultShearBreakout : IResultSet
    {
        public UtlizationInfo Info { get; set; } = new UtlizationInfo();
        public string Equations { get; set; } = string.Empty;
        public string References { get; set; } = string.Empty;
        /// <summary>
        /// ShearBreakoutCase and Edge come from the Breakout class brought in by the static using.
        /// </summary>
        public ShearBreakoutCase Case { get; set; }
        public Edge Edge { get; set; }
        /// <summary>
        /// The Variable properties start null, so each one read in SetDisplayValues must be
        /// assigned before the call or it throws.
        /// </summary>
        public Variable<double> LambdaA { get; set; }
        public Variable<Length> Caone { get; set; }
        public Variable<Length> Catwo { get; set; }
        public Variable<Length> Le { get; set; }
        public Variable<Length> EprimeV { get; set; }
        public Variable<Area> Avc { get; set; }
        public Variable<Area> Avco { get; set; }
        public Variable<Force> Vb { get; set; }
        public Variable<double> PsiEcV { get; set; }
        public Variable<double> PsiEdV { get; set; }
        public Variable<double> PsiCV { get; set; }
        public Variable<double> PsiHV { get; set; }
        public Variable<Force> Vcb { get; set; }
        public Variable<double> Phi { get; set; }
        public Variable<double> ParallelEdgeFactor { get; set; }
        public Variable<Force> Vua { get; set; }

        /// <summary>
        /// Calls SetDisplayValue on fifteen variables and on Info's Demand, Nominal, Capacity and
        /// Factor; ParallelEdgeFactor is not passed here.
        /// </summary>
        public void SetDisplayValues (TDesignUnits units)
        {
            LambdaA.SetDisplayValue(units);
            Caone.SetDisplayValue(units);
            Catwo.SetDisplayValue(units);
            Le.SetDisplayValue(units);
            Vua.SetDisplayValue(units);
            Avc.SetDisplayValue(units);
            Avco.SetDisplayValue(units);
            Phi.SetDisplayValue(units);
            EprimeV.SetDisplayValue(units);
            PsiEdV.SetDisplayValue(units);
            PsiHV.SetDisplayValue(units);
            PsiCV.SetDisplayValue(units);
            PsiEcV.SetDisplayValue(units);
            Vb.SetDisplayValue(units);
            Vcb.SetDisplayValue(units);
            Info.Demand.SetDisplayValue(units);
            Info.Nominal.SetDisplayValue(units);
            Info.Capacity.SetDisplayValue(units);
            Info.Factor.SetDisplayValue(units);
        }
    }
}
