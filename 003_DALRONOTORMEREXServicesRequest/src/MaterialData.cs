/*
 * Describes a base material choice by name, integer value, image id, image bytes and a minimum and
 * maximum strength, and is copied from the business-layer Material by serializing to JSON and
 * reading back by name.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class MaterialData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public int ImageID { get; set; }
        public byte[] Image { get; set; }
        public double StrengthMinimun { get; set; }
        public double StrengthMaximum { get; set; }

        public static explicit operator MaterialData(BO.Material v) => JsonConvert.DeserializeObject<MaterialData>(JsonConvert.SerializeObject(v));
    }
}
