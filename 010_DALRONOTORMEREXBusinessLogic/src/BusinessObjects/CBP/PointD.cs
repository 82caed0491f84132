/*
 * Holds small shared geometry and option enums plus a two-double point. Note that EdgeEnum orders
 * the edges YP, XP, YM, XM, while the serializable EdgePoints fixes XP=0, XM=1, YP=2, YM=3. The
 * two are therefore not interchangeable by casting.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.DTO;
using System;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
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

    [Serializable]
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
