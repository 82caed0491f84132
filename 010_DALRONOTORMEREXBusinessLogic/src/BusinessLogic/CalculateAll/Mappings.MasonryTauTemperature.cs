using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.Data.MasonryCalculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;


namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CalculateAll
{
    public partial class Mappings
    {
        #region MasonryCalculator

        /// <summary>
        /// Masonry masonryCalculator for performing masonry calculations
        /// </summary>
        private MasonryCalculator masonryCalculator = new MasonryCalculator();

        /// <summary>
        /// Determines the value for Tau_k based on the masonry conditions
        /// </summary>
        /// <param name="Temp_S">Short-term temperature</param>
        /// <param name="Temp_L">Long-term temperature</param>
        /// <param name="Bond_1">Bond value for Tau_k when the temperatures are within the limits of range 1</param>
        /// <param name="Bond_2">Bond value for Tau_k when the temperatures are within the limits of range 2</param>
        /// <param name="Bond_3">Bond value for Tau_k when the temperatures are within the limits of range 3</param>
        /// <param name="Bond_4">Bond value for Tau_k when the temperatures are within the limits of range 4</param>
        /// <param name="props">Additional properties for masonry adhesive anchors for calculations</param>
        /// <returns>Value of Tau_k</returns>
        private double CEN_Select_Tau_Temp(double Temp_S, double Temp_L, double Bond_1, double Bond_2, double Bond_3, double Bond_4, dynamic props)
        {
            // Zero is kept when no range fits, so callers get a bond strength of zero rather than
            // an exception for temperatures above every limit.
            double Tau_k = 0;

            // props is dynamic, so a missing A_TempLong or A_TempShort member fails only at run
            // time when it is read here.
            double LongTerm1 = props.A_TempLong1;
            double LongTerm2 = props.A_TempLong2;
            double LongTerm3 = props.A_TempLong3;
            double LongTerm4 = props.A_TempLong4;
            double Temp1 = props.A_TempShort1;
            double Temp2 = props.A_TempShort2;
            double Temp3 = props.A_TempShort3;
            double Temp4 = props.A_TempShort4;

            // Ranges are tried in order and the first whose short-term and long-term limits both
            // hold wins, so range 1 takes precedence even when a later range also fits. For
            // example, with limits 40/24 for range 1 and 80/50 for range 2, temperatures 30/20
            // give Bond_1.
            if (Temp_S <= Temp1 && Temp_L <= LongTerm1)
                Tau_k = Bond_1;
            else if (Temp_S <= Temp2 && Temp_L <= LongTerm2)
                Tau_k = Bond_2;
            else if (Temp_S <= Temp3 && Temp_L <= LongTerm3)
                Tau_k = Bond_3;
            else if (Temp_S <= Temp4 && Temp_L <= LongTerm4)
                Tau_k = Bond_4;
            else
                Tau_k = 0.0;

            return Tau_k;
        }

        #endregion
    }
}
