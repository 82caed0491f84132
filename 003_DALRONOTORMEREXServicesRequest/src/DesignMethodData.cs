/*
 * Pairs a design method name with an integer value, and the cast fills it from the business object
 * by serializing it to JSON and reading it back.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessObject;

namespace DALRONO.TORMEREX.Services.Request
{
    public class DesignMethodData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public static explicit operator DesignMethodData(BO.DesignMethod v) => JsonConvert.DeserializeObject<DesignMethodData>(JsonConvert.SerializeObject(v));
    }
}
