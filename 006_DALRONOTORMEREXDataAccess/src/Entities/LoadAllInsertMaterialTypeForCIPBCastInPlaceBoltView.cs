/*
 * Maps rows of vw_LoadAllInsertMaterialTypeForCIPB_CastInPlaceBolt, linking an insert family to an
 * anchor family, its diameter and yield. It also holds material names in four languages and the
 * steel, coating and image ids. The mapper reads it through its annotations.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertMaterialTypeForCIPB_CastInPlaceBolt")]
    public class LoadAllInsertMaterialTypeForCIPBCastInPlaceBoltView
    {
        public int   InsertFamilyId { get; set; }
        public string InsertFamilyName { get; set; }
        /// <summary>
        /// Only the non-nullable AnchorFamilyId is the key, so InsertFamilyId and AnchorGroupId may
        /// repeat across rows.
        /// </summary>
        [Key]
        public int   AnchorFamilyId { get; set; }
        public int AnchorGroupId { get; set; }
        public string   AnchorFamilyName { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double? NominalDiameter { get; set; }
        public double? MaterialYield { get; set; }

        /// <summary>
        /// Each language has a material name and a separate filter column. All eight are strings
        /// and can be null independently of each other.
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
        /// ImageId is plain int, so every row must supply an image id.
        /// </summary>
        public int ImageId { get; set; }

    }
}
