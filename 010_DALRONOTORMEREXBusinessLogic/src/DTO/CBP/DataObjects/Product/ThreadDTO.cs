/*
 * Holds a thread type and TPI value. It has no copy constructor.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects.Product
{
    public class ThreadDTO
    {
        public string Type { get; set; }

        public float TPI { get; set; }
    }
}
