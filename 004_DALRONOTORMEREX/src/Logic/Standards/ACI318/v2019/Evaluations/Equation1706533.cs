/*
 * Combines per-axis eccentricity factors for anchors keyed by XY point. Evaluate projects each
 * point onto X and onto Y, builds one Equation1706531 per axis with the same CNa, and multiplies
 * their PsiEcNa values. The axis equations exist only after Evaluate, so the display list is built
 * there rather than in the constructor. DisplayWithValues reads AxisX and AxisY, so Evaluate must
 * have run first.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation1706533 : TEquation
    {
        public Variable<Length> CNa { get; set; }

        public Equation1706531 AxisX { get; private set; }

        public Equation1706531 AxisY { get; private set; }

        private readonly Dictionary<PointXY, Force> Anchors;

        public Variable<double> PsiEcNa { get; private set; }

        public Equation1706533(
            Dictionary<PointXY, Force> anchors,
            Variable<Length> cNa)
        {
            Reference = "17.6.5.3.3";

            PsiEcNa = ACI31819CH02.ACI_PsiecNa;
            PsiEcNa.Value = 0;

            Anchors = anchors;
            CNa = cNa;

            Evaluate(UnitSystem.None);
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                PsiEcNa.Value.ToString(units.PrecisionFactor),
                AxisX.PsiEcNa.Value.ToString(units.PrecisionFactor),
                AxisY.PsiEcNa.Value.ToString(units.PrecisionFactor)
            });
        }

        protected override string Formula(string[] s)
        {
            return s[0] + " = " + s[1] + " ∙ " + s[2];
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Each run builds fresh per-axis equations, which evaluate in their own constructors;
            // each anchor's force travels with its projected coordinate.
            AxisX = new Equation1706531(Anchors.Select(a => (a.Key.X, a.Value)).ToList(), CNa);
            AxisY = new Equation1706531(Anchors.Select(a => (a.Key.Y, a.Value)).ToList(), CNa);

            // Example: an X factor of 0.75 and a Y factor of 0.9 give PsiEcNa = 0.675.
            PsiEcNa.Value = AxisX.PsiEcNa.Value * AxisY.PsiEcNa.Value;

            DisplayArray = new Collection<TNotation>() { PsiEcNa, AxisX.PsiEcNa, AxisY.PsiEcNa };
        }

        public override (string, string) GetDisplayBlockHTML(TDesignUnits units, int index, out int next)
        {
            return base.GetDisplayBlockHTML(units, index, out next);
        }
    }
}
