/*
 * Request model holding a SeismicConditionV entry's name, value, image ID and image bytes, copied
 * from that business object by a Json.NET round trip.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class SeismicConditionVData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public int ImageID { get; set; }
        public byte[] Image { get; set; }
        public static explicit operator SeismicConditionVData(SeismicConditionV v)
        {
            return JsonConvert.DeserializeObject<SeismicConditionVData>(JsonConvert.SerializeObject(v));
        }
    }
}
