/*
 * Holds the bond pryout factors, basic and nominal strengths, and validation state as plain
 * properties with no rounding. Validations starts as an empty list, so messages can be added at
 * once.
 */
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.Calculations.TensionResult
{
    public class BondPryoutDTO
    {
        public double LambdaA { get; set; }

        public double CNa { get; set; }

        public double AreaRef { get; set; }

        public double AreaAct { get; set; }

        public double StrengthBasic { get; set; }

        public double PsiEC { get; set; }

        public double PsiED { get; set; }

        public double PsiG { get; set; }

        public double PsiCP { get; set; }

        public double StrengthNominal { get; set; }

        public bool IsValid { get; set; }

        public bool IsReported { get; set; }

        public List<string> Validations { get; set; } = new List<string>();
    }
}
