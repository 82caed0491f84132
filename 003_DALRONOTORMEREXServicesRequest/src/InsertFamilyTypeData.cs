/*
 * Request-side pair of an insert family id and name, filled from an InsertFamilyType by explicit
 * cast.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;

namespace DALRONO.TORMEREX.Services.Request
{
    public class InsertFamilyTypeData
    {
        public int InsertFamilyId { get; set; }
        public string InsertFamilyName { get; set; }
        public static explicit operator InsertFamilyTypeData(InsertFamilyType v)
        {
            // A JSON round-trip copy, matched by property name; a null source gives null.
            return JsonConvert.DeserializeObject<InsertFamilyTypeData>(JsonConvert.SerializeObject(v));
        }
    }
}
