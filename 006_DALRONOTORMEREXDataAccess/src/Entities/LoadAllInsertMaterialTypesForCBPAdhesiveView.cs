/*
 * Maps rows of vw_LoadAllInsertMaterialTypesForCBPAdhesive, one per insert family. Each row holds
 * material, family name, filter text and grade text in four languages, with diameter, hole size,
 * yield, length limit and steel, coating and image ids. All text is passed through as stored.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertMaterialTypesForCBPAdhesive")]
    public class LoadAllInsertMaterialTypesForCBPAdhesiveView
    {
        /// <summary>
        /// InsertFamilyId alone is the key, so AnchorFamilyId, which is nullable, can repeat or be
        /// missing across rows.
        /// </summary>
        [Key]
        public int InsertFamilyId { get; set; }
        public string ProductMaterialEnglish { get; set; }
        public string ProductMaterialFrench { get; set; }
        public string ProductMaterialSpanish { get; set; }
        public string ProductMaterialGerman { get; set; }
        /// <summary>
        /// Family names come once per language. A row can have some languages filled and others
        /// null.
        /// </summary>
        public string InsertFamilyNameEnglish { get; set; }
        public string InsertFamilyNameFrench { get; set; }
        public string InsertFamilyNameSpanish { get; set; }
        public string InsertFamilyNameGerman { get; set; }
        public int? AnchorFamilyId { get; set; }
        public string AnchorFamilyName { get; set; }

        public string DisplayNominalDiameter { get; set; }
        public double? DrillHoleSize { get; set; }
        public double? NominalDiameter { get; set; }
        public double? MaterialYield { get; set; }
        /// <summary>
        /// IsBrittle is plain bool, so a NULL in that column cannot be read into the object.
        /// </summary>
        public bool IsBrittle { get; set; }
        /// <summary>
        /// DrillingMethodID appears only in this view among the material views in this set.
        /// </summary>
        public int? DrillingMethodID { get; set; }
        /// <summary>
        /// LengthMax is int? here, whereas the SODM adhesive view declares it as double?.
        /// </summary>
        public int? LengthMax { get; set; }
        public int? MaterialSteelOrganizationID { get; set; }
        public int? MaterialSteelSpecificationID { get; set; }
        public int? CoatingID { get; set; }
        public int? MaterialSteelID { get; set; }
        public string ProductMaterialFilterEnglish { get; set; }
        public string ProductMaterialFilterFrench { get; set; }
        public string ProductMaterialFilterSpanish { get; set; }
        public string ProductMaterialFilterGerman { get; set; }
        public string MaterialGradeEnglish { get; set; }
        public string MaterialGradeFrench { get; set; }
        public string MaterialGradeSpanish { get; set; }
        public string MaterialGradeGerman { get; set; }
        public int? ImageId { get; set; }
    }
}
