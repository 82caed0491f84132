using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.Calculations.TensionResult
{
    /// <summary>
    /// DTO class for Bond Prout results with tension utilization
    /// </summary>
    public class BondPryoutDTO
    {
        /// <summary>
        /// Determine relationship between concrete specifications for simulated combined bond/breakout tests.
        /// </summary>
        public double LambdaA { get; set; }

        /// <summary>
        /// Calculate critical spacing for splitting with adhesive anchors
        /// </summary>
        public double CNa { get; set; }

        /// <summary>
        /// Actual reference area for a group of adhesive anchors confirmed through bond strength testing
        /// </summary>
        public double AreaRef { get; set; }

        /// <summary>
        /// Adhesive Anchor Avgust Area 
        /// </summary>
        public double AreaAct { get; set; }

        /// <summary>
        /// Adhesive Anchor Basic Bond Strength
        /// </summary>
        public double StrengthBasic { get; set; }

        /// <summary>
        /// Edge distance value for Bond
        /// </summary>
        public double PsiEC { get; set; }

        /// <summary>
        /// Spacing in branch for Bond
        /// </summary>
        public double PsiED { get; set; }

        /// <summary>
        /// Modification factor
        /// </summary>
        public double PsiG { get; set; }

        /// <summary>
        /// Modification factor when cracking is prevented by reinf.
        /// </summary>
        public double PsiCP { get; set; }

        /// <summary>
        /// Nominal Bond Strength
        /// </summary>
        public double StrengthNominal { get; set; }

        /// <summary>
        /// Is Valid for analsysis or throw warnings
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Is reportable if strengthNominal is not equal to be zero
        /// </summary>
        public bool IsReported { get; set; }

        /// <summary>
        /// Validation array for notifications to users
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
