/*
 * Carries seven nullable load-distribution values that start at 0 rather than null and can be
 * duplicated through the copy constructor.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    using System;

    public class LoadDistributionReportDTO
    {
        public double? Nz { get; set; } = 0; // US_Kips = LoadTension_dL001
        public double? Vt { get; set; } = 0; // US_Kips = Theta_dL001
        public double? Vx { get; set; } = 0; // US_Kips = Shape_dL001
        public double? Vy { get; set; } = 0; // US_Kips = Shape_dL002
        public double? X { get; set; } = 0;
        public double? Y { get; set; } = 0;
        public double? V { get; set; } = 0; // US_Kips = Tension_dL001

        public LoadDistributionReportDTO()
        {
        }

        /// <summary>
        /// Copies each of the seven values one for one, nulls included. A null source throws
        /// ArgumentNullException before any value is set, so no partly filled copy results.
        /// </summary>
        public LoadDistributionReportDTO(LoadDistributionReportDTO source)
        {
            if (source is null)
            {
                throw new ArgumentNullException("source");
            }

            this.Nz = source.Nz;
            this.Vt = source.Vt;
            this.Vx = source.Vx;
            this.Vy = source.Vy;
            this.X = source.X;
            this.Y = source.Y;
            this.V = source.V;
        }
    }
}
