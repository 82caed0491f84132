/*
 * Request model with a SpacingShear entry's name, value and image bytes, filled from SpacingShear
 * by serialising it to JSON and reading it back.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class SpacingShearData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public byte[] Image { get; set; }
        public static explicit operator SpacingShearData(SpacingShear v)
        {
            return JsonConvert.DeserializeObject<SpacingShearData>(JsonConvert.SerializeObject(v));
        }
    }
}
