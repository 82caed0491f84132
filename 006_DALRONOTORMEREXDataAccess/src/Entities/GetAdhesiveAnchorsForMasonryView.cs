/*
 * Adhesive anchor list row from vw_GetAdhesiveAnchorsForMasonry. It holds family, type and brand
 * with names in four languages, plus group, image, drilling, specification, design type, display
 * order, approval and status values. The ductility, bending, approval report and status name
 * columns come from GetAnchorsViewBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAdhesiveAnchorsForMasonry")]
    public class GetAdhesiveAnchorsForMasonryView : GetAnchorsViewBase
    {
        /// <summary>
        /// AnchorFamilyID is the key, so each family is one entity in a query result.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }

        public string AnchorFamilyNameEnglish { get; set; }
        public string AnchorFamilyNameFrench { get; set; }
        public string AnchorFamilyNameSpanish { get; set; }
        public string AnchorFamilyNameGerman { get; set; }
        public int AnchorGroupID { get; set; }
        public string AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        public string AnchorTypeName { get; set; }
        public string AnchorTypeNameEnglish { get; set; }
        public string AnchorTypeNameFrench { get; set; }
        public string AnchorTypeNameSpanish { get; set; }
        public string AnchorTypeNameGerman { get; set; }
        public int? ImageID { get; set; }
        public int? ImageforTS { get; set; }
        public int? DrillingMethodID { get; set; }
        public int SpecificationID { get; set; }
        /// <summary>
        /// SpecificationIDLink is a second required specification column beside SpecificationID.
        /// </summary>
        public int SpecificationIDLink { get; set; }
        public int DesignType { get; set; }
        public int DisplayOrder { get; set; }
        public int? ApprovalID { get; set; }
        /// <summary>
        /// The approval ID and dates are nullable. AnchorStatus is a required int next to the
        /// inherited AnchorStatusName.
        /// </summary>
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public int AnchorStatus { get; set; }
        public int? AnchorBrandId { get; set; }
        public string AnchorBrandNameEnglish { get; set; }
        public string AnchorBrandNameFrench { get; set; }
        public string AnchorBrandNameSpanish { get; set; }
        public string AnchorBrandNameGerman { get; set; }
    }
}
