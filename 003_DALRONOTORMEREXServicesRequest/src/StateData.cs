/*
 * Request model holding a state's name, value, image ID and image bytes. It is built by a Json.NET
 * round trip from the State type that the alias below selects.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;
using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;

namespace DALRONO.TORMEREX.Services.Request
{
    public class StateData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public int ImageID { get; set; }
        public byte[] Image { get; set; }
        public static explicit operator StateData(State v)
        {
            return JsonConvert.DeserializeObject<StateData>(JsonConvert.SerializeObject(v));
        }
    }
}
