/*
 * Plain record of one base-plate point's X, Y and Z coordinates.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class BasePlatePointDTO
    {
        public double PointX { get; set; }
        public double PointY { get; set; }
        public double PointZ { get; set; }
    }
}
