/*
 * Request model with a load combination's name, value and image bytes, built from LoadCombination
 * by serialising it to JSON and reading it back.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class LoadCombinationData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public byte[] Image { get; set; }
        public static explicit operator LoadCombinationData(LoadCombination v)
        {
            return JsonConvert.DeserializeObject<LoadCombinationData>(JsonConvert.SerializeObject(v));
        }
    }
}
