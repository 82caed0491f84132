/*
 * Carries interaction figures as plain settable numbers, plus a Validations list that starts
 * empty.
 */
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.InterctionResult
{
    public class InteractionDTO
    {
        public double Exponent { get; set; }
        public double Interact { get; set; }
        public double DCRNMaxInteraction { get; set; }
        public double DCRVMaxInteraction { get; set; }
        public List<string> Validations { get; set; } = new List<string>();
        public bool IsValid { get; set; }

        public double DCRNS { get; set; }
        public double DCRVS { get; set; }
        public double DCRIS { get; set; }

        public bool IsTrilinearInteraction { get; set; }
        /// <summary>
        /// Only Interact is cleared. The DCR maxima, DCRNS, DCRVS, DCRIS and Validations keep
        /// whatever was last assigned.
        /// </summary>
        public void ResetDCR()
        {
            Interact = 0;
        }
    }
}
