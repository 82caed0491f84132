/*
 * Turns a ModelForcesAxial into a ResultForcesAxial. Assigning Condition stores the model and at
 * once rebuilds Result through ForceOld. Compute is a second path in the class: it checks the
 * input and raises STOP validations, then reduces the load to an axial force and two moments in
 * pound and inch units. It fills ForcePoints only when there is no net moment. The checks and
 * Compute share the condition field and the Result property.
 */
using System;
using DALRONO.TORMEREX.Data.Models.Messages;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Solvers.Forces.Axial
{
    public class SolverForcesAxial
    {
        
        private ModelForcesAxial condition;
        public ModelForcesAxial Condition
        {
            get => condition;
            // The solve runs on assignment only, so editing fields of the same model object later
            // leaves Result unchanged until Condition is assigned again.
            set
            {
                condition = value;
                ComputeForces();
            }
        }

        /// <summary>
        /// Null until Condition is first assigned.
        /// </summary>
        public ResultForcesAxial Result { get; private set; }

        private const double EPS = 1e-4;

        #region Vriables

        /// <summary>
        /// Axial force in pound-force and moments in pound-force-inch, written by Compute.
        /// </summary>
        private double Nzz, Mxx, Myy;
        private double ModularRatio;

        #endregion

        private void ComputeForces()
        {
            // ForceOld receives the model as given, and Result becomes whatever result it holds.
            var force = new ForceOld(condition);
            Result = force.Result;
        }

        private void Compute()
        {
            // A new result on each run, so validations and force points from an earlier call do
            // not carry over.
            Result = new ResultForcesAxial();

            if (Condition == null) return;

            CheckComputable();
            if (!Result.IsComputable) return;

            // Steel modulus over concrete modulus as a plain number, e.g. 29,000 ksi / 4,000 ksi =
            // 7.25.
            ModularRatio = condition.ElasticModulusSteel / condition.ElasticModulusConcrete;

            // The sign flips, so a positive Fz gives a negative Nzz, and the moments pick up Fz
            // times the load offset: Fz = 100 lbf at X = 2 in, Y = 3 in with no applied moments
            // gives Nzz = -100, Mxx = 300 and Myy = -200 lbf·in.
            Nzz = -Condition.Fz.PoundsForce;
            Mxx = condition.Mx.PoundForceInches + Condition.Fz.PoundsForce * condition.LoadingCoordinate.Y.Inches;
            Myy = condition.My.PoundForceInches - Condition.Fz.PoundsForce * condition.LoadingCoordinate.X.Inches;

            // Only load with no net moment (both moments within 1e-5) is resolved; any other
            // combination leaves IsResolved false and ForcePoints empty.
            if (Nzz <= 0)
            {
                if (Math.Abs(Mxx) <= 0.00001 && Math.Abs(Myy) <= 0.00001)
                {
                    Result.IsResolved = true;
                    Result.IsNonZero = true;

                    // Fz is split evenly, e.g. 300 lbf over three anchors gives 100 lbf each; with
                    // no anchors the divisor falls back to 1 so nothing divides by zero, and the
                    // loop adds no entries.
                    var f = condition.Fz / (condition.AnchorCoordinates.Count == 0 ? 1 : condition.AnchorCoordinates.Count);
                    foreach (var p in Condition.AnchorCoordinates)
                    {
                        // Dictionary.Add throws if two anchor points compare equal as keys.
                        Result.ForcePoints.Add(p, f);
                    }
                }
            }
            else if (Math.Abs(Mxx) <= 0.00001 && Math.Abs(Myy) <= 0.00001)
            {
                Result.IsResolved = true;
                Result.IsNonZero = false;
                foreach (var p in Condition.AnchorCoordinates)
                {
                    Result.ForcePoints.Add(p, Force.Zero);
                }
            }
        }

        private void CheckComputable()
        {
            // Each failed check adds one STOP validation; this method only ever sets IsComputable
            // to true.
            if (!CheckForNonZeroLoading()) { Result.Validations.Add(ValidationForZeroLoading()); }
            if (CheckForMultiAnchorNoBaseplate()) { Result.Validations.Add(ValidationForMultiAnchorNoBaseplate()); }
            if (CheckForNoBaseplateAndNonZeroMoment(condition.Mx)) { Result.Validations.Add(ValidationForNoBaseplateAndMomentX()); }
            if (CheckForNoBaseplateAndNonZeroMoment(condition.My)) { Result.Validations.Add(ValidationForNoBaseplateAndMomentY()); }
            if (Result.Validations.Count == 0) { Result.IsComputable = true; }
        }

        /// <summary>
        /// Only a positive Fz counts as loading, so a negative Fz with zero moments is reported as
        /// no applied loading.
        /// </summary>
        private bool CheckForNonZeroLoading() => condition.Fz > Force.Zero || condition.Mx != Torque.Zero || condition.My != Torque.Zero;
        private bool CheckForMultiAnchorNoBaseplate() => !Condition.HasFixture && Condition.AnchorCoordinates.Count > 1;
        /// <summary>
        /// Tests the applied Mx or My as given, not the moments shifted by the load offset.
        /// </summary>
        private bool CheckForNoBaseplateAndNonZeroMoment(Torque moment) => !Condition.HasFixture && moment != Torque.Zero;
        /// <summary>
        /// Each builder returns a new non-ignorable STOP validation with code MISS, a fixed
        /// reference and a fixed statement.
        /// </summary>
        private static Validation ValidationForZeroLoading() => new Validation()
        {
            Ignorable = false,
            Code = ValidationCode.MISS,
            Type = ValidationType.STOP,
            Reference = "Help for Anchorage Design",
            Statement = "No Applied Loading.",
        };

        private static Validation ValidationForMultiAnchorNoBaseplate() => new Validation()
        {
            Ignorable = false,
            Code = ValidationCode.MISS,
            Type = ValidationType.STOP,
            Reference = "Help for Anchorage Design",
            Statement = "A baseplate is required for design of installations with multiple anchors.",
        };

        private static Validation ValidationForNoBaseplateAndMomentX() => new Validation()
        {
            Ignorable = false,
            Code = ValidationCode.MISS,
            Type = ValidationType.STOP,
            Reference = "Help for Anchorage Design",
            Statement = "A baseplate is required to resist the overturning moment about the X-axis.",
        };

        private static Validation ValidationForNoBaseplateAndMomentY() => new Validation()
        {
            Ignorable = false,
            Code = ValidationCode.MISS,
            Type = ValidationType.STOP,
            Reference = "Help for Anchorage Design",
            Statement = "A baseplate is required to resist the overturning moment about the Y-axis.",
        };
    }
}
