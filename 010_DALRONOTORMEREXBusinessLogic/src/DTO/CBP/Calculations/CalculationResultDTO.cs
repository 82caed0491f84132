/*
 * Groups the tension, shear and interaction results of one calculation. The constructor creates
 * all three, so both methods can call into them without null checks. A public setter could still
 * replace any of them with null.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations
{
    public class CalculationResultDTO
    {
        public CalculationResultDTO()
        {
            Tension = new TensionResult.TensionDTO();
            Shear = new ShearResult.ShearDTO();
            Interaction = new InterctionResult.InteractionDTO();
        }

        public TensionResult.TensionDTO Tension { get; set; }

        public ShearResult.ShearDTO Shear { get; set; }

        public InterctionResult.InteractionDTO Interaction { get; set; }

        /// <summary>
        /// Forwards only to Tension and Shear; Interaction is left as it is.
        /// </summary>
        public void UtilizationForReport()
        {
            Tension.UtilizationForReport();
            Shear.UtilizationForReport();
        }

        /// <summary>
        /// Calls ResetDCR on all three parts in turn. A part set to null throws
        /// NullReferenceException.
        /// </summary>
        public void EmptyNVI()
        {
            Tension.ResetDCR();
            Shear.ResetDCR();
            Interaction.ResetDCR();
        }
    }
}
