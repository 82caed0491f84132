/*
 * Request model giving a base condition's name, numeric value and two cover distances, copied from
 * BaseCondition by a Json.NET serialise-then-deserialise round trip.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class BaseConditionData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public double CoverBase { get; set; }
        public double CoverEdge { get; set; }
        public static explicit operator BaseConditionData(BaseCondition v)
        {
            return JsonConvert.DeserializeObject<BaseConditionData>(JsonConvert.SerializeObject(v));
        }
    }
}
