/*
 * Holds one connection style's ids, its chosen size, and optionally an active anchor picked from
 * the anchor tree, with a flag marking that choice.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;

namespace DALRONO.TORMEREX.BusinessLogic.Messages.CBP
{
    /// <summary>
    /// Connection style class.
    /// </summary>
    public class ConnectionStyle
    {
        public int ConnectionStyleId { get; set; }
        public int AnchorGroupID { get; set; }
        /// <summary>
        /// Namespace-qualified to tell this size type apart from the anchor tree one below.
        /// </summary>
        public Models.CBP.AnchorSize SelectedAnchorSize { get; set; }
        public bool IsSetActiveAnchorFromAnchorTree { get; set; }
        public BusinessObjects.AnchorTree.AnchorSize ActiveAnchorFromAnchorTree { get; set; }
    }
}
