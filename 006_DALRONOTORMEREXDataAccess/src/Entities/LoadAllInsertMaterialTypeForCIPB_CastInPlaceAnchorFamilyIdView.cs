/*
 * Maps rows of vw_LoadAllInsertMaterialTypeForCIPB_CastInPlaceAnchorFamilyId. It has the same
 * columns as the cast-in-place bolt material view, but AnchorFamilyId and AnchorGroupId are
 * declared nullable. Each language still has its own material and filter strings.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertMaterialTypeForCIPB_CastInPlaceAnchorFamilyId")]
    public class LoadAllInsertMaterialTypeForCIPB_CastInPlaceAnchorFamilyIdView
    {
        public int   InsertFamilyId { get; set; }
        public string InsertFamilyName { get; set; }
        /// <summary>
        /// The key is declared int? here, whereas the bolt material view declares the same key as
        /// int.
        /// </summary>
        [Key]
        public int?   AnchorFamilyId { get; set; }
        public int? AnchorGroupId { get; set; }
        public string   AnchorFamilyName { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double? NominalDiameter { get; set; }
        public double? MaterialYield { get; set; }
        /// <summary>
        /// The material name and filter text come as one pair per language. A caller reads the pair
        /// for its language, and either string may be null.
        /// </summary>
        public string ProductMaterialEnglish { get; set; }
        public string   ProductMaterialFilterEnglish { get; set; }
        public string   ProductMaterialFrench { get; set; }
        public string   ProductMaterialFilterFrench { get; set; }
        public string   ProductMaterialSpanish { get; set; }
        public string   ProductMaterialFilterSpanish { get; set; }
        public string   ProductMaterialGerman { get; set; }
        public string   ProductMaterialFilterGerman { get; set; }
        public int? MaterialSteelOrganizationID { get; set; }
        public int? MaterialSteelSpecificationID { get; set; }
        public int? CoatingID { get; set; }
        public int? MaterialSteelID { get; set; }
        /// <summary>
        /// ImageId stays non-nullable, unlike in the CBP and SODM views, so each row must carry an
        /// image id.
        /// </summary>
        public int ImageId { get; set; }
    }
}
