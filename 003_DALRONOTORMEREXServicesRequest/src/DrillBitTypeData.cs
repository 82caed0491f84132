/*
 * Describes a drill bit type by name, string value, image id and image bytes, and is filled from
 * the business-layer drill bit type by a JSON round trip on matching property names.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class DrillBitTypeData
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public int ImageID { get; set; }
        public byte[] Image { get; set; }

        public static explicit operator DrillBitTypeData(BO.DrillBitType v) => JsonConvert.DeserializeObject<DrillBitTypeData>(JsonConvert.SerializeObject(v));
    }
}
