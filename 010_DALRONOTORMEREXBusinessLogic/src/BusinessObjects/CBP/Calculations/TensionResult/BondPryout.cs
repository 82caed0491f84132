/*
 * Holds the inputs and nominal strength of a bond pryout check as plain values. None of its
 * properties round, unlike the matching ones in Bond.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.TensionResult
{
    [Serializable]
    public class BondPryout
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
        /// <summary>
        /// Starts empty, so messages can be added without a null check.
        /// </summary>
        public List<string> Validations { get; set; } = new List<string>();
    }
}
