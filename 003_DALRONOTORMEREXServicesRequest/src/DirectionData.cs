/*
 * Request model carrying a direction's name, value, image ID and image bytes, built from Direction
 * by serialising it to JSON with Json.NET and reading it back.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class DirectionData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public int ImageID { get; set; }
        public byte[] Image { get; set; }
        public static explicit operator DirectionData(Direction v)
        {
            return JsonConvert.DeserializeObject<DirectionData>(JsonConvert.SerializeObject(v));
        }
    }
}
