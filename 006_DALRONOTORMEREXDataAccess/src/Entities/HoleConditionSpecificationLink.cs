/*
 * Joins one hole condition to one specification by their ids, one row per pair.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class HoleConditionSpecificationLink
    {
        public int Id { get; set; }
        public int HoleConditionID { get; set; }
        public int SpecificationID { get; set; }
    }
}
