/*
 * Request-side description of an insert material: family ids, material text for display and
 * reports, diameter and hole sizes, strength values, steel and coating ids, and an image. An
 * explicit cast builds it from an InsertMaterialType.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using System;

namespace DALRONO.TORMEREX.Services.Request
{
    public class InsertMaterialTypeData
    {
        public int AnchorFamilyId { get; set; }
        public int InsertFamilyId { get; set; }
        public string ProductMaterial { get; set; }
        public string ProductMaterialHeader { get; set; }
        public string ProductMaterialDescription { get; set; }
        public string ProductMaterialforReport { get; set; }

        public string ProductMaterialFilter { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double NominalDiameter { get; set; }
        public double DrillHoleSize { get; set; }
        public double MaterialYield { get; set; }
        public bool IsBrittle { get; set; }
        public double EffectiveSteelArea { get; set; }
        public double MaterialUltimate { get; set; }
        public double ThreadsPerInch { get; set; }
        public int LengthMax { get; set; }
        public int MaterialSteelOrganizationID { get; set; }
        public int MaterialSteelSpecificationID { get; set; }
        public int CoatingID { get; set; }
        public int MaterialSteelID { get; set; }
        public string MaterialGrade { get; set; }
        /// <summary>
        /// Json.NET writes a byte array as a base64 string and decodes it back, so the cast yields
        /// a new array holding the same bytes.
        /// </summary>
        public Byte[] Image { get; set; }
        public int ImageId { get; set; }
        public static explicit operator InsertMaterialTypeData(InsertMaterialType v)
        {
            // Properties match by name through the JSON round-trip; any name the source lacks
            // keeps its default, and a null v gives null.
            return JsonConvert.DeserializeObject<InsertMaterialTypeData>(JsonConvert.SerializeObject(v));
        }
    }
}
