/*
 * Request model pairing an anchor type and family with one material's type, class and grade, built
 * from AnchorMaterial by serialising it to JSON and reading that text back.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;

namespace DALRONO.TORMEREX.Services.Request
{
    public class AnchorMaterialData
    {
        public int AnchorTypeId { get; set; }
        public string AnchorTypeName { get; set; }
        public int AnchorFamilyID { get; set; }
        public string AnchorFamilyName { get; set; }
        public int MaterialID { get; set; }
        public string MaterialType { get; set; }
        public string MaterialClassName { get; set; }
        public string MaterialGrade { get; set; }
        /// <summary>
        /// Matching is by JSON name, and unmatched properties keep their defaults.
        /// </summary>
        public static explicit operator AnchorMaterialData(AnchorMaterial v)
        {
            return JsonConvert.DeserializeObject<AnchorMaterialData>(JsonConvert.SerializeObject(v));
        }
    }
}
