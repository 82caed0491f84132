/*
 * Maps rows of vw_GetMechanicalAnchorsForCBPTODM to a GetAnchorsViewBase subclass. Family, type
 * and brand each carry a plain name and names per language, and a row adds group, an image id with
 * image bytes, approval, display order, status, drilling method and specification.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetMechanicalAnchorsForCBPTODM")]
    public class GetMechanicalAnchorsForCBPTODMView : GetAnchorsViewBase
    {
        /// <summary>
        /// AnchorFamilyID is the non-nullable key, so every row must carry a family id.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }
        public String AnchorFamilyName { get; set; }
        public String AnchorFamilyEnglishName { get; set; }
        public String AnchorFamilyFrenchName { get; set; }
        public String AnchorFamilySpanishName { get; set; }
        public String AnchorFamilyGermanName { get; set; }
        public int AnchorGroupID { get; set; }
        public String AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        public String AnchorTypeName { get; set; }
        public String AnchorTypeNameEnglish { get; set; }
        public String AnchorTypeNameFrench { get; set; }
        public String AnchorTypeNameSpanish { get; set; }
        public String AnchorTypeNameGerman { get; set; }
        public int ImageId { get; set; }
        /// <summary>
        /// ImageforTS holds raw bytes, kept apart from the int ImageId.
        /// </summary>
        public Byte[] ImageforTS { get; set; }
        public int ApprovalID { get; set; }
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public int AnchorBrandId { get; set; }
        public String AnchorBrandName { get; set; }
        public String AnchorBrandNameEnglish { get; set; }
        public String AnchorBrandNameFrench { get; set; }
        public String AnchorBrandNameSpanish { get; set; }
        public String AnchorBrandNameGerman { get; set; }
        public int DisplayOrder { get; set; }
        public int AnchorStatus { get; set; }
        /// <summary>
        /// DrillingMethodID and the two approval dates are the only nullable value columns; every
        /// other int here must be present on each row.
        /// </summary>
        public int? DrillingMethodID { get; set; }
        public int SpecificationID { get; set; }
    }
}
