/*
 * Carries one boolean flag for excess reinforcement in the cast-in case.
 */
namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    public class IsExcessReinforcementCastIn
    {
        public bool ExcessReinforcementCastIn { get; set; }
    }
}
