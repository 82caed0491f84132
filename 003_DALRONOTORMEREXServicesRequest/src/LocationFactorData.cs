/*
 * A name and string value pair for a location factor, filled from the business-layer
 * LocationFactor by a JSON round trip on property names.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class LocationFactorData
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public static explicit operator LocationFactorData(BO.LocationFactor v) => JsonConvert.DeserializeObject<LocationFactorData>(JsonConvert.SerializeObject(v));
    }
}
