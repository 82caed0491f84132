using System;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry.DataObjects.Product
{
    /// <summary>
    /// DTO class for head of the anchor
    /// </summary>
    public class HeadDTO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public HeadDTO() { }

        /// <summary>
        /// Copy constructor for DTO.
        /// </summary>
        /// <param name="source">Source element to copy.</param>
        public HeadDTO(HeadDTO source)
        {
            // A null source throws ArgumentNullException. Callers that allow an unheaded anchor
            // check Head for null before calling this.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Copy all properties
            Type = source.Type;
            // The average, minimum and maximum of the flats, corners and height are copied as
            // separate fields. Nothing here checks that the minimum is no more than the maximum.
            FlatsAvg = source.FlatsAvg;
            FlatsMax = source.FlatsMax;
            FlatsMin = source.FlatsMin;
            CornersAvg = source.CornersAvg;
            CornersMin = source.CornersMin;
            CornersMax = source.CornersMax;
            HeightAvg = source.HeightAvg;
            HeightMin = source.HeightMin;
            HeightMax = source.HeightMax;
            AreaBearing = source.AreaBearing;
        }

        /// <summary>
        /// Type of Head
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// FlatsAvgin
        /// </summary>
        public double FlatsAvg { get; set; }

        /// <summary>
        /// FlatsMin in
        /// </summary>
        public double FlatsMin { get; set; }

        /// <summary>
        /// FlatsMax in
        /// </summary>
        public double FlatsMax { get; set; }

        /// <summary>
        /// CornersAvg in
        /// </summary>
        public double CornersAvg { get; set; }

        /// <summary>
        /// Corners min
        /// </summary>
        public double CornersMin { get; set; }

        /// <summary>
        /// Corners Max
        /// </summary>
        public double CornersMax { get; set; }

        /// <summary>
        /// HeightAvg
        /// </summary>
        public double HeightAvg { get; set; }

        /// <summary>
        /// HeightMin
        /// </summary>
        public double HeightMin { get; set; }

        /// <summary>
        /// HeightMax
        /// </summary>
        public double HeightMax { get; set; }

        /// <summary>
        /// AreaBearing
        /// </summary>
        public double AreaBearing { get; set; }
    }
}
