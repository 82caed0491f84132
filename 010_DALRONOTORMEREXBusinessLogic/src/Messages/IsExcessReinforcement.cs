/*
 * Carries one boolean flag that marks reinforcement as excess or not.
 */
namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    public class IsExcessReinforcement
    {
        public bool IsExcess { get; set; }
    }
}
