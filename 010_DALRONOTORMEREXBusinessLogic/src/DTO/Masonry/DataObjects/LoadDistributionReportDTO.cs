/*
 * Carries seven nullable load-distribution values, each starting at 0, and a copy constructor that
 * duplicates another instance.
 */
using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
	public class LoadDistributionReportDTO
	{
		public double? Nz { get; set; } = 0;
		public double? Vt { get; set; } = 0;
		public double? Vx { get; set; } = 0;
		public double? Vy { get; set; } = 0;
		public double? X { get; set; } = 0;
		public double? Y { get; set; } = 0;
		public double? V { get; set; } = 0;

		public LoadDistributionReportDTO()
		{
			
		}

		/// <summary>
		/// Copies all seven values, null included, so the new object matches source; a null source
		/// throws ArgumentNullException instead.
		/// </summary>
		public LoadDistributionReportDTO(LoadDistributionReportDTO source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			Nz = source.Nz;
			Vt = source.Vt;
			Vx = source.Vx;
			Vy = source.Vy;
			X = source.X;
			Y = source.Y;
			V = source.V;
		}
	}
}
