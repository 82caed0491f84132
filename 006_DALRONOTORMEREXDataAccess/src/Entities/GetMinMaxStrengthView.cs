/*
 * Maps vw_GetMinMaxStrength: for each anchor family, nullable minimum and maximum strength and
 * seismic strength, where null means the view returned NULL.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetMinMaxStrength")]
    public class GetMinMaxStrengthView
    {
        [Key]
        public int AnchorFamilyId { get; set; }
        public double? StrengthMin { get; set; }
        public double? StrengthMax { get; set; }
        public double? SeismicStrengthMin { get; set; }
        public double? SeismicStrengthMax { get; set; }
    }
}
