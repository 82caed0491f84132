/*
 * Maps rows of vw_LoadAllInsertMaterialTypesForSODM_Mechanical. Each row holds diameter, hole
 * size, yield, brittleness, steel area, ultimate strength, threads per inch and length limit. It
 * also holds single-language material, filter and grade text, with steel, coating and image ids
 * and an anchor display size.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertMaterialTypesForSODM_Mechanical")]
    public class LoadAllInsertMaterialTypesForSODMMechanicalView
    {
        public int InsertFamilyId { get; set; }
        /// <summary>
        /// AnchorFamilyId is the key, so InsertFamilyId may repeat across rows.
        /// </summary>
        [Key]
        public int AnchorFamilyId { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double? NominalDiameter { get; set; }
        public double? DrillHoleSize { get; set; }
        public double? MaterialYield { get; set; }
        /// <summary>
        /// IsBrittle is plain bool, so each row must carry a value.
        /// </summary>
        public bool IsBrittle { get; set; }
        public double? EffectiveSteelArea { get; set; }
        public double? MaterialUltimate { get; set; }
        public double? ThreadsPerInch { get; set; }
        public int? LengthMax { get; set; }
        public string ProductMaterial { get; set; }
        public string ProductMaterialFilter { get; set; }
        public int? MaterialSteelOrganizationID { get; set; }
        public int? MaterialSteelSpecificationID { get; set; }
        public int? CoatingID { get; set; }
        public int? MaterialSteelID { get; set; }
        public string MaterialGrade { get; set; }
        public int? ImageId { get; set; }

        /// <summary>
        /// AnchorDisplaySize is a separate column from DisplayNominalDiameter and may be null on
        /// its own.
        /// </summary>
        public string AnchorDisplaySize { get; set; }
    }
}
