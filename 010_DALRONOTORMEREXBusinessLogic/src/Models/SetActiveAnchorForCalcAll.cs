/*
 * Pairs an anchor's data with the context-menu option chosen for it, as a plain container with no
 * behavior or notification.
 */
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree;
using ContextMenuOption = DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree.ContextMenuOptionDTO;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    public class SetActiveAnchorForCalcAll
    {
        public AnchorData AnchorData { get; set; }
        public ContextMenuOption ContextMenuOption { get; set; }
    }
}
