/*
 * Plain holder for three double components, X, Y and Z, with no behaviour.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class Matrix3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
