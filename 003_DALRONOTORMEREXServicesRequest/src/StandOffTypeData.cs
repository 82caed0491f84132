/*
 * Request model holding a standoff type's name, value, image ID and image bytes, copied from
 * StandoffType by a Json.NET round trip through JSON text.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class StandoffTypeData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public int ImageID { get; set; }
        public byte[] Image { get; set; }
        public static explicit operator StandoffTypeData(StandoffType v)
        {
            return JsonConvert.DeserializeObject<StandoffTypeData>(JsonConvert.SerializeObject(v));
        }
    }
}
