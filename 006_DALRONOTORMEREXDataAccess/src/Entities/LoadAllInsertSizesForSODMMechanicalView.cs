using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// The table name starts with a capital V, unlike the other views. Whether the name must match
    /// case depends on the database collation.
    /// </summary>
    [Table("Vw_LoadAllInsertSizesForSODM_Mechanical")]

    public class LoadAllInsertSizesForSODMMechanicalView
    {
        // Matches: int InsertFamilyId
        public int InsertFamilyId { get; set; }

        // Matches: BAF.ID → int, marked as PK
        [Key]
        public int AnchorFamilyId { get; set; }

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
