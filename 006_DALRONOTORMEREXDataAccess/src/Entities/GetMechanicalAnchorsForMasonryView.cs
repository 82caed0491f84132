/*
 * Mechanical anchor list row from vw_GetMechanicalAnchorsForMasonry, parallel to the adhesive list
 * view. It holds family, type and brand names in four languages, plus group, image, drilling,
 * specification, design type, display order, approval and status values. It also has the columns
 * inherited from GetAnchorsViewBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetMechanicalAnchorsForMasonry")]
    public class GetMechanicalAnchorsForMasonryView : GetAnchorsViewBase
    {
        /// <summary>
        /// AnchorFamilyID is the key. Unlike the adhesive view, there is no SpecificationIDLink
        /// column.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }
        public string AnchorFamilyEnglish { get; set; }
        public string AnchorFamilyFrench { get; set; }
        public string AnchorFamilySpanish { get; set; }
        public string AnchorFamilyGerman { get; set; }
        public int AnchorGroupID { get; set; }
        public string AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        public string AnchorTypeName { get; set; }
        public string AnchorTypeNameEnglish { get; set; }
        /// <summary>
        /// AnchorTypeNameEnglish and AnchorTypeEnglish are separate columns, each mapped by its own
        /// name.
        /// </summary>
        public string AnchorTypeEnglish { get; set; }
        public string AnchorTypeFrench { get; set; }
        public string AnchorTypeSpanish { get; set; }
        public string AnchorTypeGerman { get; set; }
        public int? ImageID { get; set; }
        public int? ImageforTS { get; set; }
        public int? DrillingMethodID { get; set; }
        public int SpecificationID { get; set; }
        public int DesignType { get; set; }
        /// <summary>
        /// DisplayOrder is nullable here but required in the adhesive list view.
        /// </summary>
        public int? DisplayOrder { get; set; }
        public int? ApprovalID { get; set; }
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public int AnchorStatus { get; set; }
        public int? AnchorBrandId { get; set; }
        public string AnchorBrandGerman { get; set; }
        public string AnchorBrandEnglish { get; set; }
        public string AnchorBrandFrench { get; set; }
        public string AnchorBrandSpanish { get; set; }
    }
}
