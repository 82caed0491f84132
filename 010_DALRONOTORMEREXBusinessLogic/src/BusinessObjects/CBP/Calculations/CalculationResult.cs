/*
 * Groups the tension, shear and interaction results of one calculation and forwards report and
 * reset calls to them. The constructor fills all three, so both methods work on a new instance.
 * Assigning null to one of the properties makes those calls throw NullReferenceException.
 */
using System;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.InterctionResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.ShearResult;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations
{
    [Serializable]
    public class CalculationResult
    {
        public CalculationResult()
        {
            Tension = new Tension();
            Shear = new Shear();
            Interaction = new Interaction();
        }

        public Tension Tension { get; set; }
        public Shear Shear { get; set; }
        public Interaction Interaction { get; set; }

        /// <summary>
        /// Only Tension and Shear are forwarded; Interaction is left as it is.
        /// </summary>
        public void UtilizationForReport()
        {
            Tension.UtilizationForReport();
            Shear.UtilizationForReport();
        }

        public void EmptyNVI()
        {
            Tension.ResetDCR();
            Shear.ResetDCR();
            Interaction.ResetDCR();
        }
    }
}
