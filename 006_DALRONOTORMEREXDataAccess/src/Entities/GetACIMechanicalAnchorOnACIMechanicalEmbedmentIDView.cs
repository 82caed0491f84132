/*
 * Read model of a view giving anchor family, group, type, brand and approval report data for each
 * ACIMechanicalEmbedmentID. It has the same shape as the chemical anchor view but types IsDuctile
 * as bool and ApprovalID as a non-nullable int.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetACIMechanicalAnchorOnACIMechanicalEmbedmentID")]
    public class GetACIMechanicalAnchorOnACIMechanicalEmbedmentIDView
    {

        /// <summary>
        /// This is the sole EF key, so tracked queries return one object per distinct family.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }
        public string AnchorFamilyName { get; set; }
        public int AnchorGroupID { get; set; }
        public string AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        public string AnchorTypeName { get; set; }
        public bool IsDuctile { get; set; }
        public int? ImageId { get; set; }
        public bool IsBendingAllowed { get; set; }
        /// <summary>
        /// Non-nullable, so every row must carry an approval ID or reading fails.
        /// </summary>
        public int ApprovalID { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public DateTime? ApprovalDateRevision { get; set; }
        public string OrganizationAbbreviation { get; set; }
        public int AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        public int ACIMechanicalEmbedmentID { get; set; }
    }
}
