/*
 * Maps rows of vw_LoadAllInsertMaterialTypesForSODM_Adhesive, one per insert family. Each row
 * holds a single material, grade and family-name string, and filter text in four language columns.
 * It also holds diameter, hole size, yield, brittleness, length limit and steel, coating and image
 * ids.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertMaterialTypesForSODM_Adhesive")]
    public class LoadAllInsertMaterialTypesForSODMAdhesiveView
    {
        /// <summary>
        /// InsertFamilyId is the key, while AnchorFamilyId is a plain int that every row must
        /// supply.
        /// </summary>
        [Key]
        public int InsertFamilyId { get; set; }
        public string InsertFamilyName { get; set; }
        public int AnchorFamilyId { get; set; }
        public string AnchorFamilyName { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double? NominalDiameter { get; set; }
        public double? DrillHoleSize { get; set; }
        public double? MaterialYield { get; set; }
        public bool IsBrittle { get; set; }
        /// <summary>
        /// LengthMax is double? here, but int? in the CBP and other SODM views.
        /// </summary>
        public double? LengthMax { get; set; }
        public string ProductMaterial { get; set; }
        /// <summary>
        /// These filter properties keep underscores in their names, so they bind to columns named
        /// that way, not to the CBP-style names without underscores.
        /// </summary>
        public string ProductMaterialFilter_English { get; set; }
        public string ProductMaterialFilter_French { get; set; }
        public string ProductMaterialFilter_Spanish { get; set; }
        public string ProductMaterialFilter_German { get; set; }
        public int? MaterialSteelOrganizationID { get; set; }
        public int? MaterialSteelSpecificationID { get; set; }
        public int? CoatingID { get; set; }
        public int? MaterialSteelID { get; set; }
        public string MaterialGrade { get; set; }
        public int? ImageId { get; set; }
    }
}
