/*
 * Maps rows of vw_GetSoffitAnchorData_All, a flat listing of anchor group, type, brand and family
 * with underscore-suffixed per-language names. It adds connection style, material and steel ids,
 * material grade, diameter, two embedment columns, display size, insert family, approval revision,
 * sort diameter and specification. The class stands alone rather than deriving from
 * GetAnchorsViewBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetSoffitAnchorData_All")]
    public class GetSoffitAnchorDataAllView
    {
        /// <summary>
        /// The nullable AnchorGroupId is the only key column, so rows with the same group id are
        /// identified as the same entity.
        /// </summary>
        [Key]
        public int? AnchorGroupId { get; set; }
        /// <summary>
        /// AnchorFamilyID and AnchorFamilyId are two properties differing only in case, each mapped
        /// to a column of its own exact name.
        /// </summary>
        public int? AnchorFamilyID { get; set; }
        public String AnchorGroup_English { get; set; }
        public String AnchorGroup_French { get; set; }
        public String AnchorGroup_Spanish { get; set; }
        public String AnchorGroup_German { get; set; }
        public int? AnchorTypeID { get; set; }
        public String AnchorType_English { get; set; }
        public String AnchorType_French { get; set; }
        public String AnchorType_Spanish { get; set; }
        public String AnchorType_German { get; set; }
        public int? AnchorBrandId { get; set; }
        public String AnchorBrand_English { get; set; }
        public String AnchorBrand_French { get; set; }
        public String AnchorBrand_Spanish { get; set; }
        public String AnchorBrand_German { get; set; }
        /// <summary>
        /// This nullable family id is read independently of AnchorFamilyID above.
        /// </summary>
        public int? AnchorFamilyId { get; set; }
        public String AnchorFamily_English { get; set; }
        public String AnchorFamily_French { get; set; }
        public String AnchorFamily_Spanish { get; set; }
        public String AnchorFamily_German { get; set; }
        public int? ConnectionStyleId { get; set; }
        public String Style { get; set; }
        public int? MaterialID { get; set; }
        public int? MaterialSteelID { get; set; }
        public String MaterialGrade_English { get; set; }
        public String MaterialGrade_French { get; set; }
        public String MaterialGrade_Spanish { get; set; }
        public String MaterialGrade_German { get; set; }
        public String Material { get; set; }
        /// <summary>
        /// Diameter is a non-nullable double, so it must be present on every row, unlike the
        /// nullable Embedment and Embedement columns.
        /// </summary>
        public double Diameter { get; set; }
        public double? Embedment { get; set; }
        public double? Embedement { get; set; }
        public String AnchorDisplaySize { get; set; }
        public int? InsertFamilyId { get; set; }
        public String InsertFamilyName_English { get; set; }
        public String InsertFamilyName_French { get; set; }
        public String InsertFamilyName_Spanish { get; set; }
        public String InsertFamilyName_German { get; set; }
        public DateTime? ApprovalDateRevision { get; set; }
        public double? AnchorSortDiameter { get; set; }
        /// <summary>
        /// SpecificationID is non-nullable, so every row must carry a specification id.
        /// </summary>
        public int SpecificationID { get; set; }
    }
}
