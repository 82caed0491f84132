/*
 * Computes the factor PsiEcNa along one axis for anchors given as (position, force) pairs.
 * Evaluate gets a moment arm and an eccentricity from the Spatial helpers and stores their
 * absolute difference in inches as EprimeN. It then applies 1 / (1 + EprimeN / CNa), capped at
 * 1.0. The constructor evaluates once, and Equation1706533 builds two of these, one per plan axis.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation1706531 : TEquation
    {
        public Variable<Length> CNa { get; set; }
        public Variable<Length> EprimeN { get; private set; }

        /// <summary>
        /// Keeps a reference to the caller's list, which Evaluate reads each time it runs.
        /// </summary>
        private readonly List<(Length X, Force F)> Anchors;

        public Variable<double> PsiEcNa { get; private set; }

        public Equation1706531(
            List<(Length X, Force F)> anchors,
            Variable<Length> cNa)
        {
            Reference = "17.6.5.3.1";

            PsiEcNa = ACI31819CH02.ACI_PsiecNa;
            PsiEcNa.Value = 0;

            EprimeN = ACI31819CH02.ACI_eNPrime;
            EprimeN.Value = Length.Zero;

            Anchors = anchors;
            CNa = cNa;

            DisplayArray = new Collection<TNotation>() { PsiEcNa, EprimeN, CNa };

            Evaluate(UnitSystem.Customary);
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                PsiEcNa.Value.ToString(units.PrecisionFactor),
                EprimeN.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionFactor),
                CNa.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }

        protected override string Formula(string[] s)
        {
            return s[0] + " = 1 / ( 1 + (" + s[1] + " / " + s[2] + ")) ≤ 1.0";
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            var MomentArms = Spatial.ComputeMomentArms(Anchors);
            var Eccentricity = Spatial.ComputeEccentricity(Anchors.Select(a => a.X));

            // Working in inches and taking the absolute value keeps EprimeN non-negative,
            // whichever of the two values is larger.
            EprimeN.Value = Length.FromInches(Math.Abs(MomentArms.Inches - Eccentricity.Inches));

            // Length over Length gives a double. Example: EprimeN = 2 in and CNa = 6 in give 1 /
            // (1 + 0.333) = 0.75.
            var psiECNa = 1 / (1 + EprimeN.Value / CNa.Value) ;

            PsiEcNa.Value = psiECNa > 1 ? 1 : psiECNa;
        }
    }
}
