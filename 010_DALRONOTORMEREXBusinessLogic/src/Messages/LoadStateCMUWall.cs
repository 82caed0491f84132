/*
 * Wraps one selected LoadState value for the CMU wall case.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    public class LoadStateCMUWall
    {
        public LoadState SelectedLoadState { get; set; }
    }
}
