/*
 * Request model with an edge's name, value and image bytes, filled from Edge by a Json.NET
 * serialise-and-deserialise round trip.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class EdgeData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public byte[] Image { get; set; }
        public static explicit operator EdgeData(Edge v)
        {
            return JsonConvert.DeserializeObject<EdgeData>(JsonConvert.SerializeObject(v));
        }
    }
}
