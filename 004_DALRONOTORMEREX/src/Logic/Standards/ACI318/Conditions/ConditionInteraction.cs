/*
 * Holds the tension and shear utilizations for an interaction check, a flag for the advanced form,
 * and its exponent, which defaults to 5/3.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using System.Runtime.CompilerServices;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionInteraction
    {
        public bool ConsiderAdvancedInteraction { get; set; }
        public double SigmaExponent { get; set; } = 5.0 / 3.0;

        public UtlizationInfo N { get; set; } = new();
        public UtlizationInfo V { get; set; } = new();
    }
}
