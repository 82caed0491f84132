/*
 * Carries the special structural wall design inputs: reference values for yield, lambda, strength
 * and temperatures, design notes, a yield-expected flag, coating, base material thickness, end
 * cover, edge distance and spacing, then cover-page project details and report images. The cast
 * below fills it from the business-layer SpecialStructuralWallBusinessObject by serializing to
 * JSON and reading back by name.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PIRSSWBusinessObject
    {
        public bool CanCalculate { get; set; }
        public string FileUniqueID { get; set; }


        //Reference-Value
        public int PI_Yield { get; set; }
        public double LambdaA { get; set; }
        public double Strength { get; set; }
        public double MaterialTemperature { get; set; }
        public int AdhesiveTemp { get; set; }
        public string DesignNotes { get; set; }

        /// <summary>
        /// Only a flag carried with the inputs; the YE-suffixed fields below are stored whatever
        /// its value.
        /// </summary>
        public bool YieldExpected { get; set; }

        //Profile-Inserts
        public bool RPIRebarCoatingYE { get; set; }
        public double BMThickness { get; set; }
        public double BMEndCover { get; set; }
        public double PIBEdgeDistanceYE { get; set; }
        public double PIBSpacingYE { get; set; }

        //Page 1 - Cover
        public string DesignName { get; set; }
        public string ProjectName { get; set; }
        public string ProjectAddress { get; set; }
        public string Company { get; set; }
        public string ProjectEngineer { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Byte arrays pass through the JSON round trip as base64 text.
        /// </summary>
        public byte[] VisualImage { get; set; }
        public byte[] SelectedAnchorImage { get; set; }
        public byte[] SelectedInsertImage { get; set; }
        public string DesignLanguage { get; set; }

        public static explicit operator PIRSSWBusinessObject(BO.SpecialStructuralWallBusinessObject v) => JsonConvert.DeserializeObject<PIRSSWBusinessObject>(JsonConvert.SerializeObject(v));
    }
}
