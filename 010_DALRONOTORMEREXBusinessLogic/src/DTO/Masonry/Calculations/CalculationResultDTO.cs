using DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.InterctionResult;
using DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.ShearResult;
using DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.TensionResult;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations
{
    /// <summary>
    /// Summary for CalculationResults from Tenstion and Shear forces
    /// </summary>
    public class CalculationResultDTO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CalculationResultDTO()
        {
            // All three result groups are created up front, so UtilizationForReport and EmptyNVI
            // can be called without null checks.
            Tension = new TensionDTO();
            Shear = new ShearDTO();
            Interaction = new InteractionDTO();
        }

        /// <summary>
        /// Results for Tension forces
        /// </summary>
        public TensionDTO Tension { get; set; }

        /// <summary>
        /// Results for Shear forces
        /// </summary>
        public ShearDTO Shear { get; set; }

        /// <summary>
        /// Results for interaction of Tension and Shear forces
        /// </summary>
        public InteractionDTO Interaction { get; set; }

        /// <summary>
        /// Utilization DCR for Report
        /// </summary>
        public void UtilizationForReport()
        {
            // Only Tension and Shear take part here; Interaction is not called.
            Tension.UtilizationForReport();
            Shear.UtilizationForReport();
        }

        /// <summary>
        /// Zero-out all non-valid DCRs
        /// </summary>
        public void EmptyNVI()
        {
            // Resets the DCRs of all three groups, including Interaction.
            Tension.ResetDCR();
            Shear.ResetDCR();
            Interaction.ResetDCR();
        }
    }
}
