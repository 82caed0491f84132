/*
 * Chooses one 100-year bond strength for the anchor from sixteen tabulated values on a dynamic
 * props object: uncracked, cracked and two seismic sets, each with four temperature variants. Each
 * set is reduced to a single value by CEN_Select_Tau_Temp, using the design's short-term and
 * long-term temperatures. L_State and B_State then pick one of the four values and its
 * normalization exponent. That value is scaled by the member's concrete strength and returned.
 * Along the way, the method writes TauUC and NormalizationExponetUC onto design.Anchor.Attributes.
 */
using AutoMapper;
using System;
using MoreLinq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {
        private double CEN_Select_Tau_100Year(int L_State, string B_State,dynamic props)
        {
            double tau_uc = 0;
            try
            {
                var TempShort = design.Enviroment.TempShort;
                var TempLong = design.Enviroment.TempLong;
                // Because props is dynamic, each read is bound at runtime. A missing member or a
                // value that can't convert to double throws, and the catch then returns tau_uc
                // while it is still 0.
                double TauUnCrackedT1_100yr = props.TauUnCrackedT1_100yr;
                double TauUnCrackedT2_100yr = props.TauUnCrackedT2_100yr;
                double TauUnCrackedT3_100yr = props.TauUnCrackedT3_100yr;
                double TauUnCrackedT4_100yr = props.TauUnCrackedT4_100yr;
                double TauCrackedT1_100yr = props.TauCrackedT1_100yr;
                double TauCrackedT2_100yr = props.TauCrackedT2_100yr;
                double TauCrackedT3_100yr = props.TauCrackedT3_100yr;
                double TauCrackedT4_100yr = props.TauCrackedT4_100yr;
                double TauSeisT1C1_100yr = props.TauSeisT1C1_100yr;
                double TauSeisT2C1_100yr = props.TauSeisT2C1_100yr;
                double TauSeisT3C1_100yr = props.TauSeisT3C1_100yr;
                double TauSeisT4C1_100yr = props.TauSeisT4C1_100yr;
                double TauSeisT1C2_100yr = props.TauSeisT1C2_100yr;
                double TauSeisT2C2_100yr = props.TauSeisT2C2_100yr;
                double TauSeisT3C2_100yr = props.TauSeisT3C2_100yr;
                double TauSeisT4C2_100yr = props.TauSeisT4C2_100yr;
                // All four sets are reduced with the same two temperatures, although only one
                // result is used below.
                double TauUnCracked_100yr = CEN_Select_Tau_Temp(TempShort, TempLong, TauUnCrackedT1_100yr, TauUnCrackedT2_100yr, TauUnCrackedT3_100yr, TauUnCrackedT4_100yr, props);
                double TauCracked_100yr = CEN_Select_Tau_Temp(TempShort, TempLong, TauCrackedT1_100yr, TauCrackedT2_100yr, TauCrackedT3_100yr, TauCrackedT4_100yr, props);
                double TauCracked2a_100yr = CEN_Select_Tau_Temp(TempShort, TempLong, TauSeisT1C1_100yr, TauSeisT2C1_100yr, TauSeisT3C1_100yr, TauSeisT4C1_100yr, props);
                double TauCracked2c_100yr = CEN_Select_Tau_Temp(TempShort, TempLong, TauSeisT1C2_100yr, TauSeisT2C2_100yr, TauSeisT3C2_100yr, TauSeisT4C2_100yr, props);
                // TauUC always gets the uncracked value, whichever value the switch selects.
                design.Anchor.Attributes.TauUC = TauUnCracked_100yr;
                // Cases 2 and 9 both use the C1 seismic set, and cases 3 and 10 both use the C2
                // set. Every selection except the uncracked one takes nExpCr. For any other
                // L_State, NormalizationExponetUC keeps whatever value it already had.
                switch (L_State)
                {
                    case 1:
                        // The string comparison is exact, so only "2" selects the uncracked value.
                        // Null or any other text falls through to the cracked value.
                        if (B_State == "2")
                        {
                            tau_uc = TauUnCracked_100yr; design.Anchor.Attributes.NormalizationExponetUC = props.nExpUncr;
                        }
                        else
                        {
                            tau_uc = TauCracked_100yr; design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                        }
                        break;
                    case 2:
                        tau_uc = TauCracked2a_100yr; design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                        break;
                    case 3:
                        tau_uc = TauCracked2c_100yr; design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                        break;
                    case 9:
                        tau_uc = TauCracked2a_100yr; design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                        break;
                    case 10:
                        tau_uc = TauCracked2c_100yr; design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                        break;
                }
                // Scales the tabulated bond strength to the member's concrete strength relative to
                // 20, e.g. strength 30 with exponent 0.5 gives a factor of (30/20)^0.5 ≈ 1.22. An
                // L_State outside 1, 2, 3, 9 and 10 leaves tau_uc at 0, so the result stays 0
                // whatever the exponent. A design in US units states fck in psi (20 MPa = 2900.75 psi).
                tau_uc *= Math.Pow(design.Member.Strength / (Globals.Default.ToCurrentDesignUnit == UnitMarker.US ? UnitsNet.Pressure.FromMegapascals(20).PoundsForcePerSquareInch : 20.0), design.Anchor.Attributes.NormalizationExponetUC);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. The method still returns tau_uc as it
                // stood at the failure, which is 0 or the value before scaling.
                applicationLogger.ErrorAsync("Error Occoured in CEN_Select_Tau_100Year() in CalculationSetup: ", ex);
            }
            return tau_uc;
        }
    }
}
