using DALRONO.TORMEREX.Data.Models.Messages;
using System;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    /**
     * <summary>
     * ACI 318-19 Chapter 19: Concrete Design Requirements.
     * </summary>
     */
    public static class ACI31819CH19
    {
        /**
         * <summary>ACI 318-19 19.1.1.</summary>
         */
        public static Remark RemarkOn1911() => new Remark();

        /**
         * <summary>ACI 318-19 19.12.</summary>
         */
        public static Remark RemarkOn1912() => new Remark();

        /**
         * <summary>ACI 318-19 19.2.1.1.</summary>
         */
        public static Pressure GetMinCompressiveStrengthForApplication(string applicaiton)
        {
            // The match is exact and case-sensitive, so any typo or changed wording in the input
            // falls to default and is rejected.
            switch (applicaiton)
            {
                // The case labels contain spelling errors that callers have to reproduce exactly,
                // for example "drived" and "orther".
                case "precast-prestressed driven piles":
                case "Special structural walls with Grade 100 Reinforcement":
                    return Pressure.FromPoundsForcePerSquareInch(5000);
                case "precast-nonprestressed drived piles drilled shafts":
                    return Pressure.FromPoundsForcePerSquareInch(4000);
                case "Special moment frames, special structural walls with Grade 60 or 80 Reinforcement":
                case "Foundations for structures assigned to SDC D, E, F, orther than residential and utility used and occupancy classificaiton with stud bearing wall construction two stories or less.":
                    return Pressure.FromPoundsForcePerSquareInch(3000);
                case "General":
                case "Foundations for residential and utility use and occupancy classification with stud bearing wall construction two stories or less assigned to SDC D, E, F":
                    return Pressure.FromPoundsForcePerSquareInch(2500);
                default:
                    // Unknown applications are rejected so that no minimum is under-specified.
                    throw new ArgumentException("Unrecognized application.", nameof(applicaiton));
            }
        }

        /**
         * <summary>ACI 318-19 19.2.1.2.</summary>
         */
        public static Remark RemarkOnSpecifiedConcreteMixtureProportion()
        {
            return new Remark()
            {
                Statement = "The specified compressive strength shall be used for proportioning of concrete mixtures and for testing and acceptance of concrete.",
                Reference = "ACI 318-19 19.2.1.2",
            };
        }

        /**
         * <summary>ACI 318-19 19.2.1.3.</summary>
         */
        public static Remark RemarkOnSpecifiedConcreteStrengthTests()
        {
            return new Remark()
            {
                Statement = "f'c shall be based on the 28-day tests.",
                Reference = "ACI 318-19 19.2.1.3",
            };
        }

        /**
         * <summary>ACI 318-19 19.2.1.3.</summary>
         */
        public static Pressure ComputeModulusOfElasticityConcrete(Pressure rootFpc, Density wc)
        {
            // The start of the density range is inclusive; below 90 pcf the method returns zero
            // and does not throw.
            var equilbirum_range_start = Density.FromPoundsPerCubicFoot(90);
            // Above 160 pcf the method switches to the normal-weight constant, so the result no
            // longer depends on wc.
            var equilbrium_range_end = Density.FromPoundsPerCubicFoot(160);
            // A zero modulus means out of range; callers must check for it before dividing by it.
            if (wc < equilbirum_range_start)
                return Pressure.Zero;
            return (wc > equilbrium_range_end)
                ? ComputeModulusOfElastcityB(rootFpc)
                : ComputeModulusOfElastcityA(rootFpc, wc);
        }

        private static Pressure ComputeModulusOfElastcityA(Pressure rootFpc, Density wc)
        {
            // rootFpc is expected to already be √f'c as a Pressure, and only the 33·wc^1.5 part is
            // applied here. For example, wc = 145 pcf and rootFpc = 63.25 give 145^1.5 × 33 ×
            // 63.25 ≈ 3.65e6 in the units of rootFpc.
            return Math.Pow(wc.PoundsPerCubicFoot, 1.5) * 33 * rootFpc;
        }

        private static Pressure ComputeModulusOfElastcityB(Pressure rootFpc)
        {
            // For example, rootFpc = 63.25 gives 57000 × 63.25 ≈ 3.61e6. Unlike the A formula,
            // this value does not change with density.
            return 57000 * rootFpc;
        }

        /**
         * <summary>Units are ACI 318-19 19.2.3.1.</summary>
         */
        public static Pressure ComputeModulusOfRupture(double lambda, Pressure rootFpc)
        {
            // For example, lambda = 1 and rootFpc = 63.25 give 7.5 × 63.25 ≈ 474 in the units of
            // rootFpc.
            return 7.5 * lambda * rootFpc;
        }

        /**
         * <summary>
         * - ACI 318-19 R19.2.4.2.
         * - See ACI 318-19 SP-17.10.4.3.
         * </summary>
         */
        public static double ComputeLambdaOnEquilibriumDensity(Density wc)
        {
            // The lower bound is inclusive, so exactly 100 pcf gives 0.75.
            var lower_bound = Density.FromPoundsPerCubicFoot(100);
            // Between the bounds lambda = 0.0075·wc; for example, 120 pcf gives 0.9 and 135 pcf
            // gives 1.0125, which is then capped to 1.0.
            var higher_bound = Density.FromPoundsPerCubicFoot(135);
            // If the concrete weight is lower than or equal to 100 lb/ft3, then <b>1 = 0.75</b>.
            if (wc <= lower_bound)
                return 0.75;
            // If the concrete weight is higher than 135 lb/ft3, then <b>1 = 1</b>.
            if (wc > higher_bound)
                return 1.0;
            // Otherwise,
            var lambda_value = 0.0075 * wc.PoundsPerCubicFoot;
            // if lambda is more than 1; make 1.
            return lambda_value > 1.0 ? 1.0 : lambda_value;
        }

        /**
         * <summary>
         * - ACI 318-19 R19.2.4.2.
         * - See ACI 318-19 SP-17.10.4.3.
         * <para>Compute linear-extrapolation result from shear/flexural strength reduction FBY VOL OF CONCRETE.</para>
         * <para>100% OVEN-DRY WEIGHT OF ACTUAL BATCHES OR TRAIL MIXTURES CAST WITH THE SAME MATERIALS AND STRENGTH
         * AS THE CONCRETE UNDER CONSIDERTATION.</para>
         * </summary>
         * <param name="Concreteweight"> Values for this parameter must be one of following: <code>FA-1-A</code>, <code>FA-1-B</code>, 
         * <code>FA-2-A</code>, <code>FA-2-B</code>, <code>FA-2-C-1</code>, <code>FA-2-C-2</code>, <code>FA-3-A</code>, or <code>FA-3-B</code>.
         * </param>
         */
        public static double GetLambdaLW(string Concreteweight)
        {
            // The Concreteweight argument is ignored and 0.0 is always returned, so multiplying by
            // this zeroes strength.
            return 0.0;
        }

        /**
         * <summary>
         * - ACI 318-19 R19.2.4.2.
         * - See ACI 318-19 SP-17.10.4.2.
         * <para>Four-term Analytical-Lambda Factor for shear/flexural strength reduction.</para>
         * <para>IF it is DENSE/STANDARD concrete, return 1.</para>
         * <para>IF not, return 0.75 REPRESENTING SAND-LIGHTWEIGHT (SLW)/ALL-LIGHTWEIGHT (FLW) CONCRETE.</para>
         * </summary>
         * <param name="isNormalweight">True for DENSE/STANDARD concrete.</param>
         */
        public static double GetLambdaSimple(bool isNormalweight)
        {
            return isNormalweight ? 1.0 : 0.75;
        }

        /**
         * <summary>Freeze/Thaw sensitivity classes.</summary>
         */
        public enum ConcreteFreezeThawClass { F0, F1, F2, F3 }

        /**
         * <summary>Freeze/Thaw sensitivity classes.</summary>
         */
        public static Pressure GetMinimumConcreteStrengthForFreezeThaw(ConcreteFreezeThawClass cftc)
        {
            // The class argument is ignored, so every class gives a zero minimum strength.
            return Pressure.Zero;
        }

        /**
         * <summary>Sulfate sensitivity classes.</summary>
         */
        public enum ConcreteSulfateClass { S0, S1, S2, S3 }

        /**
         * <summary>Sulfate sensitivity classes.</summary>
         */
        public static Pressure GetMiniumumConcreteStrengthForSuflates(ConcreteSulfateClass csc)
        {
            return Pressure.Zero;
        }

        /**
         * <summary>Water contact sensitivity classes.</summary>
         */
        public enum ConcreteWaterContactClass { W0, W1, W2 }

        /**
         * <summary>Water contact sensitivity classes.</summary>
         */
        public static Pressure GetMinimumConcreteStrengthForWaterContact(ConcreteWaterContactClass cwcc)
        {
            return Pressure.Zero;
        }

        /**
         * <summary>Corrosion protecion classes.</summary>
         */
        public enum ConcreteCorrosionProtectionClass { C0, C1, C2 }

        /**
         * <summary>Corrositon classes.</summary>
         */
        public static Pressure GetMinimumConcreteStrengthForCorroison(ConcreteCorrosionProtectionClass ccpc)
        {
            return Pressure.Zero;
        }

        /**
         * <summary>ACI 318-19 19.2.4.1 through ACI 318-19 19.2.4.4.</summary>
         */
        public static double GetAirContentForConcrete(Length dagg, ConcreteFreezeThawClass cftc)
        {
            // Both arguments are ignored and 0 is always returned.
            return 0;
        }

        /**
         * <summary>ACI 318-19 19.3.1.1.</summary>
         */
        public static double GetAirContentForConcreteF1(Length dagg)
        {
            // A tolerance of 0.0001 inch lets sizes built from other units still match the
            // tabulated sizes.
            var err = Length.FromInches(0.0001);
            if (dagg.Equals(Length.FromInches(3.0 / 8), err)) return 6.0;
            if (dagg.Equals(Length.FromInches(1.0 / 2), err)) return 5.5;
            if (dagg.Equals(Length.FromInches(3.0 / 4), err)) return 5.0;
            if (dagg.Equals(Length.FromInches(1), err)) return 4.5;
            if (dagg.Equals(Length.FromInches(1.5), err)) return 4.5;
            if (dagg.Equals(Length.FromInches(2.0), err)) return 4.0;
            if (dagg.Equals(Length.FromInches(3), err)) return 3.5;
            // -1 marks an aggregate size not in the table; callers must check for it because it is
            // not a valid percentage.
            return -1;
        }

        /**
         * <summary>ACI 318-19 19.3.1.2.</summary>
         */
        public static double GetAirContentForConcreteF2F3(Length dagg)
        {
            var err = Length.FromInches(0.0001);
            if (dagg.Equals(Length.FromInches(3.0 / 8), err)) return 7.5;
            if (dagg.Equals(Length.FromInches(1.0 / 2), err)) return 7.0;
            if (dagg.Equals(Length.FromInches(3.0 / 4), err)) return 6.0;
            if (dagg.Equals(Length.FromInches(1), err)) return 6.0;
            if (dagg.Equals(Length.FromInches(1.5), err)) return 5.5;
            if (dagg.Equals(Length.FromInches(2.0), err)) return 5.0;
            if (dagg.Equals(Length.FromInches(3), err)) return 4.5;
            // The same -1 sentinel as the F1 table; sizes between the listed values are not
            // interpolated.
            return -1;
        }

        /**
         * <summary>ACI 318-19 19.3.3.2.</summary>
         */
        public static Remark RemarkForConcreteSampling()
        {
            return new Remark()
            {
                Statement = "Concrete shall be sampled in accordance with ASTM C172, and air concrete shall be measured in accordance with ASTM C231 or ASTM C173.",
                Reference = "ACI 318-19 19.3.3.2",
            };
        }

        /**
         * <summary>Types for shotcrete wet/dry mix.</summary>
         */
        public enum ShotecreteMix { DRY, WET }

        /**
         * <summary>ACI 318-19 19.3.3.3.</summary>
         */
        public static double GetAirContentForShotcrete(ConcreteFreezeThawClass cftc, ShotecreteMix scm)
        {
            // Both arguments are ignored and 0 is always returned.
            return 0;
        }

        /**
         * <summary>ACI 318-19 19.3.3.4.</summary>
         */
        public static Remark RemarkForShotcreteSamplingWetMix()
        {
            return new Remark()
            {
                Statement = "Wet-mix shotcrete shall be sampled in accordance with ASTM C172, and air content shall be measured in accordance with ASTM C231 or ASTM C173.",
                Reference = "ACI 318-19 19.3.3.4",
            };
        }

        /**
         * <summary>ACI 318-19 19.3.3.5.</summary>
         */
        public static Remark RemarkForShotcreteSamplingDryMix()
        {
            return new Remark()
            {
                Statement = "Dry-mix shotcrete shall be sampled an air content shall be measured as directed by the licensed design professional.",
                Reference = "ACI 318-19 19.3.3.5",
            };
        }
    }
}
