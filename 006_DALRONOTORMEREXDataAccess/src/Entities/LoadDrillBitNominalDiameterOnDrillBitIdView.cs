using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    /// <summary>
    /// Maps drill bit ids to their nominal diameter. NominalDiameter must be non-null in the view.
    /// </summary>
    [Table("vw_LoadDrillBitNominalDiameterOnDrillBitId")]

    public class LoadDrillBitNominalDiameterOnDrillBitIdView
    {
        // Matches: ID AS ID → int
        [Key]
        public int ID { get; set; }

        // Matches: NominalDiameter AS NominalDiameter → double
        public double NominalDiameter { get; set; }
    }
}
