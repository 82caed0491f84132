using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps the adhesive sizes for the design-method variant. It keeps the same nullable nut and
    /// washer set as the adhesive view, but spells the names with the ID suffix.
    /// </summary>
    [Table("vw_LoadAllInsertSizesForCBP_AdhesiveDesignMethodNot")]

    public class LoadAllInsertSizesForCBP_AdhesiveDesignMethodNotView
    {
        // Matches: int InsertFamilyId
        public int InsertFamilyId { get; set; }

        // Matches: InsertFamilyName → string
        public string InsertFamilyName { get; set; }

        // Matches: AnchorFamilyId → int
        [Key]
        public int AnchorFamilyId { get; set; }

        // Matches: AnchorGroupId → int
        public int AnchorGroupId { get; set; }

        // Matches: AnchorFamilyName → string
        public string AnchorFamilyName { get; set; }

        // Matches: DisplayNominalDiameter → string
        public string DisplayNominalDiameter { get; set; }

        // Matches: NominalDiameter → double
        public double NominalDiameter { get; set; }

        // Matches: OriginalDiameter → double
        public double OriginalDiameter { get; set; }

        // Matches: AnchorDisplaySize → string
        public string AnchorDisplaySize { get; set; }

        // Matches: AnchorID → int
        public int AnchorID { get; set; }

        // Matches: NutGeometryID → int?
        public int? NutGeometryID { get; set; }

        // Matches: NutHeight → double?
        public double? NutHeight { get; set; }

        // Matches: WidthAcrossCorners → double?
        public double? WidthAcrossCorners { get; set; }

        // Matches: WidthAcrossFlats → double?
        public double? WidthAcrossFlats { get; set; }

        // Matches: WasherGeometryID → int?
        public int? WasherGeometryID { get; set; }

        // Matches: WasherOD → double?
        public double? WasherOD { get; set; }

        // Matches: WasherThickness → double?
        public double? WasherThickness { get; set; }

        // Matches: NutFamilyID → int?
        public int? NutFamilyID { get; set; }

        // Matches: WasherFamilyID → int?
        public int? WasherFamilyID { get; set; }

        // Matches: DrillingMethodID → int
        public int DrillingMethodID { get; set; }
    }
}
