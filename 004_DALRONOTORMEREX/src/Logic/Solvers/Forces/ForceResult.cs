/*
 * Turns a pair of axial and shear load inputs into per-anchor forces and renders them as one HTML
 * table. Assigning Condition runs both solvers at once and keeps their results. Changing the inner
 * models afterwards does not rerun them, so the results match the inputs only as of that
 * assignment. DisplayHTML then reads those results by the axial anchor points.
 */
using System.Collections.Generic;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Solvers.Forces.Axial;
using DALRONO.TORMEREX.Logic.Solvers.Forces.Shear;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Solvers.Forces
{
    public class ForceResult : IDisplayable
    {
        private ConditionForces condition;
        public ConditionForces Condition
        {
            get { return condition; }
            set
            {
                condition = value;
                // Recomputes on every set, including a set to null, which leaves empty results
                // rather than null ones.
                Compute();
            }
        }

        public ResultForcesAxial Axial { get; private set; }

        public ResultForcesShear Shear { get; private set; }

        public string DisplayHTML(TDesignUnits units)
        {
            // Any missing input or result gives an empty string rather than a partial table.
            if (Axial == null || Shear == null || condition == null || condition.Axial == null || condition.Shear == null)
            {
                return "";
            }

            var output = @$"<table><thead><tr><th colspan=""2"">Point</th><th colspan=""1"">Axial</th><th colspan=""5"">Shear</th></tr><tr><th>X</th><th>Y</th><th>N</th><th>V</th><th>V<sub>x</sub></th><th>V<sub>y</sub></th></tr></thead><tbody>";

            // Rows follow the axial anchor list, and each point is looked up in both result
            // dictionaries by reference, since PointXY has no equality override. A point missing
            // from either dictionary throws KeyNotFoundException. The ShearPoints items fill the V
            // (net), Vx and Vy columns in that order.
            foreach (var point in condition.Axial.AnchorCoordinates)
            {
                output += @$"<tr><td class=""ForceCell"">{point.X.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)}</td><td class=""ForceCell"">{point.Y.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)}</td><td class=""ForceCell"">{Axial.ForcePoints[point].ToUnit(units.MeasureForce).ToString(units.PrecisionForce)}</td><td class=""ForceCell"">{Shear.ShearPoints[point].Item1.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)}</td><td class=""ForceCell"">{Shear.ShearPoints[point].Item2.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)}</td><td class=""ForceCell"">{Shear.ShearPoints[point].Item3.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)}</td></tr>";
            }

            output += "</tbody></table>";

            return output;
        }

        /// <summary>
        /// The forces are shown as one table, so they add no data variables of their own.
        /// </summary>
        public Dictionary<int, DataVar> GetDataVars(TDesignUnits units)
        {
            return [];
        }

        ///<inheritdoc/>
        public void SetDisplayValues(TDesignUnits units)
        {
        }

        private void Compute()
        {
            if (condition == null || condition.Axial == null || condition.Shear == null)
            {
                // Empty results are stored instead of null.
                Axial = new ResultForcesAxial();
                Shear = new ResultForcesShear();
                return;
            }
            // Each solver computes as soon as its Condition is set, so Result is ready on the next
            // lines.
            var solverAxial = new SolverForcesAxial() { Condition = condition.Axial };
            var solverShear = new SolverForcesShear() { Condition = condition.Shear };
            Axial = solverAxial.Result;
            Shear = solverShear.Result;
        }
    }
}
