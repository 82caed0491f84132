/*
 * Maps rows of vw_LoadAllInsertMaterialTypesForSODM_CastInPlace. Each row holds an anchor family
 * and group with size labels, diameter, hole size, yield, brittleness, steel area, ultimate
 * strength, threads per inch and length limit. It also holds single-language material, filter and
 * grade text, plus steel, coating and image ids.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertMaterialTypesForSODM_CastInPlace")]
    public class LoadAllInsertMaterialTypesForSODMCastInPlaceView
    {
        public int InsertFamilyId { get; set; }
        /// <summary>
        /// AnchorFamilyId is the key, not InsertFamilyId, so one insert family can appear in
        /// several rows, one per anchor family.
        /// </summary>
        [Key]
        public int AnchorFamilyId { get; set; }
        public string AnchorDisplaySize { get; set; }
        public int AnchorGroupId { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double? NominalDiameter { get; set; }
        public double? DrillHoleSize { get; set; }
        public double? MaterialYield { get; set; }
        public bool IsBrittle { get; set; }
        public double? EffectiveSteelArea { get; set; }
        public double? MaterialUltimate { get; set; }
        public double? ThreadsPerInch { get; set; }
        public int? LengthMax { get; set; }
        /// <summary>
        /// Material, filter and grade each come as one string here, without per-language columns,
        /// and each may be null.
        /// </summary>
        public string ProductMaterial { get; set; }
        public string ProductMaterialFilter { get; set; }
        public int? MaterialSteelOrganizationID { get; set; }
        public int? MaterialSteelSpecificationID { get; set; }
        public int? CoatingID { get; set; }
        public int? MaterialSteelID { get; set; }
        public string MaterialGrade { get; set; }
        public int? ImageId { get; set; }
    }
}
