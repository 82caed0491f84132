/*
 * A name with a double value, converted from the business-layer Hnom object by serializing it to
 * JSON and deserializing it by property name.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;

namespace DALRONO.TORMEREX.Services.Request
{
    public class HnomData
    {
        public string Name { get; set; }
        public double Value { get; set; }

        public static explicit operator HnomData(BO.Hnom v) => JsonConvert.DeserializeObject<HnomData>(JsonConvert.SerializeObject(v));
    }
}
