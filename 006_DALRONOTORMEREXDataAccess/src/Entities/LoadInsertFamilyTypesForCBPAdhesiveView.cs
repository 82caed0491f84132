using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps the adhesive insert families with their names in all four cultures. The key is
    /// InsertFamilyId, so rows repeating one family under several anchor families collapse into
    /// one.
    /// </summary>
    [Table("vw_LoadInsertFamilyTypesForCBP_Adhesive")]

    public class LoadInsertFamilyTypesForCBPAdhesiveView
    {
        // Matches: InsertFamilyId → int, marked as PK
        [Key]
        public int InsertFamilyId { get; set; }

        // Matches: AnchorFamilyID → int
        public int AnchorFamilyID { get; set; }

        // Matches: InsertFamilyId AS InsertFamilyName_English → string
        public string InsertFamilyName_English { get; set; }

        // Matches: InsertFamilyId AS InsertFamilyName_French → string
        public string InsertFamilyName_French { get; set; }

        // Matches: InsertFamilyId AS InsertFamilyName_Spanish → string
        public string InsertFamilyName_Spanish { get; set; }

        // Matches: InsertFamilyId AS InsertFamilyName_German → string
        public string InsertFamilyName_German { get; set; }
    }
}
