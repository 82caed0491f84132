/*
 * Maps rows of vw_LoadAllInsertMaterialTypesForCBPCastInPlace, one per insert family. Beside the
 * four-language material, name, grade and filter text, it adds brittleness, effective steel area,
 * ultimate strength and threads per inch. Unlike the CBP adhesive and bolt views, it has no
 * AnchorFamilyName column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertMaterialTypesForCBPCastInPlace")]
    public class LoadAllInsertMaterialTypesForCBPCastInPlaceView
    {
        /// <summary>
        /// InsertFamilyId is the only key column, so the view should return one row for each insert
        /// family.
        /// </summary>
        [Key]
        public int InsertFamilyId { get; set; }
        public string ProductMaterialEnglish { get; set; }
        public string ProductMaterialFrench { get; set; }
        public string ProductMaterialSpanish { get; set; }
        public string ProductMaterialGerman { get; set; }
        public string InsertFamilyNameEnglish { get; set; }
        public string InsertFamilyNameFrench { get; set; }
        public string InsertFamilyNameSpanish { get; set; }
        public string InsertFamilyNameGerman { get; set; }
        public int? AnchorFamilyId { get; set; }

        public string DisplayNominalDiameter { get; set; }
        public double? NominalDiameter { get; set; }


        public double? DrillHoleSize { get; set; }
        public double? MaterialYield { get; set; }
        /// <summary>
        /// IsBrittle is non-nullable, so every row must supply a value.
        /// </summary>
        public bool IsBrittle { get; set; }
        /// <summary>
        /// These steel values are nullable doubles and are passed through unchanged. Check HasValue
        /// before using them in a calculation.
        /// </summary>
        public double? EffectiveSteelArea { get; set; }
        public double? MaterialUltimate { get; set; }
        public double? ThreadsPerInch { get; set; }
        public int? LengthMax { get; set; }
        public int? MaterialSteelOrganizationID { get; set; }
        public int? MaterialSteelSpecificationID { get; set; }

        public int? CoatingID { get; set; }

        /// <summary>
        /// AnchorGroupId is plain int while AnchorFamilyId above is int?, so a row needs a group id
        /// even without a family id.
        /// </summary>
        public int AnchorGroupId { get; set; }

        public int? MaterialSteelID { get; set; }
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }
        public string ProductMaterialFilterEnglish { get; set; }
        public string ProductMaterialFilterFrench { get; set; }
        public string ProductMaterialFilterSpanish { get; set; }
        public string ProductMaterialFilterGerman { get; set; }
        public int? ImageId { get; set; }
    }

}
