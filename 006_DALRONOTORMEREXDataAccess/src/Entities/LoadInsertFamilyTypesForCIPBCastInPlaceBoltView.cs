/*
 * Maps each row of the cast-in-place bolt view to an insert family with its anchor family, anchor
 * group and names in English, French, Spanish and German.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadInsertFamilyTypesForCIPB_CastInPlaceBolt")]

    public class LoadInsertFamilyTypesForCIPBCastInPlaceBoltView
    {
        // Matches: InsertFamilyId → int, marked as PK
        [Key]
        public int InsertFamilyId { get; set; }
        /// <summary>
        /// InsertFamilyId is the only key, so tracked rows that share it but carry different anchor
        /// families come back as one entity.
        /// </summary>
        public int AnchorFamilyID { get; set; }

        // Matches: AFI.AnchorGroupID → int
        public int AnchorGroupId { get; set; }
        public string InsertFamilyName_English { get; set; }
        public string InsertFamilyName_French { get; set; }
        public string InsertFamilyName_Spanish { get; set; }
        public string InsertFamilyName_German { get; set; }
    }
}
