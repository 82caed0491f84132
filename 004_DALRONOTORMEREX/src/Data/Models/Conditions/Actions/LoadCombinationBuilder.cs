/*
 * Declares a public class with no members, so an instance carries no state and offers no behavior.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Actions
{
    public class LoadCombinationBuilder
    {
    }
}
