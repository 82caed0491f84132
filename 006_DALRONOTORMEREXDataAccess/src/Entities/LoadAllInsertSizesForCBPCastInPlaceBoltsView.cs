/*
 * Maps each row of the cast-in-place bolts view to an insert size with family names, display and
 * numeric diameters, material yield, material text, nut and washer geometry, and drilling method.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertSizesForCBP_CastInPlaceBolts")]

    public class LoadAllInsertSizesForCBPCastInPlaceBoltsView
    {
        public int InsertFamilyId { get; set; }
        public string InsertFamilyName { get; set; }
        public string AnchorFamilyName { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double NominalDiameter { get; set; }
        public double OriginalDiameter { get; set; }
        public double MaterialYield { get; set; }
        public string ProductMaterial { get; set; }
        public string ProductMaterialFilter { get; set; }
        /// <summary>
        /// Every numeric property in this class is non-nullable, so a NULL in any of those columns
        /// makes the row fail to materialize.
        /// </summary>
        public int NutGeometryID { get; set; }
        public double NutHeight { get; set; }
        public double WidthAcrossCorners { get; set; }
        public double WidthAcrossFlats { get; set; }
        public int WasherGeometryID { get; set; }
        public double WasherOD { get; set; }
        public double WasherThickness { get; set; }
        public int NutFamilyID { get; set; }
        public int WasherFamilyID { get; set; }
        public int DrillingMethodID { get; set; }

        /// <summary>
        /// AnchorFamilyId is the only key, so tracked rows that share it resolve to one entity even
        /// if their AnchorID differs.
        /// </summary>
        [Key]
        public int AnchorFamilyId { get; set; }
        public int AnchorID { get; set; }

        public int AnchorGroupId { get; set; }
    }
}
