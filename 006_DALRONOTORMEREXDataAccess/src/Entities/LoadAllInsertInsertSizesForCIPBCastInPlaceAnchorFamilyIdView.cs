/*
 * Maps rows of vw_LoadAllInsertInsertSizesForCIPB_CastInPlaceAnchorFamilyId, pairing anchor family
 * and group with nominal, original and displayed diameters and an anchor id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertInsertSizesForCIPB_CastInPlaceAnchorFamilyId")]
    public class LoadAllInsertInsertSizesForCIPBCastInPlaceAnchorFamilyIdView
    {
        public int InsertFamilyId { get; set; }

        /// <summary>
        /// Only AnchorFamilyId forms the key, so the view should return one row per family.
        /// </summary>
        [Key]
        public int AnchorFamilyId { get; set; }

        public int AnchorGroupId { get; set; }        
        public string DisplayNominalDiameter { get; set; }
        public double NominalDiameter { get; set; }       
        public double OriginalDiameter { get; set; }
        public int AnchorID { get; set; }

    }
}
