/*
 * Holds one insert size: family and specification ids, numeric and display nominal diameter,
 * material, minimum spacing, drill hole size, maximum length, yield and drill bit name, copied
 * from the business-layer InsertSize.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.Shared;
using BO = DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PIRInsertSizeData
    {
        public int FamilyId { get; set; }
        public int SpecificationId { get; set; }
        public double NominalDiameter { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public string ProductMaterial { get; set; }
        public double CCMin { get; set; }
        public double DrillHoleSize { get; set; }
        public int LengthMax { get; set; }
        public int MaterialYield { get; set; }
        public string DrillBitName { get; set; }

        /// <summary>
        /// Serializing and then deserializing copies values by property name, so renaming a
        /// property here leaves it silently at its default.
        /// </summary>
        public static explicit operator PIRInsertSizeData(BO.InsertSize v) => JsonConvert.DeserializeObject<PIRInsertSizeData>(JsonConvert.SerializeObject(v));
    }
}
