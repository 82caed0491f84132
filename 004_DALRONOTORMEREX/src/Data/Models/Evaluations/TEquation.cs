/*
 * Expression whose subclasses evaluate against a given unit system.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;

namespace DALRONO.TORMEREX.Data.Models.Evaluations
{
    public abstract class TEquation : TExpression
    {
        protected abstract void Evaluate(UnitSystem unitSystem);
    }
}
