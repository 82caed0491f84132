/*
 * Request model for an anchor pattern's name, value, image, anchor count and original pattern type
 * text, copied from PatternType by serialising to JSON and back.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PatternTypeData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public byte[] Image { get; set; }
        public int AnchorCount { get; set; }
        public string OriginalPatternType { get; set; }
        public static explicit operator PatternTypeData(PatternType v)
        {
            return JsonConvert.DeserializeObject<PatternTypeData>(JsonConvert.SerializeObject(v));
        }
    }
}
