/*
 * Carries the anchor tree's filter choices as plain settable values: a valid-only switch, the
 * selected usage, group, type, style, two approvals with a condition between them, and lower and
 * upper bounds.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.BusinessLogic.Messages.CBP
{
    /// <summary>
    /// Filter message for the anchor tree.
    /// </summary>
    public class AnchorTreeFilterMessage
    {
        public bool IsShowValidOnly { get; set; }
        public Usage SelectedApplication { get; set; }
        public AnchorGroup SelectedAnchorGroup { get; set; }
        public Models.AnchorType SelectedAnchorType { get; set; }
        public Approval SelectedApproval1 { get; set; }
        public ApprovalCondition SelectedApprovalCondition { get; set; }
        public Approval SelectedApproval2 { get; set; }
        public Style SelectedAnchorStyle { get; set; }
        /// <summary>
        /// Diameter and embedment each take a min and max value, stored as given.
        /// </summary>
        public double DiameterMinValue { get; set; }
        public double DiameterMaxValue { get; set; }
        public double EmbedmentMinValue { get; set; }
        public double EmbedmentMaxValue { get; set; }
    }
}
