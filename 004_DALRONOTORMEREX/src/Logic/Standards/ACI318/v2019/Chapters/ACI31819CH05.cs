/*
 * Encodes the ACI 318-19 chapter 5 load-combination rules. Remark properties hold clause text and
 * a reference, and small functions return single load factors chosen from flags, enums or a
 * character. CreateLoadCombinations builds the section 5.3.1 combinations as LoadCombination
 * objects that map each LoadComponent to its factor. ComputeRequiredStrengths is the only member
 * that uses another member of this class: it rebuilds that list, applies every combination to
 * caller-supplied per-component resultants and returns each factored total keyed by its Definition
 * string. Every property read and method call builds new objects, so the class keeps no state and
 * call order does not matter.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Conditions.Actions;
using DALRONO.TORMEREX.Data.Models.Messages;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters
{
    /**
     * <summary>
     * ACI 318-19 Chapter 5: Load Combinations.
     * <para>- Obtains load combinations during design for prescribed applied loads.</para>
     * </summary>
     */
    public static class ACI31819CH05
    {
        /**
         * <summary>ACI 318-19 5.2.1.</summary>
         */
        public static Remark RemarkOnScopeOfLoadCombinations => new Remark()
        {
        };

        /**
         * <summary>ACI 318-19 5.2.1.3.</summary>
         */
        public static Remark RemarkOnLoadsInclude => new Remark()
        {
            Statement = "Loads shall include self-weight; applied loads; and effects " +
            "of prestressing earthquakes, restraint of volume change, and differential settlement",
            Reference = "ACI 318-19 5.2.1"
        };

        /**
         * <summary>ACI 318-19 5.2.2.</summary>
         */
        public static Remark RemarkOnBuildingCode => new Remark()
        {
            Statement = "Loads and Seismic Design Categories (SDCs) shall be in accordance with general building code, " +
            "or determined by the building offical.",
            Reference = "ACI 318-19 5.2.2",
        };

        /**
         * <summary>ACI 318-19 5.2.3.</summary>
         */
        public static Remark RemarkOnLiveLoads => new Remark()
        {
            Statement = "Live load reductions shall be permitted in accordance with the general building code or, " +
            "in the absence of a general building code, in accordance with ASCE/SEI 7",
            Reference = "ACI 318-19 5.2.3",
        };

        /**
         * <summary>ACI 318-19 5.3.1.</summary>
         */
        public static List<LoadCombination> CreateLoadCombinations(LoadCombinationModifiers mods)
        {
            // A new list is built on each call and filled in the order below, 5.3.1a through
            // 5.3.1g with 16 entries, and ComputeRequiredStrengths visits the combinations in that
            // same order.
            var combinations = new List<LoadCombination>();

            // Each block assigns a fresh LoadCombination before setting its fields, so rebinding
            // combo for the next block leaves entries already added untouched.
            var combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1a";
            combo.Definition = "U = 1.4 ∙ D";
            // Factors lists only the components in this combination; components left out, such as
            // L here, add nothing when ComputeRequiredStrengths sums the terms.
            combo.Factors = new Dictionary<LoadComponent, double>() { { LoadComponent.D, 1.4 }, };
            combinations.Add(combo);

            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1b";
            // 5.3.1b is split into three entries, one for each of Lr, S and R at 0.5, all with the
            // same 1.2 D and 1.6 L.
            combo.Definition = "U = 1.2 ∙ D + 1.6 ∙ L + 0.5 ∙ Lr";
            combo.Factors = new Dictionary<LoadComponent, double>() { { LoadComponent.D, 1.2 }, { LoadComponent.L, 1.6 }, { LoadComponent.Lr, 0.5 } };
            combinations.Add(combo);

            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1b";
            combo.Definition = "U = 1.2 ∙ D + 1.6 ∙ L + 0.5 ∙ S";
            combo.Factors = new Dictionary<LoadComponent, double>() { { LoadComponent.D, 1.2 }, { LoadComponent.L, 1.6 }, { LoadComponent.S, 0.5 } };
            combinations.Add(combo);

            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1b";
            combo.Definition = "U = 1.2 ∙ D + 1.6 ∙ L + 0.5 ∙ R";
            combo.Factors = new Dictionary<LoadComponent, double>() { { LoadComponent.D, 1.2 }, { LoadComponent.L, 1.6 }, { LoadComponent.R, 0.5 } };
            combinations.Add(combo);

            // 5.3.1c expands to six entries: 1.6 on one of Lr, S or R, paired with either 1.0 L or
            // 0.5 W.
            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1c";
            combo.Definition = "U = 1.2 ∙ D + 1.6 ∙ Lr  + 1.0 ∙ L";
            combo.Factors = new Dictionary<LoadComponent, double>() { { LoadComponent.D, 1.2 }, { LoadComponent.Lr, 1.6 }, { LoadComponent.L, 1.0 } };
            combinations.Add(combo);

            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1c";
            combo.Definition = "U = 1.2 ∙ D + 1.6 ∙ Lr  + 0.5 ∙ W";
            combo.Factors = new Dictionary<LoadComponent, double>() { { LoadComponent.D, 1.2 }, { LoadComponent.Lr, 1.6 }, { LoadComponent.W, 0.5 } };
            combinations.Add(combo);

            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1c";
            combo.Definition = "U = 1.2 ∙ D + 1.6 ∙ S  + 1.0 ∙ L";
            combo.Factors = new Dictionary<LoadComponent, double>() { { LoadComponent.D, 1.2 }, { LoadComponent.S, 1.6 }, { LoadComponent.L, 1.0 } };
            combinations.Add(combo);

            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1c";
            combo.Definition = "U = 1.2 ∙ D + 1.6 ∙ S  + 0.5 ∙ W";
            combo.Factors = new Dictionary<LoadComponent, double>() { { LoadComponent.D, 1.2 }, { LoadComponent.S, 1.6 }, { LoadComponent.W, 0.5 } };
            combinations.Add(combo);

            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1c";
            combo.Definition = "U = 1.2 ∙ D + 1.6 ∙ R  + 1.0 ∙ L";
            combo.Factors = new Dictionary<LoadComponent, double>() { { LoadComponent.D, 1.2 }, { LoadComponent.R, 1.6 }, { LoadComponent.L, 1.0 } };
            combinations.Add(combo);

            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1c";
            combo.Definition = "U = 1.2 ∙ D + 1.6 ∙ R  + 0.5 ∙ W";
            combo.Factors = new Dictionary<LoadComponent, double>() { { LoadComponent.D, 1.2 }, { LoadComponent.R, 1.6 }, { LoadComponent.W, 0.5 } };
            combinations.Add(combo);

            // 5.3.1d gives three entries with W and L both at 1.0 and 0.5 on one of Lr, S or R.
            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1d";
            combo.Definition = "U = 1.2 ∙ D + 1.0 ∙ W + 1.0 ∙ L + 0.5 ∙ Lr";
            combo.Factors = new Dictionary<LoadComponent, double>()
                { { LoadComponent.D, 1.2 }, { LoadComponent.W, 1.0 }, { LoadComponent.L, 1.0 }, { LoadComponent.Lr, 0.5 } };
            combinations.Add(combo);

            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1d";
            combo.Definition = "U = 1.2 ∙ D + 1.0 ∙ W + 1.0 ∙ L + 0.5 ∙ S";
            combo.Factors = new Dictionary<LoadComponent, double>()
                { { LoadComponent.D, 1.2 }, { LoadComponent.W, 1.0 }, { LoadComponent.L, 1.0 }, { LoadComponent.S, 0.5 } };
            combinations.Add(combo);

            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1d";
            combo.Definition = "U = 1.2 ∙ D + 1.0 ∙ W + 1.0 ∙ L + 0.5 ∙ R";
            combo.Factors = new Dictionary<LoadComponent, double>()
                { { LoadComponent.D, 1.2 }, { LoadComponent.W, 1.0 }, { LoadComponent.L, 1.0 }, { LoadComponent.R, 0.5 } };
            combinations.Add(combo);

            // This is the only combination with both E and S, and S carries just 0.2 here.
            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1e";
            combo.Definition = "U = 1.2 ∙ D + 1.0 ∙ E + 1.0 ∙ L + 0.2 ∙ S";
            combo.Factors = new Dictionary<LoadComponent, double>()
                { { LoadComponent.D, 1.2 }, { LoadComponent.E, 1.0 }, { LoadComponent.L, 1.0 }, { LoadComponent.S, 0.2 } };
            combinations.Add(combo);

            // 5.3.1f and 5.3.1g lower D to 0.9 and include no live or roof load.
            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1f";
            combo.Definition = "U = 0.9 ∙ D + 1.0 ∙ W";
            combo.Factors = new Dictionary<LoadComponent, double>()
                { { LoadComponent.D, 0.9 }, { LoadComponent.W, 1.0 } };
            combinations.Add(combo);

            combo = new LoadCombination();
            combo.Reference = "ACI 318-19 5.3.1g";
            combo.Definition = "U = 0.9 ∙ D + 1.0 ∙ E";
            combo.Factors = new Dictionary<LoadComponent, double>()
                { { LoadComponent.D, 0.9 }, { LoadComponent.E, 1.0 } };
            combinations.Add(combo);

            // Every Definition string above is distinct. ComputeRequiredStrengths keys its result
            // by Definition, so a duplicate would let the later combination overwrite the earlier
            // one there.
            return combinations;
        }

        /**
         * <summary>ACI 318-19 5.3.2.</summary>
         */
        public static Remark RemarkOnSimultatneousLoads => new Remark()
        {
            Statement = "The effect of one or more loads not acting simultaneously shall be investigated.",
            Reference = "ACI 318-19 5.3.2"
        };

        /**
         * <summary>ACI 318-19 5.3.4.</summary>
         */
        public static double LoadFactorModificationForLiveLoads(Pressure L, bool garage = true, bool publicAssembly = true)
        {
            // The comparison is strict, so exactly 100 psf does not count as a large live load.
            var bigLiveLoads = (L > Pressure.FromPoundsForcePerSquareFoot(100));
            // Returns 0.5 only when garage and publicAssembly are both false and L is at most 100
            // psf. For example, L = 80 psf with both flags false gives 0.5, while L = 120 psf, or
            // either flag true, gives 1.0. With the default flag values the result is always 1.0.
            return !garage && !publicAssembly && !bigLiveLoads ? 0.5 : 1.0;
        }

        /**
         * <summary>ACI 318-19 5.3.4.</summary>
         */
        public static Remark RemarkOnLiveLoadInclusions => new Remark()
        {
            Statement = "If applicable, L shall include (a) through (f):",
            Reference = "ACI 318-19 5.3.4"
        };

        /**
         * <summary>ACI 318-19 5.3.4.</summary>
         */
        public static double LoadFactorForWindLoadsAtServiceLevel(bool serviceLevelLoads, char EQ)
        {
            // EQ is matched as an exact, case-sensitive char. 'D' and 'F' share one branch and 'C'
            // has its own; any other character, lowercase letters included, falls to default.
            switch (EQ)
            {
                case 'D':
                case 'F':
                    // serviceLevelLoads selects the larger factor in each branch: 1.6 over 1.0
                    // here, and 0.8 over 0.5 for 'C'.
                    return serviceLevelLoads ? 1.6 : 1.0;
                case 'C':
                    return serviceLevelLoads ? 0.8 : 0.5;
                default:
                    // Returning 0 rather than throwing means an unmatched EQ zeroes whatever this
                    // factor multiplies.
                    return 0;
            }
        }

        /**
         * <summary>ACI 318-19 5.3.5.</summary>
         */
        public static Remark RemarkOnVolumeAndSettlementFactor => new Remark()
        {
        };

        /**
         * <summary>ACI 318-19 5.3.6.</summary>
         */
        public enum FluidLoadEffect { None, CaseA, CaseB, CaseC, CaseD }

        /**
         * <summary>ACI 318-19 5.3.6.</summary>
         */
        public static double LoadFactorForFluidLoads(FluidLoadEffect effect)
        {
            switch(effect)
            {
                case FluidLoadEffect.CaseA: return 1.4; 
                case FluidLoadEffect.CaseB: return 1.2; 
                case FluidLoadEffect.CaseC: return 0.9;
                // None, CaseD and any integer cast to FluidLoadEffect outside the declared members
                // all return 0, so a 0 result does not show which of these cases occurred.
                case FluidLoadEffect.None:
                case FluidLoadEffect.CaseD:
                default: return 0;
            }
        }

        /**
         * <summary>ACI 318-19 5.3.7.</summary>
         */
        public enum LateralEarthPressureEffect { None, CaseA, CaseB, CaseC }

        /**
         * <summary>ACI 318-19 5.3.7.</summary>
         */
        public static double LoadFactorForLateralEarthPressure(LateralEarthPressureEffect effect)
        {
            // Same layout as the fluid case: CaseA gives 1.6 and CaseB gives 0.9. None, CaseC or
            // any undeclared enum value gives 0.
            switch(effect)
            {
                case LateralEarthPressureEffect.CaseA:
                    return 1.6;
                case LateralEarthPressureEffect.CaseB:
                    return 0.9;
                case LateralEarthPressureEffect.None:
                case LateralEarthPressureEffect.CaseC:
                default: return 0;
            }
        }

        /**
         * <summary>ACI 318-19 5.3.8.</summary>
         */
        public static Remark RemarkOnLoadFactorForFloodLoads => new Remark()
        {
        };

        /**
         * <summary>ACI 318-19 5.3.8.</summary>
         */
        public static Remark RemarkOnLoadFactorForIceLoads => new Remark()
        {
        };

        /**
         * <summary>ACI 318-19 5.3.9.</summary>
         */
        public static double LoadFactorForInternalEffectsFromPrestressing()
        {
            return 1.0;
        }

        /**
         * <summary>ACI 318-19 5.3.10.(b).</summary>
         */
        public static double LoadFactorForMaxPrestressingReinforcementJackingForce()
        {
            return 1.2;
        }

        /**
         * <summary>ACI 318-19 5.3.11.</summary>
         */
        public static double LoadFactorForEffectsOfPrestressing(bool netForceIncrease)
        {
            // A net force increase gives 1.2; otherwise the result is 0.9.
            return netForceIncrease ? 1.2 : 0.9;
        }

        /**
         * <summary>ACI 318-19 5.3.1: the required strength U of every combination, keyed by its
         * definition. A component without a load counts as zero.</summary>
         */
        public static Dictionary<string, Resultant> ComputeRequiredStrengths(Dictionary<LoadComponent, Resultant> components)
        {
            var required = new Dictionary<string, Resultant>();
            // The combinations are rebuilt through CreateLoadCombinations on every call with a
            // default LoadCombinationModifiers, so the same 16 combinations are applied each time.
            foreach (var combo in CreateLoadCombinations(new LoadCombinationModifiers()))
            {
                var u = new Resultant();
                foreach (var factor in combo.Factors)
                {
                    // A component missing from the caller's dictionary is skipped and adds nothing
                    // to U. A null components argument would throw NullReferenceException at this
                    // call.
                    if (!components.TryGetValue(factor.Key, out Resultant c))
                        continue;
                    // All seven fields, Dy included, are scaled by the same factor and added. For
                    // example, with only D (Fz = 10) and L (Fz = 5) supplied, the 1.2 D + 1.6 L +
                    // 0.5 Lr entry gets Fz = 1.2·10 + 1.6·5 = 20, and U = 1.4 D gets 14.
                    u.Fx += factor.Value * c.Fx;
                    u.Fy += factor.Value * c.Fy;
                    u.Fz += factor.Value * c.Fz;
                    u.Mx += factor.Value * c.Mx;
                    u.My += factor.Value * c.My;
                    u.Mz += factor.Value * c.Mz;
                    u.Dy += factor.Value * c.Dy;
                }
                // This uses indexer assignment rather than Add, so a repeated Definition would
                // replace the earlier value instead of throwing.
                required[combo.Definition] = u;
            }
            return required;
        }
    }
}
