/*
 * Maps each row of the database view vw_GETCIPBoltsForCBPTODM to an object through data
 * annotations: the class attribute names the view and the key attribute marks the column that
 * identifies a row. A row carries one anchor family with its names per language, group, type,
 * brand, ductility and bending flags, image, approval report with its dates, display order and
 * specification. This class does not derive from GetAnchorsViewBase, unlike the mechanical and
 * cast-in-place anchor view classes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GETCIPBoltsForCBPTODM")]
    public class GETCIPBoltsForCBPTODMView
    {
        /// <summary>
        /// AnchorFamilyID alone identifies a row, so rows the view returns with the same family id
        /// are identified as the same entity.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }
        public String AnchorFamilyName { get; set; }
        public String AnchorFamilyNameEnglish { get; set; }
        public String AnchorFamilyNameFrench { get; set; }
        public String AnchorFamilyNameSpanish { get; set; }
        public String AnchorFamilyNameGerman { get; set; }
        public int AnchorGroupID { get; set; }
        public String AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        public String AnchorTypeName { get; set; }
        public String AnchorTypeEnglishName { get; set; }
        public String AnchorTypeFrenchName { get; set; }
        public String AnchorTypeSpanishName { get; set; }
        public String AnchorTypeGermanName { get; set; }
        public Boolean IsDuctile { get; set; }
        public int ImageID { get; set; }
        /// <summary>
        /// ImageforTS holds raw image bytes here, while GetCIPBoltsForCBPView declares its
        /// ImageForTS as an Int32?.
        /// </summary>
        public Byte[] ImageforTS { get; set; }
        public Boolean IsBendingAllowed { get; set; }
        public int ApprovalID { get; set; }
        public String ApprovalReportNumber { get; set; }
        public String ApprovalReportTitle { get; set; }
        /// <summary>
        /// Only the three approval dates are nullable value types; the int and bool columns of this
        /// view must be non-NULL on every row, or reading the row fails.
        /// </summary>
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public DateTime? ApprovalDateRevision { get; set; }
        public String OrganizationAbbreviation { get; set; }
        public int AnchorBrandId { get; set; }
        public String AnchorBrandName { get; set; }
        public String AnchorBrandNameEnglish { get; set; }
        public String AnchorBrandFrench { get; set; }
        public String AnchorBrandSpanish { get; set; }
        public String AnchorBrandGerman { get; set; }
        public int DisplayOrder { get; set; }
        public int SpecificationID { get; set; }
    }
}
