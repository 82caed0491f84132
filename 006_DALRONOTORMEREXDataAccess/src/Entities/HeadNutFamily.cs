/*
 * Pairs an Id and a NutFamilyID with the family's name.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class HeadNutFamily
    {
        public int Id { get; set; }
        public int NutFamilyID { get; set; }
        public string NutFamilyName { get; set; }
    }
}
