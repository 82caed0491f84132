/*
 * Maps rows of vw_LoadAllInsertMaterialTypesForCBPMechanical, one per insert family. Each row
 * holds two size labels, hole size, yield, brittleness, steel area, ultimate strength, threads per
 * inch and length limit. It also holds material, grade, filter and family-name text in four
 * languages, plus steel, coating and image ids.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertMaterialTypesForCBPMechanical")]
    public class LoadAllInsertMaterialTypesForCBPMechanicalView
    {
        /// <summary>
        /// InsertFamilyId alone is the key, so AnchorFamilyId, which is nullable, may repeat or be
        /// null.
        /// </summary>
        [Key]
        public int InsertFamilyId { get; set; }

        public int? AnchorFamilyId { get; set; }
        public string DisplayNominalDiameter { get; set; }
        /// <summary>
        /// AnchorDisplaySize and DisplayNominalDiameter are two separate text columns. Neither is
        /// derived from the other here.
        /// </summary>
        public string AnchorDisplaySize { get; set; }
        public double? DrillHoleSize { get; set; }
        public double? NominalDiameter { get; set; }
        public double? MaterialYield { get; set; }
        /// <summary>
        /// IsBrittle is plain bool, so a NULL in that column cannot be read into the object.
        /// </summary>
        public bool IsBrittle { get; set; }
        public double? EffectiveSteelArea { get; set; }
        public double? MaterialUltimate { get; set; }
        public double? ThreadsPerInch { get; set; }
        public int? LengthMax { get; set; }
        public int? MaterialSteelOrganizationID { get; set; }
        public int? MaterialSteelSpecificationID { get; set; }
        public int? CoatingID { get; set; }
        public int? MaterialSteelID { get; set; }
        /// <summary>
        /// The text columns come in sets of four languages: material, grade, filter and family
        /// name. The caller picks one language, and any of these strings may be null.
        /// </summary>
        public string ProductMaterialEnglish { get; set; }
        public string ProductMaterialFrench { get; set; }
        public string ProductMaterialSpanish { get; set; }
        public string ProductMaterialGerman { get; set; }
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }
        public string ProductMaterialFilterEnglish { get; set; }
        public string ProductMaterialFilterFrench { get; set; }
        public string ProductMaterialFilterSpanish { get; set; }
        public string ProductMaterialFilterGerman { get; set; }
        public string InsertFamilyNameEnglish { get; set; }
        public string InsertFamilyNameFrench { get; set; }
        public string InsertFamilyNameSpanish { get; set; }
        public string InsertFamilyNameGerman { get; set; }
        public int? ImageId { get; set; }
    }

}
