using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps the adhesive insert-size view as read-only rows. Entity Framework treats AnchorFamilyId
    /// as the key, so rows sharing one family id are treated as the same entity within a context.
    /// </summary>
    [Table("vw_LoadAllInsertSizesForCBP_Adhesive")]

    public class LoadAllInsertSizesForCBPAdhesiveView
    {
        // Matches: int InsertFamilyId
        public int InsertFamilyId { get; set; }

        // Matches: QPlus.NPM_BaseAnchorFamilies.InsertFamilyName → string
        public string InsertFamilyName { get; set; }

        // Matches: BAF.ID AS AnchorFamilyId → int (signed)
        [Key]
        public int AnchorFamilyId { get; set; }

        // Matches: BAF.AnchorGroupID → int
        public int AnchorGroupId { get; set; }

        // Matches: BAF.Family → string
        public string AnchorFamilyName { get; set; }

        // Matches: ROUND(StandardDiameter,0) → string
        public string DisplayNominalDiameter { get; set; }

        /// <summary>
        /// Holds the per-size anchor id. Unlike AnchorFamilyId it is not the key, so it can differ
        /// between rows that share a family.
        /// </summary>
        public int AnchorID { get; set; }

        // Matches: ROUND(StandardDiameter,0) → double
        public double NominalDiameter { get; set; }

        // Matches: ACFI.OriginalDiameter → double
        public double OriginalDiameter { get; set; }

        // Matches: ACFI.NutGeometryID AS NutGeometryId → int?
        public int? NutGeometryId { get; set; }

        // Matches: ACFI.NutHeight → double?
        public double? NutHeight { get; set; }

        // Matches: ACFI.WidthAcrossCorners → double?
        public double? WidthAcrossCorners { get; set; }

        // Matches: ACFI.WidthAcrossFlats → double?
        public double? WidthAcrossFlats { get; set; }

        // Matches: ACFI.WasherGeometryID AS WasherGeometryId → int?
        public int? WasherGeometryId { get; set; }

        // Matches: ACFI.WasherOD → double?
        public double? WasherOD { get; set; }

        // Matches: ACFI.WasherThickness → double?
        public double? WasherThickness { get; set; }

        // Matches: NF.NutFamilyID AS NutFamilyId → int?
        public int? NutFamilyId { get; set; }

        // Matches: WF.WasherFamilyID AS WasherFamilyId → int?
        public int? WasherFamilyId { get; set; }

        // Matches: ACFI.DrillingMethodID → int (implied from column type)
        public int DrillingMethodID { get; set; }
    }
}
