/*
 * Maps rows of vw_GetMechanicalAnchorsForCBP to a GetAnchorsViewBase subclass: an anchor family
 * with per-language names for family, type and brand, group, image numbers, display order, status,
 * approval, drilling method and specification.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetMechanicalAnchorsForCBP")]
    public class GetMechanicalAnchorsForCBPView : GetAnchorsViewBase
    {
        /// <summary>
        /// The non-nullable AnchorFamilyID is the only key column.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }
        /// <summary>
        /// The language columns are declared English, German, Spanish, French; mapping goes by
        /// property name, so their order has no effect.
        /// </summary>
        public String AnchorFamilyEnglish { get; set; }
        public String AnchorFamilyGerman { get; set; }
        public String AnchorFamilySpanish { get; set; }
        public String AnchorFamilyFrench { get; set; }
        public int AnchorGroupID { get; set; }
        public String AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        public String AnchorTypeName { get; set; }
        public String AnchorTypeEnglish { get; set; }
        public String AnchorTypeFrench { get; set; }
        public String AnchorTypeSpanish { get; set; }
        public String AnchorTypeGerman { get; set; }
        public int? ImageID { get; set; }
        public int? ImageforTS { get; set; }
        public int DisplayOrder { get; set; }
        public int AnchorStatus { get; set; }
        /// <summary>
        /// Brand, approval, drilling method and both image numbers are nullable, while display
        /// order, status and the specification id must be present on every row.
        /// </summary>
        public int? AnchorBrandId { get; set; }
        public String AnchorBrandEnglish { get; set; }
        public String AnchorBrandFrench { get; set; }
        public String AnchorBrandSpanish { get; set; }
        public String AnchorBrandGerman { get; set; }
        public int? ApprovalID { get; set; }
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public int? DrillingMethodID { get; set; }
        /// <summary>
        /// SpecificationId is spelled with a lowercase d, unlike SpecificationID in the sibling
        /// view classes, and maps to the column of its own name.
        /// </summary>
        public int SpecificationId { get; set; }
    }
}
