/*
 * Picks a bond value by temperature class: four pairs of short- and long-term temperature limits,
 * read from a dynamic settings object, form ordered tiers, and the first tier covering both given
 * temperatures supplies its bond value.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    public partial class CalculationSetup
    {
        double CEN_Select_Tau_Temp(double Temp_S, double Temp_L, double Bond_1, double Bond_2, double Bond_3, double Bond_4, dynamic props)
        {
            double Tau = 0;
            try
            {
                // These dynamic reads bind at run time; a missing or non-numeric member throws,
                // the catch below logs it, and Tau stays 0.
                double Temp_S1 = props.A_TempShort1;
                double Temp_L1 = props.A_TempLong1;
                double Temp_S2 = props.A_TempShort2;
                double Temp_L2 = props.A_TempLong2;
                double Temp_S3 = props.A_TempShort3;
                double Temp_L3 = props.A_TempLong3;
                double Temp_S4 = props.A_TempShort4;
                double Temp_L4 = props.A_TempLong4;
                // First match wins: with limits 30/20 then 50/30, temperatures 40/24 fail tier 1
                // (40 > 30) and get Bond_2.
                if (Temp_S <= Temp_S1 && Temp_L <= Temp_L1)
                {
                    Tau = Bond_1;
                }
                else if (Temp_S <= Temp_S2 && Temp_L <= Temp_L2)
                {
                    Tau = Bond_2;
                }
                else if (Temp_S <= Temp_S3 && Temp_L <= Temp_L3)
                {
                    Tau = Bond_3;
                }
                else if (Temp_S <= Temp_S4 && Temp_L <= Temp_L4)
                {
                    Tau = Bond_4;
                }
                else
                {
                    // Temperatures above every tier's limits give 0.
                    Tau = 0;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in CEN_Select_Tau_Temp() in CalculationSetup: ", ex);
            }
            return Tau;
        }
    }
}
