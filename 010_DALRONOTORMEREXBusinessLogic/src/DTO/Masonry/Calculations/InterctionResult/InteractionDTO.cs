/*
 * Holds interaction-check numbers, validity flags and validation messages that calculation code
 * writes and reads back, with no logic beyond one reset.
 */
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.InterctionResult
{
    public class InteractionDTO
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
        /// Zeroes only Interact; the DCR fields, the exponent and the flags keep their values.
        /// </summary>
        public void ResetDCR()
        {
            this.Interact = 0;
        }
        public List<string> Validations { get; set; } = new List<string>();
    }
}
