/*
 * Picks the 100-year bond stress (tau) for an anchor from dynamically typed product properties,
 * choosing among uncracked, cracked and two seismic categories. Each category's four
 * temperature-range values are reduced to one by CEN_Select_Tau_Temp, using the design's short-
 * and long-term temperatures. The choice writes the uncracked tau and the matching normalization
 * exponent onto design.Anchor.Attributes. That stored exponent then drives the strength scaling,
 * so the switch must run before it.
 */
using System;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll
{
    public partial class Mappings
    {
        private double CEN_Select_Tau_100Year(int L_State, string B_State, dynamic props, Design design)
        {
            double returnValue = 0;
            double Tshort = design.Enviroment.TempShort;
            double Tlong = design.Enviroment.TempLong;
            double T1Uncracked = props.TauUnCrackedT1_100yr;
            double T2Uncracked = props.TauUnCrackedT2_100yr;
            double T3Uncracked = props.TauUnCrackedT3_100yr;
            double T4Uncracked = props.TauUnCrackedT4_100yr;
            double T1Cracked = props.TauCrackedT1_100yr;
            double T2Cracked = props.TauCrackedT2_100yr;
            double T3Cracked = props.TauCrackedT3_100yr;
            double T4Cracked = props.TauCrackedT4_100yr;
            double C1T1 = props.TauSeisT1C1_100yr;
            double C1T2 = props.TauSeisT2C1_100yr;
            double C1T3 = props.TauSeisT3C1_100yr;
            double C1T4 = props.TauSeisT4C1_100yr;
            double C2T1 = props.TauSeisT1C2_100yr;
            double C2T2 = props.TauSeisT2C2_100yr;
            double C2T3 = props.TauSeisT3C2_100yr;
            double C2T4 = props.TauSeisT4C2_100yr;
            // All four categories are resolved up front with the same two temperatures, even
            // though only one is returned.
            double TauUncracked = CEN_Select_Tau_Temp(Tshort, Tlong, T1Uncracked, T2Uncracked, T3Uncracked, T4Uncracked, props);
            double TauCracked = CEN_Select_Tau_Temp(Tshort, Tlong, T1Cracked, T2Cracked, T3Cracked, T4Cracked, props);
            double TauSeisC1 = CEN_Select_Tau_Temp(Tshort, Tlong, C1T1, C1T2, C1T3, C1T4, props);
            double TauSeisC2 = CEN_Select_Tau_Temp(Tshort, Tlong, C2T1, C2T2, C2T3, C2T4, props);

            // TauUC always receives the uncracked value, even when the cracked or a seismic value
            // is returned.
            design.Anchor.Attributes.TauUC = TauUncracked;
            switch (L_State)
            {
                case 1:
                    // B_State is compared as text, so any value other than "2", including null,
                    // takes the cracked branch.
                    if (B_State == "2")
                    {
                        returnValue = TauUncracked;
                        design.Anchor.Attributes.NormalizationExponetUC = props.nExpUncr;
                    }
                    else
                    {
                        returnValue = TauCracked;
                        design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                    }

                    break;
                
                // L_State 2 and 9 both return the C1 seismic value, while 3 and 10 return C2.
                // Every seismic case uses the cracked exponent.
                case 2:
                    returnValue = TauSeisC1;
                    design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                    break;
                        
                case 3:
                    returnValue = TauSeisC2;
                    design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                    break;
                case 9:
                    returnValue = TauSeisC1;
                    design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                    break;
                case 10:
                    returnValue = TauSeisC2;
                    design.Anchor.Attributes.NormalizationExponetUC = props.nExpCr;
                    break;
            }

            // Scales by concrete strength relative to 20 MPa (2900.75 psi for a design in US units, calculated
            // as its metric twin). For example, Strength 25 with exponent 0.5 gives (25/20)^0.5 ≈ 1.118.
            returnValue *= Math.Pow(design.Member.Strength / (Shared.Globals.Default.ToCurrentDesignUnit == UnitMarker.US ? UnitsNet.Pressure.FromMegapascals(20).PoundsForcePerSquareInch : 20d), design.Anchor.Attributes.NormalizationExponetUC);

            // For an L_State matching no case, returnValue stays 0 and the earlier exponent is
            // left in place, so the scaled result is 0.
            return returnValue;
        }
    }
}
