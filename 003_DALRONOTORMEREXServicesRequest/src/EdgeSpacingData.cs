/*
 * Describes the spacing from an integer index to an EdgePoints value, with a flag. The explicit
 * cast copies a business-layer edge spacing through Json.NET, which assigns Spacing through its
 * setter.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;

namespace DALRONO.TORMEREX.Services.Request
{
    public class EdgeSpacingData
    {
        public int From { get; set; }

        public EdgePoints To { get; set; }
        private double spacing;
        public double Spacing
        {
            get { return spacing; }
            // Only positive or negative infinity is replaced with 0, and NaN is kept; because
            // deserialization uses this setter, an infinite source spacing arrives as 0 after the
            // cast.
            set
            {
                spacing = value;
                if (double.IsInfinity(spacing))
                    spacing = 0;
            }
        }
        public bool IsEdgeSpacingGreaterThanA_Cmin { get; set; }

        public static explicit operator EdgeSpacingData(BusinessLogic.BusinessObjects.CBP.EdgeSpacing v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<EdgeSpacingData>(jsonResult);
            return result;
        }
    }
}
