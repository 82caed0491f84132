/*
 * Holds sustained tension values as Variable instances, Phi, Nua and Nm, each created new per
 * instance.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Conditions
{
    public class ConditionTensionSustained
    {
        public Variable<double> Phi { get; set; } = new();
        public Variable<Force> Nua { get; set; } = new();
        public Variable<Force> Nm { get; set; } = new();
    }
}
