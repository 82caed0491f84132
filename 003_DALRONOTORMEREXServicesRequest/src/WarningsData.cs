/*
 * Holds a warning's number, value text and key, copied from a business-layer warning by a Json.NET
 * round trip; a null source gives a null result.
 */
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.Services.Request
{
    public class WarningsData
    {
        public int Number { get; set; }

        public string Value { get; set; }

        public string Key { get; set; }

        public static explicit operator WarningsData(BusinessLogic.Models.Warnings v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<WarningsData>(jsonResult);
            return result;
        }
    }
}
