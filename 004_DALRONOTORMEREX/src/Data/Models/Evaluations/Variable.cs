/*
 * Attaches a typed value to the notation and display text inherited from TNotation.
 */
namespace DALRONO.TORMEREX.Data.Models.Evaluations
{
    public class Variable<T> : Interfaces.TNotation
        where T : struct
    {
        public T Value { get; set; }
    }
        
}
