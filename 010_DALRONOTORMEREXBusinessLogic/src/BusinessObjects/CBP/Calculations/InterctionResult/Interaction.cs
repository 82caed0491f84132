/*
 * Serializable holder for an interaction check's exponent, interaction value, per-direction
 * maxima, validity flag and validation messages.
 */
using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.InterctionResult
{
    [Serializable]
    public class Interaction
    {
        public double Exponent { get; set; }
        public double Interact { get; set; }
        public double DCRNMaxInteraction { get; set; }
        public double DCRVMaxInteraction { get; set; }
        public bool IsValid { get; set; }
        public double DCRNS { get; set; }
        public double DCRVS { get; set; }
        public double DCRIS { get; set; }

        public bool IsTrilinearInteraction { get; set; }
        /// <summary>
        /// Zeroes only Interact. The maxima, the exponent and the other fields keep their values.
        /// </summary>
        public void ResetDCR()
        {
            this.Interact = 0; 
        }
        /// <summary>
        /// Starts as an empty list, so callers can add messages without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
