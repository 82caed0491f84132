/*
 * These are masonry DTO copies of the same enums and PointD. EdgePoints numbers edges XP=0, XM=1,
 * YP=2, YM=3, while EdgeEnum follows the order YP, XP, YM, XM, so the two cannot be cast into each
 * other.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.DTO;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public enum Axis
    {
        X,
        Y
    }



    public enum EdgeEnum
    {
        YP,
        XP,
        YM,
        XM
    }

    public enum EdgePoints
    {
        XP = 0,
        XM = 1,
        YP = 2,
        YM = 3
    }

    public enum Lang
    {
        Eng,
        Ger,
        Fre,
        Spa,
        Chi
    }

    public enum Load { TEN, SHR }



    public struct PointD
    {
        public double X;

        public double Y;

    }

}
