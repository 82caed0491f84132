/*
 * Maps rows of vw_GetMechanicalAnchorsForBME to a GetAnchorsViewBase subclass. A row holds an
 * anchor family with per-language names for family, type and brand, group, image id, approval id
 * and dates, display order, status, drilling method and specification.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetMechanicalAnchorsForBME")]
    public class GetMechanicalAnchorsForBMEView : GetAnchorsViewBase
    {
        /// <summary>
        /// Every value-type property in this class is non-nullable, including the approval dates
        /// and DrillingMethodID, so each int and date column of the view must be non-NULL on every
        /// row or reading fails.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }
        public String AnchorFamilyNameEnglish { get; set; }
        public String AnchorFamilyNameFrench { get; set; }
        public String AnchorFamilyNameSpanish { get; set; }
        public String AnchorFamilyNameGerman { get; set; }
        public int AnchorGroupID { get; set; }
        public String AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        /// <summary>
        /// AnchorTypeNameEnglish and AnchorTypeEnglishName are distinct properties, each mapped to
        /// a column of its own name.
        /// </summary>
        public String AnchorTypeNameEnglish { get; set; }
        public String AnchorTypeEnglishName { get; set; }
        public String AnchorTypeFrenchName { get; set; }
        public String AnchorTypeSpanishName { get; set; }
        public String AnchorTypeGermanName { get; set; }
        public int ImageID { get; set; }
        public int ApprovalID { get; set; }
        public DateTime ApprovalStartDate { get; set; }
        public DateTime ApprovalEndDate { get; set; }
        public int AnchorBrandId { get; set; }
        public String AnchorBrandNameEnglish { get; set; }
        public String AnchorBrandNameFrench { get; set; }
        public String AnchorBrandNameSpanish { get; set; }
        public String AnchorBrandNameGerman { get; set; }
        public int DisplayOrder { get; set; }
        public int AnchorStatus { get; set; }
        public int DrillingMethodID { get; set; }
        public int SpecificationID { get; set; }
    }
}
