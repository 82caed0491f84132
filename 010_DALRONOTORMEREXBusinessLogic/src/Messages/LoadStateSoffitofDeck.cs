/*
 * Wraps one selected LoadState value for the soffit of deck case.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    public class LoadStateSoffitofDeck
    {
        public LoadState SelectedLoadState { get; set; }
    }
}
