/*
 * Holds the bond tension check's variables and utilization info, together with the anchors it
 * covers mapped to their forces. SetDisplayValues converts values for display, and Clone gives a
 * shallow copy.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Geometry;
using System;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Results
{
    public class ResultTensionBond : IResultSet, ICloneable
    {
        #region AXIAL
        /// <summary>
        /// No initializer, so Anchors is null until assigned.
        /// </summary>
        public Dictionary<PointXY, Force> Anchors { get; set; }
        public UtlizationInfo Info { get; set; } = new UtlizationInfo();
        public string Equations { get; set; } = string.Empty;
        public string References { get; set; } = string.Empty;
        #endregion
        /// <summary>
        /// These start null; each one read in SetDisplayValues must be assigned before the call or
        /// it throws.
        /// </summary>
        public Variable<Length> Heff { get; set; }
        public Variable<Pressure> Tau { get; set; }
        public Variable<Length> Cac { get; set; }
        public Variable<double> LambdaA { get; set; }
        public Variable<Length> Camin { get; set; }
        public Variable<Length> CNa { get; set; }
        public Variable<Area> ANa { get; set; }
        public Variable<Area> ANao { get; set; }
        public Variable<Force> Nba { get; set; }
        public Variable<double> PsiGNa { get; set; }
        public Variable<double> PsiGNa0 { get; set; }
        public Variable<double> PsiEcNa { get; set; }
        public Variable<double> PsiEdNa { get; set; }
        public Variable<double> PsiCpNa { get; set; }
        public Variable<Force> Na { get; set; }
        public Variable<Force> Nua { get; set; }
        public Variable<double> Phi { get; set; }

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares the Anchors dictionary, Info and every
        /// Variable instance, so changing one of those objects through the clone also changes the
        /// original.
        /// </summary>
        public object Clone() => MemberwiseClone();

        /// <summary>
        /// Converts thirteen variables and the four Info values; Cac, PsiGNa, PsiGNa0 and PsiCpNa
        /// are not passed.
        /// </summary>
        public void SetDisplayValues(TDesignUnits units)
        {
            LambdaA.SetDisplayValue(units);
            Heff.SetDisplayValue(units);
            Tau.SetDisplayValue(units);
            Camin.SetDisplayValue(units);
            CNa.SetDisplayValue(units);
            Nba.SetDisplayValue(units);
            ANa.SetDisplayValue(units);
            ANao.SetDisplayValue(units);
            PsiEcNa.SetDisplayValue(units);
            PsiEdNa.SetDisplayValue(units);
            Na.SetDisplayValue(units);
            Nua.SetDisplayValue(units);
            Phi.SetDisplayValue(units);
            Info.Demand.SetDisplayValue(units);
            Info.Nominal.SetDisplayValue(units);
            Info.Capacity.SetDisplayValue(units);
            Info.Factor.SetDisplayValue(units);
        }
    }
}
