/*
 * Wraps one selected LoadState value for the rectangular slab case.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    public class LoadStateRectangularSlab
    {
        public LoadState SelectedLoadState { get; set; }
    }
}
