/*
 * Maps rows of vw_GetCIPBoltsForCBP: an anchor family with per-language names, its group, type,
 * ductility and bending flags, image numbers, approval report and dates, brand, display order,
 * status with its name, and specification. Every value-type property is nullable, including the
 * key, so a NULL in any of those columns reads as null rather than failing. The class stands alone
 * rather than deriving from GetAnchorsViewBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetCIPBoltsForCBP")]
    public class GetCIPBoltsForCBPView
    {   [Key]
        public int? AnchorFamilyID { get; set; }
        public String AnchorFamilyNameEnglish { get; set; }
        public String AnchorFamilyNameFrench { get; set; }
        public String AnchorFamilyNameSpanish { get; set; }
        public String AnchorFamilyNameGerman { get; set; }
        public int? AnchorGroupID { get; set; }
        public String AnchorGroupName { get; set; }
        public int? AnchorTypeID { get; set; }
        public String AnchorTypeName { get; set; }
        /// <summary>
        /// AnchorTypeNameEnglish and AnchorTypeEnglishName are two separate properties, each bound
        /// to a column of its own name.
        /// </summary>
        public String AnchorTypeNameEnglish { get; set; }
        public String AnchorTypeEnglishName { get; set; }
        public String AnchorTypeNameFrench { get; set; }
        public String AnchorTypeNameSpanish { get; set; }
        public String AnchorTypeNameGerman { get; set; }
        public Boolean? IsDuctile { get; set; }
        public Int32? ImageID { get; set; }
        /// <summary>
        /// ImageForTS is an Int32? in this class, so this row carries a number rather than image
        /// bytes.
        /// </summary>
        public Int32? ImageForTS { get; set; }
        public Boolean? IsBendingAllowed { get; set; }
        public Int32? ApprovalID { get; set; }
        public String ApprovalReportNumber { get; set; }
        public String ApprovalReportTitle { get; set; }
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public DateTime? ApprovalDateRevision { get; set; }
        public String OrganizationAbbreviation { get; set; }
        public Int32? AnchorBrandId { get; set; }
        public String AnchorBrandNameEnglish { get; set; }
        public String AnchorBrandNameFrench { get; set; }
        public String AnchorBrandNameSpanish { get; set; }
        public String AnchorBrandNameGerman { get; set; }
        public Int32? DisplayOrder { get; set; }
        /// <summary>
        /// AnchorStatus comes with its text in AnchorStatusName, so callers can show the status
        /// without a separate lookup.
        /// </summary>
        public Int32? AnchorStatus { get; set; }
        public String AnchorStatusName { get; set; }
        public Int32? SpecificationID { get; set; }

    }
}
