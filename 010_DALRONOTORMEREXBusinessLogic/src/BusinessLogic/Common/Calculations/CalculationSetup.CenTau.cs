/*
 * Picks an anchor bond stress (tau) for CEN design by reducing four temperature-indexed sets
 * (uncracked, cracked and two seismic) to one value each through CEN_Select_Tau_Temp with the
 * design's short and long temperatures. It then chooses one of them by load state and base state,
 * and scales it by concrete strength. Along the way it writes the uncracked value and the chosen
 * exponent onto design.Anchor.Attributes, which the scaling step reads back.
 */
using System;
using MoreLinq;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {
        private double CEN_Select_Tau(int L_State, string B_State, dynamic props)
        {
            // Starting at 0 means an L_State outside 1, 2, 3, 9 and 10 yields 0, and 0 stays 0
            // after scaling by any finite factor.
            double tau = 0;
            try
            {
                double dTempShort = design.Enviroment.TempShort;
                double dTempLong = design.Enviroment.TempLong;
                // props is dynamic, so each read binds at runtime. A missing member or a value
                // that won't convert to double throws here, is caught below, and the method
                // returns 0.
                double dTauUncrackedT1 = props.TauUnCrackedT1;
                double dTauUncrackedT2 = props.TauUnCrackedT2;
                double dTauUncrackedT3 = props.TauUnCrackedT3;
                double dTauUncrackedT4 = props.TauUnCrackedT4;
                double dTauCrackedT1 = props.TauCrackedT1;
                double dTauCrackedT2 = props.TauCrackedT2;
                double dTauCrackedT3 = props.TauCrackedT3;
                double dTauCrackedT4 = props.TauCrackedT4;
                double dTauSeisT1C1 = props.TauSeisT1C1;
                double dTauSeisT2C1 = props.TauSeisT2C1;
                double dTauSeisT3C1 = props.TauSeisT3C1;
                double dTauSeisT4C1 = props.TauSeisT4C1;
                double dTauSeisT1C2 = props.TauSeisT1C2;
                double dTauSeisT2C2 = props.TauSeisT2C2;
                double dTauSeisT3C2 = props.TauSeisT3C2;
                double dTauSeisT4C2 = props.TauSeisT4C2;
                // All four sets are reduced before the switch. The uncracked result is needed in
                // every case because it is stored as TauUC.
                double select_tau = CEN_Select_Tau_Temp(dTempShort, dTempLong,
                    dTauUncrackedT1, dTauUncrackedT2, dTauUncrackedT3, dTauUncrackedT4, props);
                double select_tau_2 = CEN_Select_Tau_Temp(dTempShort, dTempLong,
                    dTauCrackedT1, dTauCrackedT2, dTauCrackedT3, dTauCrackedT4, props);
                double select_tau_3 = CEN_Select_Tau_Temp(dTempShort, dTempLong,
                    dTauSeisT1C1, dTauSeisT2C1, dTauSeisT3C1, dTauSeisT4C1, props);
                double select_tau_4 = CEN_Select_Tau_Temp(dTempShort, dTempLong,
                    dTauSeisT1C2, dTauSeisT2C2, dTauSeisT3C2, dTauSeisT4C2, props);
		

                // TauUC holds the uncracked value even when a cracked or seismic tau is chosen
                // below.
                design.Anchor.Attributes.TauUC = select_tau;

                switch (L_State)
                {
                    case 1:
                        // B_State is compared as a string. Only "2" selects the uncracked pair;
                        // any other value, null included, falls to the cracked pair.
                        if (B_State == "2")
                        {
                            tau = select_tau;
                            design.Anchor.Attributes.NormalizationExponetUC = props.nExpUncr;
                        }
                        else
                        {
                            tau = select_tau_2;
                            design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                        }
                        break;
                    // Cases 2 and 9 share the first seismic set, and cases 3 and 10 the second.
                    // Every branch except uncracked uses nExpCr.
                    case 2:
                        tau = select_tau_3;
                        design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                        break;
                    case 3:
                        tau = select_tau_4;
                        design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                        break;
                    case 9:
                        tau = select_tau_3;
                        design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                        break;
                    case 10:
                        tau = select_tau_4;
                        design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                        break;
                }

                //Update for Strength
                // fck against 20 MPa (a design in US units, calculated as its metric twin, states fck in psi).
                double fc = design.Member.Strength / (Globals.Default.ToCurrentDesignUnit == UnitMarker.US ? UnitsNet.Pressure.FromMegapascals(20).PoundsForcePerSquareInch : 20d);
                // Scales by concrete strength relative to 20 MPa, raised to the exponent chosen above.
                // Example: Strength 30 and exponent 0.5 gives tau × 1.5^0.5 ≈ tau × 1.22. When no
                // case matched, the exponent is whatever was already stored on the attributes.
                tau = tau * System.Math.Pow(fc, design.Anchor.Attributes.NormalizationExponetUC);
            }
            catch (Exception ex)
            {
                // After logging, tau still holds its last value. That is 0 if the failure came
                // before the switch, or the chosen but unscaled value if the strength step threw.
                applicationLogger.ErrorAsync("Error Occoured in CEN_Select_Tau() in CalculationSetup: ", ex);
            }
            return tau;
        }
    }
}
