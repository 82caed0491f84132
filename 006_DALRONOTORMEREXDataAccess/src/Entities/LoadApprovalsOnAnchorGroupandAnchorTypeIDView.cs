using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps approvals filtered by anchor group and anchor type. All ids are narrowed to int in the
    /// same way as the per-anchor approval view.
    /// </summary>
    [Table("vw_LoadApprovalsOnAnchorGroupandAnchorTypeID")]

    public class LoadApprovalsOnAnchorGroupandAnchorTypeIDView
    {
        // Matches: LONG → int (since ID is long and UI expects int)
        [Key]
        public int Value { get; set; }

        // Matches: Long → int (AnchorGroupId is Long → should be int)
        public int AnchorGroupId { get; set; }

        // Matches: Long → int (AnchorTypeId is Long → should be int)
        public int AnchorTypeId { get; set; }

        // Matches: Long → int (ApprovalId is Long → should be int)
        public int ApprovalId { get; set; }

        /// <summary>
        /// This is the approval display text, with no culture variants.
        /// </summary>
        public string Name { get; set; }
    }
}
