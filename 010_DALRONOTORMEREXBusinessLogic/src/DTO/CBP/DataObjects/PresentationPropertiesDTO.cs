/*
 * Holds minimum spacing and edge values together with a point list; the copy constructor copies
 * the numbers and rebuilds each point.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    public class PresentationPropertiesDTO
    {
        public PresentationPropertiesDTO() { }

        /// <summary>
        /// Copy constructor for PresentationPropertiesDTO.
        /// </summary>
        /// <param name="source">Source PresentationPropertiesDTO instance.</param>
        public PresentationPropertiesDTO(PresentationPropertiesDTO source)
        {
            // A null Coordinates list on the source becomes an empty list in the copy rather than
            // null.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            this.MinSpacing = source.MinSpacing;
            this.MinEdging = source.MinEdging;
            this.Geometry_CminGlobal = source.Geometry_CminGlobal;
            this.Geometry_SminGlobal = source.Geometry_SminGlobal;
            // Copy list using the PointXYDTO copy constructor
            this.Coordinates = source.Coordinates != null ? source.Coordinates.Select(point => new PointXYDTO(point)).ToList() : new List<PointXYDTO>();
        }

        public List<PointXYDTO> Coordinates { get; set; } = new List<PointXYDTO>();
        /// <summary>
        /// MinSpacing is nullable, so a copy keeps an unset value as null rather than turning it
        /// into 0.
        /// </summary>
        public double? MinSpacing { get; set; }
        public double MinEdging { get; set; }
        public double Geometry_CminGlobal { get; set; }
        public double Geometry_SminGlobal { get; set; }
    }
}
