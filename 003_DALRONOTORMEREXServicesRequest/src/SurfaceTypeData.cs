/*
 * Holds a name with an integer value and copies a business-layer surface type into that shape
 * through a Json.NET round trip that matches Name and Value by name.
 */
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.Services.Request
{
    public class SurfaceTypeData
    {
        public string Name { get; set; }

        public int Value { get; set; }

        public static explicit operator SurfaceTypeData(BusinessObject.SurfaceType v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<SurfaceTypeData>(jsonResult);
            return result;
        }
    }
}
