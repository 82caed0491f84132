/*
 * Maps each row of the view to an insert family with its anchor family, anchor group and names in
 * four languages.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadInsertFamilyTypesForCIPBSODM")]

    public class LoadInsertFamilyTypesForCIPBSODMView
    {
        // Matches: InsertFamilyId → int, marked as PK
        [Key]
        public int InsertFamilyId { get; set; }
        /// <summary>
        /// Keyed by InsertFamilyId alone, so tracked rows for one insert family resolve to a single
        /// entity whatever AnchorFamilyID they carry.
        /// </summary>
        public int AnchorFamilyID { get; set; }
        public int AnchorGroupID { get; set; }
        public string InsertFamilyName_English { get; set; }
        public string InsertFamilyName_French { get; set; }
        public string InsertFamilyName_Spanish { get; set; }
        public string InsertFamilyName_German { get; set; }
    }
}
