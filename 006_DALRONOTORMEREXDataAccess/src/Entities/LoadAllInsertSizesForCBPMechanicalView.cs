/*
 * Maps each row of the mechanical view to an insert size, keyed by AnchorFamilyId, with its
 * diameters, drill hole size, display size and maximum length.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_LoadAllInsertSizesForCBP_Mechanical")]

    public class LoadAllInsertSizesForCBPMechanicalView
    {
        public int InsertFamilyId { get; set; }
        [Key] public int AnchorFamilyId { get; set; }

        public string DisplayNominalDiameter { get; set; }
        /// <summary>
        /// Every numeric column after the key is nullable, so a NULL loads as null instead of
        /// failing.
        /// </summary>
        public double? NominalDiameter { get; set; }
        public double? OriginalDiameter { get; set; }
        public double? DrillHoleSize { get; set; }
        public string AnchorDisplaySize { get; set; }
        public int? LengthMax { get; set; }
        public int? AnchorID { get; set; }
    }
}
