/*
 * Request model giving a profile type's name, value, image bytes and description, built from
 * ProfileType by serialising to JSON and deserialising back.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class ProfileTypeData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public byte[] Image { get; set; }
        public string Description { get; set; }
        public static explicit operator ProfileTypeData(ProfileType v)
        {
            return JsonConvert.DeserializeObject<ProfileTypeData>(JsonConvert.SerializeObject(v));
        }
    }
}
