/*
 * Maps each row of the mechanical view to an insert family with its anchor family, display size
 * and four language names, and carries no anchor group.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadInsertFamilyTypesForSODM_Mechanical")]

    public class LoadInsertFamilyTypesForSODMMechanicalView
    {
        // Matches: InsertFamilyId → int, marked as PK
        [Key]
        public int InsertFamilyId { get; set; }
        /// <summary>
        /// Only InsertFamilyId is keyed, so tracked rows for one insert family collapse into one
        /// entity whatever this value is.
        /// </summary>
        public int AnchorFamilyID { get; set; }
        public string InsertFamilyName_English { get; set; }
        public string InsertFamilyName_French { get; set; }
        public string InsertFamilyName_Spanish { get; set; }
        public string InsertFamilyName_German { get; set; }
        public string AnchorDisplaySize { get; set; }
    }
}
