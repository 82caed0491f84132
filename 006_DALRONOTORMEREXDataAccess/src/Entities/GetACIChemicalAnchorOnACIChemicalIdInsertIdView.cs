/*
 * Read model of a view giving anchor family, group, type, brand and approval report data, with the
 * ACIChemicalID and InsertID of each row. The approval ID and dates are nullable, so a row may
 * carry no approval.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetACIChemicalAnchorOnACIChemicalIdInsertId")]

    public class GetACIChemicalAnchorOnACIChemicalIdInsertIdView
    {
        /// <summary>
        /// AnchorFamilyID alone is the EF key, so in tracked queries rows that share it resolve to
        /// one object.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }
        public string AnchorFamilyName { get; set; }
        public int AnchorGroupID { get; set; }
        public string AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        public string AnchorTypeName { get; set; }
        /// <summary>
        /// Declared as int here, so the view's column must be readable as an integer.
        /// </summary>
        public int IsDuctile { get; set; }
        public int? ImageId { get; set; }
        public bool IsBendingAllowed { get; set; }
        public int? ApprovalID { get; set; }
        public string ApprovalReportNumber { get; set; }
        public string ApprovalReportTitle { get; set; }
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public DateTime? ApprovalDateRevision { get; set; }
        public string OrganizationAbbreviation { get; set; }
        public int AnchorBrandId { get; set; }
        public string AnchorBrandName { get; set; }
        public int ACIChemicalID { get; set; }
        public int InsertID { get; set; }
    }
}
