/*
 * Computes the eccentricity modification factor ψec,N for a group of tension anchors.
 * Equation1706233 takes anchor positions with their forces and derives an eccentricity along X and
 * along Y. Each is the absolute gap between a force-based moment arm and a position-based value,
 * both from Spatial. It then builds one Equation1706231 per axis, which turns its eccentricity
 * into a factor no greater than 1.0. The group factor is the product of the two axis factors. The
 * axis objects are rebuilt on every evaluation, so references held to an earlier AxisX or AxisY go
 * stale.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// Eq(17.6.2.3.1): psi_ec,N
    /// </summary>
    public class Equation1706231 : TEquation
    {
        public Variable<Length> EprimeN { get; set; }
        public Variable<Length> Hef { get; set; }

        // Variables for display
        private const double C1 = 1.0;
        private const double C15 = 1.5;
        public Variable<double> PsiEcN { get; private set; }


        public Equation1706231(Variable<Length> eprimeN, Variable<Length> hef, string axis)
        {
            Reference = "17.6.2.3.1";

            PsiEcN = ACI_PsiecN;
            // The axis label is appended so the X and Y factors of a group can be told apart in
            // output.
            PsiEcN.Notation = "Ψec,N" + axis;
            PsiEcN.NotationHTML = "<em>Ψ<sub>ec,N" + axis + "</sub></em>";
            PsiEcN.Value = 0.0;

            EprimeN = eprimeN;
            Hef = hef;

            DisplayArray = new Collection<TNotation>
            {
                PsiEcN,
                EprimeN,
                Hef
            };

            Evaluate(UnitSystem.Customary);
        }


        /// <summary>
        /// Formats the value computed at construction. Nothing here evaluates again, so later
        /// changes to the inputs do not show.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new[]
            {
                PsiEcN.Value.ToString(units.PrecisionFactor),
                EprimeN.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionFactor),
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
            });
        }


        protected override string Formula(string[] s)
        {
            // C1 prints as 1 and C15 as 1.5, giving text such as Ψec,NX = 1 ∕ (1 + (3.00 ∕ (1.5 ∙
            // 6.00))).
            return string.Format("{0} = {1:F0} ∕ ({2:F0} + ({3} ∕ ({4:F1} ∙ {5})))", s[0], C1, C1, s[1], C15, s[2]);
        }


        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Dividing one Length by another gives a plain ratio. Example: e'N 3 in and hef 6 in
            // give 1 / (1 + 3 / 9) = 0.75.
            var ecn = 1 / (1 + EprimeN.Value / (C15 * Hef.Value));

            // The cap holds the factor at 1.0 when e'N is negative and the raw ratio would exceed
            // it.
            PsiEcN.Value = Math.Min(ecn, 1.0);
        }
    }


    /// <summary>
    /// Eq(17.6.2.3.3): psi_ec,N
    /// </summary>
    public class Equation1706233 : TEquation
    {
        public Variable<Length> Hef { get; set; }
        public Equation1706231 AxisX { get; private set; }
        public Equation1706231 AxisY { get; private set; }
        public Variable<double> PsiEcN { get; private set; }


        /// <summary>
        /// Keys are anchor positions and values are the force on each. The dictionary is held by
        /// reference, so edits made to it later affect the next evaluation.
        /// </summary>
        private readonly Dictionary<PointXY, Force> Anchors;


        public Equation1706233(Dictionary<PointXY, Force> anchors, Variable<Length> hef)
        {
            Reference = "17.6.2.3.3";

            PsiEcN = ACI_PsiecN;
            PsiEcN.Value = 0.0;

            Hef = hef;

            Anchors = anchors;

            // All the work runs at construction; Evaluate does not read the unit system argument.
            Evaluate(UnitSystem.None);
        }


        protected override void Evaluate(UnitSystem unitSystem)
        {
            // We have to calculate the x axis results using the x-values
            var x = Spatial.ComputeMomentArms(Anchors.Select(p => (p.Key.X, p.Value)).ToList());
            var y = Spatial.ComputeMomentArms(Anchors.Select(p => (p.Key.Y, p.Value)).ToList());

            var ax = Spatial.ComputeEccentricity(Anchors.Select(p => p.Key.X));
            var ay = Spatial.ComputeEccentricity(Anchors.Select(p => p.Key.Y));

            // Each eccentricity is an absolute distance in inches, so the side of the reference
            // value the load falls on does not change the factor.
            var ecxx = Length.FromInches(Math.Abs(x.Inches - ax.Inches));
            var ecxy = Length.FromInches(Math.Abs(y.Inches - ay.Inches));

            var eprimeNx = new Variable<Length> { Value = ecxx, Notation = "e'N", NotationHTML = "<em>e'<sub>Nx</sub></em>", Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Inch}" };
            var eprimeNy = new Variable<Length> { Value = ecxy, Notation = "e'N", NotationHTML = "<em>e'<sub>Nx</sub></em>", Defintion = $"..TODO.., {UnitsNet.Units.LengthUnit.Inch}" };
            // Both axes share the same hef Variable. Each new Equation1706231 evaluates in its own
            // constructor, so its PsiEcN is ready to multiply. Example: 0.75 along X and 0.90
            // along Y give 0.675.
            AxisX = new Equation1706231(eprimeNx, Hef, "X");
            AxisY = new Equation1706231(eprimeNy, Hef, "Y");

            PsiEcN.Value = AxisX.PsiEcN.Value * AxisY.PsiEcN.Value;


            // Rebuilt here rather than in the constructor because it has to point at the axis
            // objects just created.
            DisplayArray = new Collection<TNotation>
            {
                PsiEcN,
                AxisX.PsiEcN,
                AxisY.PsiEcN
            };
        }


        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new[]
            {
                PsiEcN.Value.ToString(units.PrecisionFactor),
                AxisX.PsiEcN.Value.ToString(units.PrecisionFactor),
                AxisY.PsiEcN.Value.ToString(units.PrecisionFactor)
            });
        }

        protected override string Formula(string[] s)
        {
            return s[0] + " = " + s[1] + " ∙ " + s[2];
        }


        public override (string, string) GetDisplayBlockHTML(TDesignUnits units, int index, out int next)
        {
            return base.GetDisplayBlockHTML(units, index, out next);
        }

    }
}
