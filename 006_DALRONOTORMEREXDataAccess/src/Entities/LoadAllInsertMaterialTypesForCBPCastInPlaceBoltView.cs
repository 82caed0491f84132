/*
 * Maps rows of vw_LoadAllInsertMaterialTypesForCBPCastInPlaceBolt, one per insert family. Each row
 * holds four-language material, family name, grade and filter text, plus diameter, hole size,
 * yield, length limit and steel, coating and image ids. Unlike the other CBP views here, it
 * carries no IsBrittle column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertMaterialTypesForCBPCastInPlaceBolt")]
    public class LoadAllInsertMaterialTypesForCBPCastInPlaceBoltView
    {
        /// <summary>
        /// Only InsertFamilyId is the key, so the view is expected to return each insert family
        /// once.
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
        public string AnchorFamilyName { get; set; }

        public string DisplayNominalDiameter { get; set; }
        public double? NominalDiameter { get; set; }


        /// <summary>
        /// All numeric columns from here on are nullable, so a row may leave any of them empty.
        /// </summary>
        public double? DrillHoleSize { get; set; }
        public double? MaterialYield { get; set; }
        public int? LengthMax { get; set; }
        public int? MaterialSteelOrganizationID { get; set; }
        public int? MaterialSteelSpecificationID { get; set; }

        public int? CoatingID { get; set; }

        public int? MaterialSteelID { get; set; }
        /// <summary>
        /// Grade and filter text each come in four language columns. The caller selects one
        /// language, and any of them may be null.
        /// </summary>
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
