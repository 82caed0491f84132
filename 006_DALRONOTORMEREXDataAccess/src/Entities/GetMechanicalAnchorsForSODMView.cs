/*
 * Maps rows of vw_GetMechanicalAnchorsForSODM to a GetAnchorsViewBase subclass. Family, type and
 * brand names use an underscore-and-language suffix, and a row also holds group, image id,
 * approval, display order, status and specification.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetMechanicalAnchorsForSODM")]
    public class GetMechanicalAnchorsForSODMView : GetAnchorsViewBase
    {
        /// <summary>
        /// AnchorFamilyID is the non-nullable key column.
        /// </summary>
        [Key]
        public int AnchorFamilyID { get; set; }
        /// <summary>
        /// Each underscore name maps directly to a view column of exactly that name.
        /// </summary>
        public String AnchorFamilyName_English { get; set; }
        public String AnchorFamilyName_French { get; set; }
        public String AnchorFamilyName_Spanish { get; set; }
        public String AnchorFamilyName_German { get; set; }
        public int AnchorGroupID { get; set; }
        public String AnchorGroupName { get; set; }
        public int AnchorTypeID { get; set; }
        public String AnchorTypeName_English { get; set; }
        public String AnchorTypeName_French { get; set; }
        public String AnchorTypeName_Spanish { get; set; }
        public String AnchorTypeName_German { get; set; }
        public int? ImageId { get; set; }
        public int? ApprovalID { get; set; }
        /// <summary>
        /// Both approval dates are non-nullable DateTime while ApprovalID is nullable, so a row
        /// without an approval id still needs both dates.
        /// </summary>
        public DateTime ApprovalStartDate { get; set; }
        public DateTime ApprovalEndDate { get; set; }
        public int AnchorBrandId { get; set; }
        public String AnchorBrandName { get; set; }
        public String AnchorBrandName_English { get; set; }
        public String AnchorBrandName_French { get; set; }
        public String AnchorBrandName_Spanish { get; set; }
        public String AnchorBrandName_German { get; set; }
        public int DisplayOrder { get; set; }
        public int AnchorStatus { get; set; }
        public int SpecificationID { get; set; }
    }
}
