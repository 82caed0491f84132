/*
 * Pairs an anchor size from the anchor tree with the context menu option that asks to make it
 * active.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree;
using ContextMenuOption = DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree.ContextMenuOptionDTO;

namespace DALRONO.TORMEREX.BusinessLogic.Messages.CBP
{
    /// <summary>
    /// Message to set the active anchor.
    /// </summary>
    public class SetActiveAnchor
    {
        public BusinessObjects.AnchorTree.AnchorSize AnchorSize { get; set; }
        public ContextMenuOption ContextMenuOption { get; set; }
    }
}
