/*
 * Carries one boolean flag that marks a design as valid or not.
 */
namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    public class IsDesignValid
    {
        public bool IsValidDesign { get; set; }
    }
}
