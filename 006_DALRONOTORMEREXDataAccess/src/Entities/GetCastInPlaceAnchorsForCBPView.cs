/*
 * Maps rows of vw_GetCastInPlaceAnchorsForCBP to a class deriving from GetAnchorsViewBase, so code
 * can handle it together with the other anchor view classes through that base type. A row holds an
 * anchor family with per-language names, group, type, image numbers, approval dates, brand,
 * display order, status and specification.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetCastInPlaceAnchorsForCBP")]
    public class GetCastInPlaceAnchorsForCBPView : GetAnchorsViewBase
    {
        /// <summary>
        /// The nullable AnchorFamilyID is the only key column.
        /// </summary>
        [Key]
        public int? AnchorFamilyID { get; set; }
        public String AnchorFamilyNameEnglish { get; set; }
        public String AnchorFamilyNameFrench { get; set; }
        public String AnchorFamilyNameSpanish { get; set; }
        public String AnchorFamilyNameGerman { get; set; }
        public int? AnchorGroupID { get; set; }
        public String AnchorGroupName { get; set; }
        public int? AnchorTypeID { get; set; }
        public String AnchorTypeName { get; set; }
        public String AnchorTypeNameEnglish { get; set; }
        public String AnchorTypeEnglishName { get; set; }
        public String AnchorTypeFrenchName { get; set; }
        public String AnchorTypeSpanishName { get; set; }
        public String AnchorTypeGermanName { get; set; }
        public int? ImageID { get; set; }
        public int? ImageforTS { get; set; }
        /// <summary>
        /// ApprovalID, AnchorBrandId and SpecificationID are non-nullable, so the view must fill
        /// them on every row or reading fails, while the approval dates and the remaining ids may
        /// be NULL.
        /// </summary>
        public int ApprovalID { get; set; }
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public int AnchorBrandId { get; set; }
        public String AnchorBrandNameEnglish { get; set; }
        public String AnchorBrandNameFrench { get; set; }
        public String AnchorBrandNameSpanish { get; set; }
        public String AnchorBrandNameGerman { get; set; }
        public int? DisplayOrder { get; set; }
        public int? AnchorStatus { get; set; }
        public int SpecificationID { get; set; }
    }
}
