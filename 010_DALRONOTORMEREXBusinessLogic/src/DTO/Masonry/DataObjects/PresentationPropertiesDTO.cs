/*
 * Holds spacing and edge minimums plus an outline of points; the copy constructor rebuilds each
 * point with new PointXYDTO(point), so the two instances share no point objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects
{
    public class PresentationPropertiesDTO
    {
        public PresentationPropertiesDTO()
        {

        }

        public PresentationPropertiesDTO(PresentationPropertiesDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            this.MinSpacing = source.MinSpacing;
            this.MinEdging = source.MinEdging;
            this.Geometry_CminGlobal = source.Geometry_CminGlobal;
            this.Geometry_SminGlobal = source.Geometry_SminGlobal;
            // A null source list becomes an empty list instead of null, the same state a newly
            // constructed instance starts in.
            this.Coordinates = source.Coordinates == null ? new List<PointXYDTO>() : source.Coordinates.Select(point => new PointXYDTO(point)).ToList();
        }

        public List<PointXYDTO> Coordinates { get; set; } = new List<PointXYDTO>();
        public Double? MinSpacing { get; set; }
        public Double MinEdging { get; set; }

        public Double Geometry_CminGlobal { get; set; }

        public Double Geometry_SminGlobal { get; set; }

    }
}
