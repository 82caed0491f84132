// Stand-in for System.Web.Script.Serialization.JavaScriptSerializer (System.Web.Extensions, .NET Framework only):
// the members the UI calls, serializing through Newtonsoft.Json.
using Newtonsoft.Json;

namespace System.Web.Script.Serialization
{
    public class JavaScriptSerializer
    {
        /// <summary>The longest JSON text Serialize may return.</summary>
        public int MaxJsonLength { get; set; } = 2097152;

        public string Serialize(object obj)
        {
            string json = JsonConvert.SerializeObject(obj, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
            if (json.Length > MaxJsonLength)
            {
                throw new InvalidOperationException("The length of the JSON text exceeds MaxJsonLength.");
            }
            return json;
        }
    }
}
