/*
 * Holds a point's X, Y and Z coordinates as doubles, copied from a business-layer base plate point
 * by a Json.NET round trip that matches the three properties by name.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;

namespace DALRONO.TORMEREX.Services.Request
{
    public class BasePlatePointData
    {
        public double PointX { get; set; }

        public double PointY { get; set; }

        public double PointZ { get; set; }

        public static explicit operator BasePlatePointData(BusinessLogic.BusinessObjects.CBP.BasePlatePoint v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<BasePlatePointData>(jsonResult);
            return result;
        }
    }
}
