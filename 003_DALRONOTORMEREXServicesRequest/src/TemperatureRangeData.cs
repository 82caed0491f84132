/*
 * Request model for a temperature range with its name, ID and paired short-term and long-term
 * names and values. It is copied from TemperatureRange by a Json.NET serialise-and-deserialise
 * round trip.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class TemperatureRangeData
    {
        public string ShortTermName { get; set; }
        public double ShortTermValue { get; set; }
        public string LongTermName { get; set; }
        public double LongTermValue { get; set; }
        public string Name { get; set; }
        public int ID { get; set; }
        public static explicit operator TemperatureRangeData(TemperatureRange v)
        {
            return JsonConvert.DeserializeObject<TemperatureRangeData>(JsonConvert.SerializeObject(v));
        }
    }
}
