/*
 * Flattens a soffit-of-deck design into a request object. The object holds calculation flags,
 * project and contact text, approval date strings, material and embedment values, forces, load
 * reversal, images and report text. Its explicit cast serializes the business object with Json.NET
 * and deserializes the text into this type, so each property is filled only from a same-named
 * source property. Properties with no match stay at defaults.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using System.ComponentModel.DataAnnotations;

namespace DALRONO.TORMEREX.Services.Request
{
    public class SoffitOfDeckBusinessObjectData
    {
        public bool CanCalculate { get; set; }

        public bool IsDataPopulationComplete { get; set; }

        public string FileUniqueID { get; set; }

        public string DesignName { get; set; }

        public string DesignNotes { get; set; }

        public string ProjectName { get; set; }

        public string ProjectAddress { get; set; }

        public string Company { get; set; }

        public string ProjectEngineer { get; set; }

        public string Address { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }

        public string ProductVersion { get; set; }

        public string Approval { get; set; }

        public string ValidFromDateString { get; set; }

        public string ValidToDateString { get; set; }

        public string ValidRevisionDateString { get; set; }

        public string LabelPSI { get; set; }

        public double BaseMaterialStrength { get; set; }

        public double BaseMaterialThickness { get; set; }

        public bool IsTorquedAnchor { get; set; }

        public double CoverEdge { get; set; }

        public double Hef { get; set; }

        public double Hmin { get; set; }
        /// <summary>
        /// Nullable, so a null minimum distance in the source stays null, while a null for a plain
        /// double here would make the cast throw.
        /// </summary>
        public double? A_Cmin { get; set; }

        public double? A_Smin { get; set; }

        public double InitialEmbedment { get; set; }

        public double CoverBase { get; set; }

        public double ForceZAxis { get; set; }

        public double ForceXAxis { get; set; }

        public double ForceYAxis { get; set; }

        public double LoadReversalX { get; set; }

        public double LoadReversalY { get; set; }
        public string CombinationSet { get; set; }
        /// <summary>
        /// Both image arrays pass through the cast as base64 text and come back as new arrays.
        /// </summary>
        public byte[] VisualImage { get; set; }
        public string SpecText { get; set; }

        public byte[] SelectedAnchorImage { get; set; }
        public string AnchorMaterialforReport { get; set; }
        /// <summary>
        /// Filled only from a source property with this name, up to letter case; it takes nothing
        /// from AnchorMaterialforReport.
        /// </summary>
        public string AnchorMaterialforReport1 { get; set; }
        public string BaseMaterialConcreteType { get; set; }
        public string CLOmega { get; set; }

        public string DesignLanguage { get; set; }

        public static explicit operator SoffitOfDeckBusinessObjectData(SoffitOfDeckMemberBusinessObject v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<SoffitOfDeckBusinessObjectData>(jsonResult);
            return result;
        }
    }
}
