using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps approvals per anchor. The view ids are narrowed to int, so any id above Int32.MaxValue
    /// would overflow on read.
    /// </summary>
    [Table("vw_LoadApprovalOnAnchorApprovalByAnchor")]

    public class LoadApprovalOnAnchorApprovalByAnchorView
    {
        // Matches: LONG → int (since ID is long and UI expects int)
        [Key]
        public int Value { get; set; }

        // Matches: Long → int (AnchorGroupId is Long → should be int)
        public int AnchorGroupId { get; set; }

        // Matches: Long → int (AnchorTypeId is Long → should be int)
        public int AnchorTypeId { get; set; }

        /// <summary>
        /// This is the approval display text, with no culture variants.
        /// </summary>
        public string Name { get; set; }
    }
}
