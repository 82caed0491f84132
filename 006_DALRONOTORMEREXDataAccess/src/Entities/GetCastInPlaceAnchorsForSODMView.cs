/*
 * Maps rows of vw_GetCastInPlaceAnchorsForSODM to a GetAnchorsViewBase subclass. Family, type and
 * brand each have a plain name column besides names in the EnglishName style per language, and the
 * row also holds group, image id, approval, display order and status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetCastInPlaceAnchorsForSODM")]
    public class GetCastInPlaceAnchorsForSODMView : GetAnchorsViewBase
    {
        /// <summary>
        /// The key and the group, type, brand, display order and status ids are non-nullable ints,
        /// so a NULL in any of those columns makes reading the row fail.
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
        public String AnchorTypeEnglishName { get; set; }
        public String AnchorTypeFrenchName { get; set; }
        public String AnchorTypeSpanishName { get; set; }
        public String AnchorTypeGermanName { get; set; }
        /// <summary>
        /// ImageId, ApprovalID and both approval dates are the only nullable value columns, and
        /// this class has no specification id.
        /// </summary>
        public int? ImageId { get; set; }
        public int? ApprovalID { get; set; }
        public DateTime? ApprovalStartDate { get; set; }
        public DateTime? ApprovalEndDate { get; set; }
        public int AnchorBrandId { get; set; }
        public String AnchorBrandName { get; set; }
        public String AnchorBrandEnglishName { get; set; }
        public String AnchorBrandFrenchName { get; set; }
        public String AnchorBrandSpanishName { get; set; }
        public String AnchorBrandGermanName { get; set; }
        public int DisplayOrder { get; set; }
        public int AnchorStatus { get; set; }
    }
}
