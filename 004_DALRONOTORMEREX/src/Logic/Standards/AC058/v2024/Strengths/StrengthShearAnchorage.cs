/*
 * Checks the shear anchorage strength of an ungrouted anchor group using its most heavily loaded
 * anchor. It takes that anchor's smallest distance to the substrate boundary and derives an edge
 * factor from minimum and critical distances based on the anchor diameter. The characteristic
 * shear strength is scaled for borehole moisture and seismic use. The factored strength is then
 * compared with the demand through AC5824CH03, and that comparison's info, equations and
 * references become the reported outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnitsNet;

using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;
using static DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters.AC5824CH01;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    public class StrengthShearAnchorage : TFailuremode<ConditionShearAnchorage, ResultShearAnchorage>
    {
        public StrengthShearAnchorage() : base()
        {
            Reference = "3.4.8.2";
            Title = "Anchorage Strength of Anchors in Shear";
        }

        public override ResultShearAnchorage Result { get; set; }

        protected override void Evaluate()
        {
            Result = new ResultShearAnchorage();
            if (Condition is null) { return; }

            // With no anchors, or no anchor carrying a positive force, a remark is added and
            // Result stays empty with no evaluation.
            if (Condition.AnchorForcePoints.Count < 1 || Condition.AnchorForcePoints.Values.Max() <= Force.Zero)
            {
                this.Statements.Add(new Remark()
                {
                    Reference = "17.7.1",
                    Statement = "No Shear Demand found for Steel Strength Evaluation.",
                });
                return;
            }

            // Shear Demand
            var max_anchor_point_x = Condition.AnchorForcePoints.OrderByDescending(a => a.Value).First();
            // Free distances from the most loaded anchor to the +X, +Y, -X and -Y sides; with a
            // boundary of 0 to 24 in X and 0 to 18 in Y and the anchor at (4, 10), these are 20,
            // 8, 4 and 10, so Camin is 4.
            var xFree = new List<Length>
            {
                Condition.SubstrateBoundry.XMax - max_anchor_point_x.Key.X,
                Condition.SubstrateBoundry.YMax - max_anchor_point_x.Key.Y,
                max_anchor_point_x.Key.X - Condition.SubstrateBoundry.XMin,
                max_anchor_point_x.Key.Y - Condition.SubstrateBoundry.YMin,
            };

            // Inputs
            Result.Vua = Condition.AnchorForcePoints.Count == 1 ? ACI_Vua : ACI_Vuai;
            // A single anchor uses ACI_Vua and a group uses ACI_Vuai; either way the demand is the
            // largest anchor force.
            Result.Vua.Value = max_anchor_point_x.Value;

            Result.Camin = AC_camin;
            Result.Camin.Value = xFree.Min();
            Result.Camingug = AC_caminug;
            // Minimum and critical edge distances are 6 and 12 anchor diameters, e.g. 3 and 6 for
            // a diameter of 0.5.
            Result.Camingug.Value = 6 * Condition.Diameter;
            Result.Ccrug = AC_ccr;
            Result.Ccrug.Value = 12 * Condition.Diameter;
            Result.PsicaV = AC5824CH03.ComputeCapacityFactorForEdgeDistance(Result.Ccrug.Value, Result.Camingug.Value, Result.Camin.Value, LoadAxis.Shear);

            // Strength
            var vki = Condition.Strength?.StrengthShear ?? Force.Zero;
            // Dry holes keep the full shear strength, saturated holes scale it by the WaterSat
            // alpha factor, and none, submerged or any other level set it to zero; a missing
            // Strength gives zero throughout.
            switch (Condition.MoistureLevel)
            {
                case BoreholeMoistureLevel.DRY:
                    {
                        vki *= 1;
                    } break;

                case BoreholeMoistureLevel.SAT:
                    {
                        vki *= Condition.Strength?.AlphaFactors[AlphaFactor.WaterSat] ?? 0;
                    }
                    break;

                case BoreholeMoistureLevel.None:
                case BoreholeMoistureLevel.SUB:
                default:
                    {
                        vki *= 0;
                    }
                    break;
            }

            // Seismic use multiplies the moisture-adjusted value again by the SeismicV alpha
            // factor.
            if (Condition.IsSeismic)
            {
                vki *= Condition.Strength?.AlphaFactors[AlphaFactor.SeismicV] ?? 0;
            }

            Result.Vkug = AC_Vkug;
            Result.Vkug.Value = vki;
            Result.Vsug = AC_Vs;
            // For example, a characteristic strength of 2000 lbf with a PsicaV of 0.8 gives 1600
            // lbf.
            Result.Vsug.Value = Result.PsicaV.Value * Result.Vkug.Value;

            Result.Phi = AC5824CH03.SelectPhiV();

            var ineq_psiV = AC5824CH03.ValidateShearAnchorageStrength(Result.Phi, Result.Vsug, Result.Vua);
            Evaluations.Add(ineq_psiV);

            Result.Info = ineq_psiV.Info;
            Result.Info.IsReported = true;
            Result.Equations = DisplayEquations;
            Result.References = DisplayReferences;
        }
    }
}
