/*
 * Holds one insert material choice: its family, material texts, shown and numeric nominal
 * diameter, minimum spacing, drill hole size, yield, maximum length and image. It is built from
 * the business-layer insert material by the cast below.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class InsertMaterialData
    {
        public int FamilyID { get; set; }
        public string ProductMaterial { get; set; }
        public string ProductMaterialHeader { get; set; }
        public string ProductMaterialDescription { get; set; }
        public string AnchorFamilyName { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double NominalDiameter { get; set; }
        public double CCMin { get; set; }
        public double DrillHoleSize { get; set; }
        public int MaterialYield { get; set; }
        public int LengthMax { get; set; }
        public byte[] Image { get; set; }

        /// <summary>
        /// Values are matched by property name, and a value that cannot convert to the target type
        /// makes the deserialization throw rather than fall back to a default.
        /// </summary>
        public static explicit operator InsertMaterialData(BO.InsertMaterial v) => JsonConvert.DeserializeObject<InsertMaterialData>(JsonConvert.SerializeObject(v));
    }
}
