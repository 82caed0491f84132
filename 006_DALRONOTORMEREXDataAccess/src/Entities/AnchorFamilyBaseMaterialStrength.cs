/*
 * Stores required min and max strength bounds for one family, one pair for seismic and one for
 * non-seismic use. These are non-nullable ints, so an unset bound reads as 0.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class AnchorFamilyBaseMaterialStrength
    {
        public int ID { get; set; }
        public int AnchorFamilyID { get; set; }
        public int SeismicStrengthMin { get; set; }
        public int SeismicStrengthMax { get; set; }
        public int NonSeismicStrengthMin { get; set; }
        public int NonSeismicStrengthMax { get; set; }

        public virtual AnchorFamily AnchorFamily { get; set; }
    }
}
