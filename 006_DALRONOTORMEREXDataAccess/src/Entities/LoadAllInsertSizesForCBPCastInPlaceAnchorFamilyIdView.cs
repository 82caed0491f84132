using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps the cast-in-place insert sizes filtered by anchor family. Nut and washer columns are
    /// non-nullable here, so a NULL from the view fails materialization instead of yielding null.
    /// </summary>
    [Table("vw_LoadAllInsertSizesForCBP_CastInPlaceAnchorFamilyId")]

    public class LoadAllInsertSizesForCBPCastInPlaceAnchorFamilyIdView
    {
        // Matches: int InsertFamilyId
        public int InsertFamilyId { get; set; }

        // Matches: QPlus.NPM_BaseAnchorFamilies.InsertFamilyName → string
        public string InsertFamilyName { get; set; }

        // Matches: BAF.ID → int
        [Key]
        public int AnchorFamilyId { get; set; }

        // Matches: BAF.Family → string
        public string AnchorFamilyName { get; set; }

        // Matches: ROUND(StandardDiameter,0) → string
        public string DisplayNominalDiameter { get; set; }

        // Matches: ROUND(AFI.StandardDiameter/...,3) → double
        public double NominalDiameter { get; set; }

        // Matches: AFI.OriginalDiameter → double
        public double OriginalDiameter { get; set; }

        // Matches: AFI.MaterialYield → double
        public double MaterialYield { get; set; }

        // Matches: AFI.ID AS AnchorID → int
        public int AnchorID { get; set; }

        // Matches: AFI.NutGeometryID AS NutGeometryID → int
        public int NutGeometryID { get; set; }

        // Matches: AFI.NutHeight → double
        public double NutHeight { get; set; }

        // Matches: AFI.WidthAcrossCorners → double
        public double WidthAcrossCorners { get; set; }

        // Matches: AFI.WidthAcrossFlats → double
        public double WidthAcrossFlats { get; set; }

        // Matches: AFI.WasherGeometryID AS WasherGeometryID → int
        public int WasherGeometryID { get; set; }

        // Matches: AFI.WasherOD → double
        public double WasherOD { get; set; }

        // Matches: AFI.WasherThickness → double
        public double WasherThickness { get; set; }

        // Matches: NF.NutFamilyID → int
        public int NutFamilyID { get; set; }

        // Matches: WF.WasherFamilyID → int
        public int WasherFamilyID { get; set; }
    }
}
