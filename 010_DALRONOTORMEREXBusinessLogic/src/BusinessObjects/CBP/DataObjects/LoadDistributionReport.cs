/*
 * Serializable record of seven nullable numbers that start at 0 rather than null. The copy
 * constructor rejects a null source and copies every value, null included, so the copy can change
 * without touching the original.
 */
using System;
using DALRONO.TORMEREX.Shared;
using BusinessObjects;
using UnitsNet;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    [Serializable]
    public class LoadDistributionReport
    {
        public LoadDistributionReport()
        {
        }



        public LoadDistributionReport(LoadDistributionReport source)
        {
            if (source == null) throw new ArgumentNullException("source");

            Nz = source.Nz;
            Vt = source.Vt;
            Vx = source.Vx;
            Vy = source.Vy;
            X = source.X;
            Y = source.Y;
            V = source.V;
        }

        public double? Nz { get; set; } = 0;
        public double? Vt { get; set; } = 0;
        public double? Vx { get; set; } = 0;
        public double? Vy { get; set; } = 0;
        public double? X { get; set; } = 0;
        public double? Y { get; set; } = 0;
        public double? V { get; set; } = 0;
    }
}
