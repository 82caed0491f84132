/*
 * Holds report values (minimum spacing, minimum edge distance and the global Cmin/Smin geometry
 * values) and a list of points; the copy constructor gives the copy its own new points, and a null
 * source list becomes an empty one.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    [Serializable]
    public class PresentationProperties
    {
        public PresentationProperties()
        {
        }

        public PresentationProperties(PresentationProperties source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));

            // PDF REPORT Copying name-space values
            MinSpacing = source.MinSpacing;
            MinEdging = source.MinEdging;
            Geometry_CminGlobal = source.Geometry_CminGlobal;
            Geometry_SminGlobal = source.Geometry_SminGlobal;

            // Copying Coordinates list
            Coordinates = source.Coordinates != null
                          ? source.Coordinates.Select(point => new PointXY(point)).ToList()
                          : new List<PointXY>();
        }

        /// <summary>
        /// MinSpacing is nullable and can stay null, unlike the other numbers, which default to 0.
        /// </summary>
        public double? MinSpacing { get; set; }
        public double MinEdging { get; set; }
        public List<PointXY> Coordinates { get; set; } = new List<PointXY>();
        # region PDF REPORT
        public double Geometry_CminGlobal { get; set; }
        public double Geometry_SminGlobal { get; set; }
        # endregion
    }
}
