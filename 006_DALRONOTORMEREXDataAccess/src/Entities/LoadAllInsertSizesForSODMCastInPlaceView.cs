using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps the SODM cast-in-place sizes. The view supplies DrillHoleSize and LengthMax as constant
    /// 0 rather than real measurements.
    /// </summary>
    [Table("vw_LoadAllInsertSizesForSODM_CastInPlace")]

    public class LoadAllInsertSizesForSODMCastInPlaceView
    {
        // Matches: int InsertFamilyId
        public int InsertFamilyId { get; set; }

        // Matches: BAF.ID → int, marked as PK
        [Key]
        public int AnchorFamilyId { get; set; }

        // Matches: BAF.AnchorGroupId → int
        public int AnchorGroupId { get; set; }

        // Matches: DisplayNominalDiameter → string
        public string DisplayNominalDiameter { get; set; }

        // Matches: ROUND(BAF.StandardDiameter,2) → double
        public double NominalDiameter { get; set; }

        // Matches: AFI.OriginalDiameter → double
        public double OriginalDiameter { get; set; }

        // Matches: 0 AS DrillHoleSize → double? (since 0 is integer literal, but we can allow null)
        public double? DrillHoleSize { get; set; }

        // Matches: AnchorDisplaySize → string
        public string AnchorDisplaySize { get; set; }

        // Matches: 0 AS LengthMax → int?
        public int? LengthMax { get; set; }

        // Matches: AFI.ID AS AnchorID → int
        public int AnchorID { get; set; }
    }
}
