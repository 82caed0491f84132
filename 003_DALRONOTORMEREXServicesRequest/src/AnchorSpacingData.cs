/*
 * Carries a spacing value with X and Y parts between two integer indices, From and To, plus a
 * flag; the explicit cast copies a business-layer spacing by Json.NET round trip, matching
 * properties by name.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;

namespace DALRONO.TORMEREX.Services.Request
{
    public class AnchorSpacingData
    {
        public int From { get; set; }

        public int To { get; set; }

        public double Spacing { get; set; }

        public bool SpacingGreaterThanA_Smin { get; set; }

        public double SpacingX { get; set; }

        public double SpacingY { get; set; }

        public static explicit operator AnchorSpacingData(BusinessLogic.BusinessObjects.CBP.AnchorSpacing v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<AnchorSpacingData>(jsonResult);
            return result;
        }
    }
}
