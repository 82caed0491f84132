/*
 * Maps each row of the view to an insert family with its anchor family, anchor group, display size
 * and names in four languages.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadInsertFamilyTypesForCBP_CastInPlace")]
    public class LoadInsertFamilyTypesForCBPCastInPlaceView
    {
        // Matches: InsertFamilyId → int, marked as PK
        [Key]
        public int InsertFamilyId { get; set; }
        /// <summary>
        /// InsertFamilyId is the key, so tracked rows for one insert family resolve to one entity
        /// even when their AnchorFamilyID differs.
        /// </summary>
        public int AnchorFamilyID { get; set; }
        public int AnchorGroupId { get; set; }
        public string InsertFamilyName_English { get; set; }
        public string InsertFamilyName_French { get; set; }
        public string InsertFamilyName_Spanish { get; set; }
        public string InsertFamilyName_German { get; set; }
        public string AnchorDisplaySize { get; set; }
    }
}
