/*
 * Finds the projected influence area ANa by passing cNa, the anchor points and the substrate
 * boundary to Projections.ComputeProjectionAreaRectilinear. It then builds an Inequality1706511
 * from that area, the area passed as anao and the anchor count. The constructor evaluates before
 * building the check, so Ana already holds the computed area when it is handed over.
 */
using UnitsNet;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;
using System.Linq;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{

    /// <summary>
    /// 17.6.5.1.1 — Projected influence area of a single anchor
    /// </summary>
    public class Geometry1706511
    {
        private readonly IEnumerable<PointXY> ap;

        public Variable<Length> CNa { get; set; }
        public Boundry Substrate { get; set; }

        public Variable<Area> Ana { get; private set; }

        public Inequality1706511 CheckAnaLimit { get; private set; }

        public Geometry1706511(
            Variable<Length> cNa,
            Variable<Area> anao,
            Boundry edges,
            IEnumerable<PointXY> anchors)
        {
            CNa = cNa;
            Substrate = edges;

            Ana = ACI_ANa;
            Ana.Value = Area.Zero;
            // The anchor sequence is kept for Evaluate, and it is also counted for the check.
            ap = anchors;
            
            Evaluate();

            CheckAnaLimit = new Inequality1706511(Ana, anao, anchors.Count());

        }

        protected void Evaluate()
        {
            Ana.Value = Projections.ComputeProjectionAreaRectilinear(CNa.Value, ap, Substrate);
        }

    } // ENd of Class File
}
