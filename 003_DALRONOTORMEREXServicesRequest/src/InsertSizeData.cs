/*
 * Request model describing one insert size within an anchor family: product material, display and
 * numeric diameters, drill hole size, yield and maximum length. It is copied from InsertSize by a
 * Json.NET round trip.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;

namespace DALRONO.TORMEREX.Services.Request
{
    public class InsertSizeData
    {
        public int AnchorFamilyId { get; set; }
        public int InsertFamilyId { get; set; }
        public string ProductMaterial { get; set; }
        public string ProductMaterialFilter { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double NominalDiameter { get; set; }
        public double OriginalDiameter { get; set; }
        public double DrillHoleSize { get; set; }
        public double MaterialYield { get; set; }
        /// <summary>
        /// This is a whole number, unlike the other dimensions here.
        /// </summary>
        public int LengthMax { get; set; }
        public static explicit operator InsertSizeData(InsertSize v)
        {
            return JsonConvert.DeserializeObject<InsertSizeData>(JsonConvert.SerializeObject(v));
        }
    }
}
