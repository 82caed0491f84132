/*
 * Describes an anchor head: its type, the average, minimum and maximum across flats, across
 * corners and in height, and a bearing area. The copy constructor copies each value.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects.Product
{
    public class HeadDTO
    {
        public HeadDTO()
        {
        }

        /// <summary>
        /// Copies all eleven properties one by one. All are strings or doubles, so the copy shares
        /// no mutable state with the source. A null source throws ArgumentNullException.
        /// </summary>
        public HeadDTO(HeadDTO source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(paramName: nameof(source));
            }

            Type = source.Type;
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

        public string Type { get; set; }

        public double FlatsAvg { get; set; }

        public double FlatsMin { get; set; }

        public double FlatsMax { get; set; }

        public double CornersAvg { get; set; }

        public double CornersMin { get; set; }

        public double CornersMax { get; set; }

        public double HeightAvg { get; set; }

        public double HeightMin { get; set; }

        public double HeightMax { get; set; }

        public double AreaBearing { get; set; }
    }
}
