/*
 * Carries two flags that mark an anchor as adhesive or cast-in-place.
 */
namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    public class AnchorType
    {
        public bool IsAdhesive { get; set; }
        public bool IsCastInplace { get; set; }
    }
}
