using System;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {
        private void ComputeTauFinal(Design design)
        {
            // Any failure is logged and rethrown, so the design does not proceed with stale values.
            try
            {
                // CALCULATION OF FINAL ALLOWABLE STRENGTH

                // [1.0] GET THE ADHESIVE PROPERTIES OF THE SELECTED INSERT SIZE
                dynamic insertMaterialProp = BusinessObject.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors;

                // [1.1] INITIALIZE VALUES
                double tauT1 = 0;
                double tauT2 = 0;
                double tauT3 = 0;
                double tempShortTerm = design.Enviroment.TempShort;
                double tempLongTerm = design.Enviroment.TempLong;

                // [1.2] COMPUTE TAU AND SHORT-TERM FACTOR FROM THE TEMPERATURE RANGE
                // CODE CYCLE 1
                if (tempShortTerm <= insertMaterialProp.A_TempShort1 && tempLongTerm <= insertMaterialProp.A_TempLong1)
                {
                    // Ranges are tried in order 1 to 3 and the first whose short and long limits
                    // both cover the site wins, so range 1 is expected to be the tightest.
                    tauT1 = insertMaterialProp.TauUnCrackedT1;
                    tauT2 = insertMaterialProp.TauCrackedT1;
                    tauT3 = insertMaterialProp.ShortTermLF1;
                }
                // CODE CYCLE 2
                else if (tempShortTerm <= insertMaterialProp.A_TempShort2 && tempLongTerm <= insertMaterialProp.A_TempLong2)
                {
                    tauT1 = insertMaterialProp.TauUnCrackedT2;
                    tauT2 = insertMaterialProp.TauCrackedT2;
                    tauT3 = insertMaterialProp.ShortTermLF2;
                }
                // CODE CYCLE 3
                else if (tempShortTerm <= insertMaterialProp.A_TempShort3 && tempLongTerm <= insertMaterialProp.A_TempLong3)
                {
                    tauT1 = insertMaterialProp.TauUnCrackedT3;
                    tauT2 = insertMaterialProp.TauCrackedT3;
                    tauT3 = insertMaterialProp.ShortTermLF3;
                }
                else
                {
                    // If the short-term and long-term temperatures of the proposed design exceed all the temperatures in the manufacturer data,
                    // record the highest temperature limits
                    design.Anchor.Attributes.ShortTermLimit = Math.Max(insertMaterialProp.A_TempShort1, Math.Max(insertMaterialProp.A_TempShort2, insertMaterialProp.A_TempShort3));
                    // Record the highest limits so the caller can report what the adhesive
                    // supports.
                    design.Anchor.Attributes.LongTermLimit = Math.Max(insertMaterialProp.A_TempLong1, Math.Max(insertMaterialProp.A_TempLong2, insertMaterialProp.A_TempLong3));
                }

                // When no temperature range fits, tauT3 stays 0, so ShortTermFactor is 0 and every
                // tau below computes to 0.
                design.Anchor.Attributes.ShortTermFactor = tauT3;

                // [1.3] COMPUTE THE INCREASING FACTORS FOR THE CONCRETE STRENGTH
                double uncrIncreasingFactor = ComputeIncreasingFactor((double)design.Member.Strength, insertMaterialProp.nExpUncr);

                // Each exponent gives its own scaling of concrete strength, so cracked, uncracked
                // and seismic values can grow at different rates.
                double crIncreasingFactor = ComputeIncreasingFactor((double)design.Member.Strength, insertMaterialProp.nExpCr);

                double eqIncreasingFactor = ComputeIncreasingFactor((double)design.Member.Strength, insertMaterialProp.nExpEq);

                // [1.4] COMPUTE THE CONTROLLING TAU
                design.Anchor.Attributes.TauUC = tauT1 * uncrIncreasingFactor;
                design.Anchor.Attributes.TauCR = tauT2 * crIncreasingFactor;
                // Seismic tau starts from the cracked value, since seismic loading assumes cracked
                // concrete.
                design.Anchor.Attributes.TauEQ = tauT2 * eqIncreasingFactor;

                // Only uncracked and cracked values take the short-term factor; TauEQ is left
                // unscaled.
                if (design.Actions.IsShortTerm)
                {
                    design.Anchor.Attributes.TauUC *= tauT3;
                    design.Anchor.Attributes.TauCR *= tauT3;
                }

                // CALCULATE THE TAU LIMIT USING Kc AND NOMINAL DIAMETER
                var TauCalc = insertMaterialProp.KcUncracked * Math.Sqrt(design.Anchor.Attributes.EmbedmentEffective * design.Member.Strength) / (3.141592653589793 * design.Anchor.Attributes.DiameterNominal);
                double tauLimit = TauCalc;

                // [1.6] CALCULATE THE FINAL ALLOWABLE STRENGTH
                double final_Tau;
                // Seismic wins over the member state: it always uses the cracked value scaled by
                // AlphaSeismic, even for an uncracked member.
                if (design.Actions.IsSeismic)
                {
                    final_Tau = insertMaterialProp.AlphaSeismic * design.Anchor.Attributes.TauCR;
                    design.Anchor.Attributes.AlphaSeismicN = insertMaterialProp.AlphaSeismic;
                }
                else if (design.Member.StateId == 2)
                {
                    final_Tau = design.Anchor.Attributes.TauUC;
                }
                else
                {
                    final_Tau = design.Anchor.Attributes.TauCR;
                }

                design.Anchor.Attributes.TauLimit = tauLimit;
                design.Anchor.Attributes.Tau = final_Tau;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error Occoured in {nameof(ComputeTauFinal)}() in {nameof(CalculationSetup)}: ", ex);
                throw;
            }
        }
    }
}
