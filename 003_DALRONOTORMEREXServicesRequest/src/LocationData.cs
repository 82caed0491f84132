/*
 * Pairs a name with an integer value in public fields, which Json.NET also fills by name when the
 * cast copies a business-layer Location.
 */
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.Services.Request
{
    public class LocationData
    {
        public string Name;

        public int Value;

        public static explicit operator LocationData(BusinessLogic.Models.Location v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<LocationData>(jsonResult);
            return result;
        }
    }
}
