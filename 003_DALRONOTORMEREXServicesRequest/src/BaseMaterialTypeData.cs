/*
 * Request model for a base material type's name, value, strength bounds and image, copied from
 * BaseMaterialType by a Json.NET round trip.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class BaseMaterialTypeData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        /// <summary>
        /// Nothing here checks that the minimum does not exceed the maximum.
        /// </summary>
        public double StrengthMinimum { get; set; }
        public double StrengthMaximum { get; set; }
        public int ImageID { get; set; }
        public byte[] Image { get; set; }
        public static explicit operator BaseMaterialTypeData(BaseMaterialType v)
        {
            return JsonConvert.DeserializeObject<BaseMaterialTypeData>(JsonConvert.SerializeObject(v));
        }
    }
}
