/*
 * Flattens a rectangular slab design into one request object. The object holds base material and
 * plate data, four edge settings, anchor placement, forces and moments on three axes, load
 * options, minimum distances, and report text such as project and contact details. Its explicit
 * cast serializes the RectangularSlabBusinessObject with Json.NET and deserializes the text into
 * this type. Values therefore pass only between properties with matching names. Properties with no
 * match keep defaults, and a source value that does not convert to a target type makes the cast
 * throw.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;

namespace DALRONO.TORMEREX.Services.Request
{
    public class RectangularSlabBusinessObjectData
    {
        public string FileUniqueID { get; set; }
        public double BaseMaterialThickness { get; set; }

        /// <summary>
        /// Each of the four edges has a string value and a separate bool flag; the cast copies both
        /// by name, and nothing in this class keeps them consistent with each other.
        /// </summary>
        public string EdgeCxMinus { get; set; }

        public bool IsEdgeCxMinus { get; set; }

        public string EdgeCxPlus { get; set; }

        public bool IsEdgeCxPlus { get; set; }

        public string EdgeCyMinus { get; set; }

        public bool IsEdgeCyMinus { get; set; }

        public string EdgeCyPlus { get; set; }

        public bool IsEdgeCyPlus { get; set; }

        public double BasePlateThickness { get; set; }

        public double Strength { get; set; }

        public double StandoffDistance { get; set; }

        public int DegofRestraint { get; set; }

        public double Rotation { get; set; }

        public double LocationX { get; set; }

        public double LocationY { get; set; }

        public int Count { get; set; }

        public double BaseMaterialStrength { get; set; }

        public bool IsSupplemental { get; set; }

        public bool IsCENSupplemental { get; set; }

        public bool IsAnchorTension { get; set; }

        public bool IsAnchorShear { get; set; }

        public string ShortTerm { get; set; }

        public string LongTerm { get; set; }

        public string SelectedLocation { get; set; }

        public bool IsCloslySpaced { get; set; }

        public bool IsResultsinASD { get; set; }

        /// <summary>
        /// All six force and moment values are plain doubles, so any that the source does not
        /// supply arrive as 0.
        /// </summary>
        public double ForceZAxis { get; set; }
        public double ForceXAxis { get; set; }
        public double ForceYAxis { get; set; }
        public double MomentZAxis { get; set; }
        public double MomentXAxis { get; set; }
        public double MomentYAxis { get; set; }

        public string CombinationSet { get; set; }
        public double LoadReversalX { get; set; }

        public double LoadReversalY { get; set; }

        public double SustainedLoadN { get; set; }

        public bool IsShorttermLoading { get; set; }

        public bool IsTorquedAnchor { get; set; }

        public double CoverBase { get; set; }
        public double CoverEdge { get; set; }
        public string CLOmega { get; set; }
        public double DisplacementN { get; set; }

        public double DisplacementV { get; set; }

        public bool IsFilledHoles { get; set; }

        /// <summary>
        /// Nullable, so a null in the source passes the cast as null, while a null for a plain
        /// double such as Hef or Hmin makes the deserialization throw.
        /// </summary>
        public double? A_Cmin { get; set; }

        public double? A_Smin { get; set; }

        public double InitialEmbedment { get; set; }

        public string DesignNotes { get; set; }

        public string DesignName { get; set; }

        public double Hef { get; set; }
        public double Hmin { get; set; }

        public string ProductVersion { get; set; }

        public string ProjectName { get; set; }

        public string Company { get; set; }

        public string ProjectEngineer { get; set; }

        public string Address { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }

        public string ProjectAddress { get; set; }

        public string AdditionalComments { get; set; }

        public string Embedment { get; set; }

        public string Approval { get; set; }

        public string ValidToDateString { get; set; }

        public string ValidRevisionDateString { get; set; }

        public string BaseMaterialType { get; set; }

        public string SpecText { get; set; }

        public double GroutStrength { get; set; }

        public string CIPBoltSelectedAnchor { get; set; }
        public string AnchorMaterialforReport { get; set; }

        public bool IsCustomAnchor { get; set; }

        public string CustomAnchorFileName { get; set; }

        public string DesignLanguage { get; set; }

        /// <summary>
        /// A null source gives null; source properties not declared here are dropped, so adding a
        /// field to the business object also requires a same-named property here for it to reach
        /// the request.
        /// </summary>
        public static explicit operator RectangularSlabBusinessObjectData(RectangularSlabBusinessObject v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<RectangularSlabBusinessObjectData>(jsonResult);
            return result;
        }
    }
}
