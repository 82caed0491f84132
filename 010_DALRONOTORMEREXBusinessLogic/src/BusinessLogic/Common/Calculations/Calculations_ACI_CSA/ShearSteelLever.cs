/*
 * Checks anchor shear with lever-arm bending when the fixture stands off the concrete. For each
 * anchor, Calculate forms a bending resistance from the elastic section value and ultimate
 * strength and reduces it by the anchor's axial load relative to the given Capacity. It divides
 * that by the lever arm from ComputeLengthArm to get a shear resistance, and the anchor with the
 * highest ratio of shear to resistance governs. The caller supplies capacity, area, ultimate
 * strength and phi, and the constructor runs Calculate once. When an early return applies, result
 * keeps its defaults.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA
{
    [Serializable]
    public class ShearSteelLever : INotifyPropertyChanged
    {
        #region FIELDS
        private readonly Design design;
        private readonly Force force;
        public SteelLever result;
        #endregion

        #region EVENTS
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region CONSTRUCTORS
        public ShearSteelLever(Design design, Force force, double Capacity, double FAseV, double FutaV, double PhiSteel)
        {
            this.design = design;
            this.force = force;
            result = new SteelLever();

            Calculate(Capacity, FAseV, FutaV, PhiSteel);
        }
        #endregion

        #region METHODS
        public void Calculate(double Capacity, double FAseV, double FutaV, double PhiSteel)
        {
            double Elastic;
            int GoverningAnchor = 0;

            double ArmLength = 0.0;
            double Demand = 0.0;
            double Cap = 0.0;
            double DCR = 0.0;

            double DCRmax = 0.0;
            List<double> M0RKSor = new List<double>();
            // The four lists are sized to the anchor count so they can be indexed per anchor, with
            // the same indices used for force.Nz and force.V.
            for (int i = 0; i < design.Anchor.Count; i++)
            {
                M0RKSor.Add(0.0);
            }

            List<double> MRKSor = new List<double>();
            for (int i = 0; i < design.Anchor.Count; i++)
            {
                MRKSor.Add(0.0);
            }

            List<double> VRKSor = new List<double>();
            for (int i = 0; i < design.Anchor.Count; i++)
            {
                VRKSor.Add(0.0);
            }

            List<double> DCRor = new List<double>();
            for (int i = 0; i < design.Anchor.Count; i++)
            {
                DCRor.Add(0.0);
            }

            // No bending check applies, and result is left unchanged, in three cases: there is no
            // standoff; standoff type 2 is no taller than half the anchor diameter or half the
            // nominal diameter; or the classification does not allow bending.
            if (!design.Fixture.HasStandoff) return;

            if (design.Fixture.Standoff == 2 && design.Fixture.Height <= 0.5 * design.Anchor.Attributes.AnchorDiameter)
            {
                return;
            }
            else if (design.Fixture.Standoff == 2 && design.Fixture.Height <= 0.5 * design.Anchor.Attributes.DiameterNominal)
            {
                return;
            }

            if (!design.Anchor.Classification.AllowBending) return;

            Elastic = GeneralRequirements.ComputeElastic(FAseV);
            ArmLength = ComputeLengthArm();

            for (int i = 0; i < design.Anchor.Count; i++)
            {
                // Characteristic bending resistance is 1.2 times the elastic section value times
                // ultimate strength (metric: mm3 x MPa = N mm, in kN mm as the loads are in kN).
                M0RKSor[i] = 1.2 * Elastic * FutaV / Constants.MetricKiloFactor();

                if (Capacity == 0)
                {
                    MRKSor[i] = M0RKSor[i];
                }
                else
                {
                    // For example, M0 100, Nz 2 and Capacity 10 give 100 × (1 − 0.2) = 80. A zero
                    // Capacity skips the reduction.
                    MRKSor[i] = M0RKSor[i] * (1 - force.Nz[i] / Capacity);
                }

                // For example, Restraint 2, MRKS 80 and an arm of 40 give VRKS 4, and a shear of 2
                // then gives a ratio of 0.5.
                VRKSor[i] = (design.Fixture.Restraint * MRKSor[i]) / ArmLength;
                DCRor[i] = force.V[i] / VRKSor[i];
                // A zero VRKS makes the ratio infinite. Such a ratio is kept out of DCRmax so the
                // other anchors can still govern.
                if (!double.IsInfinity(DCRor[i]))
                {
                    DCRmax = Math.Max(DCRmax, DCRor[i]);
                }

                // Ties go to the later anchor. GoverningAnchor stays 0 if no anchor has a positive ratio.
                if (DCRmax == DCRor[i])
                {
                    GoverningAnchor = i;
                }
            }

            // The governing anchor's capacity is its VRKS times PhiSteel, and an infinite ratio is
            // reported as 0.
            Demand = force.V[GoverningAnchor];
            Cap = VRKSor[GoverningAnchor] * PhiSteel;
            DCR = Demand / Cap;
            if (double.IsInfinity(DCR))
            {
                DCR = 0;
            }

            result.Elastic = Elastic;
            result.Restraint = design.Fixture.Restraint;
            result.ArmLength = ArmLength;
            result.M0RKS = M0RKSor[GoverningAnchor];
            result.MRKS = MRKSor[GoverningAnchor];
            result.VRKS = VRKSor[GoverningAnchor];
            result.PhiSteel = PhiSteel;
            result.Demand = Demand;
            result.Capacity = Cap;
            result.DCR = DCR;
        }
        /// <summary>
        /// The arm is fixture height plus half the fixture thickness plus the spalling factor times
        /// a diameter. The diameter is AnchorDiameter for group 1, the insert's nominal diameter
        /// for groups 2 and 3, and DiameterNominal when AnchorDiameter is not positive; other
        /// groups add nothing. For example, height 10, thickness 6, factor 0.5 and diameter 8 give
        /// 10 + 3 + 4 = 17.
        /// </summary>
        private double ComputeLengthArm()
        {
            double Result = 0.0;
            double CV2 = 0.0;
            double SpallingFactor = ComputeSpallingFactor();
            double Diff = 0.0;

            if (design.Anchor.Attributes.AnchorDiameter > 0)
            {
                if (design.Anchor.Classification.AnchorGroupId == 1)
                {
                    Diff = SpallingFactor * design.Anchor.Attributes.AnchorDiameter;
                }
                else if (design.Anchor.Classification.AnchorGroupId == 2 ||
                         design.Anchor.Classification.AnchorGroupId == 3)
                {
                    Diff = SpallingFactor * design.Anchor.Insert.DiameterNominal;
                }

                CV2 = design.Fixture.Height + design.Fixture.Thickness / 2.0 + Diff;
            }
            else
            {
                Diff = SpallingFactor * design.Anchor.Attributes.DiameterNominal;
                CV2 = design.Fixture.Height + design.Fixture.Thickness / 2.0 + Diff;
            }

            Result = CV2;
            // Stores the product of factor and diameter, not the factor itself.
            result.SpallingFactor = Diff;

            return Result;
        }
        /// <summary>
        /// Returns 0.5, or 0 when the fixture's Standoff is 5.
        /// </summary>
        public double ComputeSpallingFactor()
        {
            double Result = 0.5;
            if (design.Fixture.Standoff == 5)
            {
                Result = 0;
            }

            return Result;
        }
        public void RaisePropertyChanged(String propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        #endregion
    }
}
