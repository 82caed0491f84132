using Newtonsoft.Json;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.Services.Request
{
    public class OutputData
    {
        /// <summary>
        /// Assume linear strain with compression block = 0.80 x concerete depth
        /// </summary>
        public double MaxConcreteCompressionStrain { get; set; }

        /// <summary>
        /// Result Stress on compression block
        /// </summary>
        public double MaxConcreteCompressionStress { get; set; }

        /// <summary>
        /// Result Force on Tension Side
        /// </summary>
        public double ResultingTensionForce { get; set; }

        /// <summary>
        /// Result Force on Compression Side
        /// </summary>
        public double ResultingCompressionForce { get; set; }
        /// <summary>
        /// Members below have no summaries; they are copied by name like the rest.
        /// </summary>
        public string ErrorMessage { get; set; }
        public int Z_Distance { get; set; }
        public double Location_YC { get; set; }
        public double Location_XC { get; set; }
        public double Location_XT { get; set; }
        public double Location_YT { get; set; }
        /// <summary>
        /// Lists are rebuilt by deserialization, so this object never shares a list instance with
        /// the source.
        /// </summary>
        public List<double> Coords_C { get; set; }
        public List<double> Coords_T { get; set; }

        /// <summary>
        /// A null argument returns null; unmatched names keep their defaults, so the lists can stay
        /// null.
        /// </summary>
        public static explicit operator OutputData(BusinessLogic.BusinessObjects.CBP.Output v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<OutputData>(jsonResult);
            return result;
        }
    }
}
