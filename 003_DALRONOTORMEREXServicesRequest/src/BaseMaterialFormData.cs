/*
 * Request model for a base material form, holding its name, value, ID, image and four flute
 * dimensions, filled from BaseMaterialForm by a Json.NET round trip.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class BaseMaterialFormData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public int ID { get; set; }
        /// <summary>
        /// The image travels through the cast as base64 text, so the array is not shared with the
        /// source.
        /// </summary>
        public byte[] Image { get; set; }
        public double FluteWidthUpper { get; set; }
        public double FluteWidthLower { get; set; }
        public double FluteDepth { get; set; }
        public double FluteSpan { get; set; }
        public static explicit operator BaseMaterialFormData(BaseMaterialForm v)
        {
            return JsonConvert.DeserializeObject<BaseMaterialFormData>(JsonConvert.SerializeObject(v));
        }
    }
}
