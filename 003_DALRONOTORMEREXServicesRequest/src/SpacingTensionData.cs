/*
 * Request model with a SpacingTension entry's name, value and image bytes, filled from
 * SpacingTension by serialising it to JSON and reading it back.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class SpacingTensionData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public byte[] Image { get; set; }
        public static explicit operator SpacingTensionData(SpacingTension v)
        {
            return JsonConvert.DeserializeObject<SpacingTensionData>(JsonConvert.SerializeObject(v));
        }
    }
}
