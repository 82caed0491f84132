/*
 * Carries the special moment frame design inputs: reference values for yield, lambda, strength,
 * temperatures and coating, the wall thickness, edge distance and spacing of the inserts, design
 * notes, and cover-page project details with report images. The cast below fills it from the
 * business-layer SpecialMomentFrameBusinessObject by a JSON round trip.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PIRSMFBusinessObject
    {
        /// <summary>
        /// A plain flag set by whoever builds the object; nothing here derives it from the other
        /// fields.
        /// </summary>
        public bool CanCalculate { get; set; }
        public string FileUniqueID { get; set; }


        //Reference-Value
        public int PI_Yield { get; set; }
        public double LambdaA { get; set; }
        public double Strength { get; set; }
        public double MaterialTemperature { get; set; }
        public int AdhesiveTemp { get; set; }
        public bool RPIRebarCoating { get; set; }


        //Profile-Inserts
        public double WallThickness { get; set; }
        public double EdgeDistance { get; set; }
        public double Spacing { get; set; }
        public string DesignNotes { get; set; }

        //Page 1 - Cover
        public string DesignName { get; set; }
        public string ProjectName { get; set; }
        public string ProjectAddress { get; set; }
        public string Company { get; set; }
        public string ProjectEngineer { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public byte[] VisualImage { get; set; }
        public byte[] SelectedAnchorImage { get; set; }
        public byte[] SelectedInsertImage { get; set; }
        public string DesignLanguage { get; set; }

        /// <summary>
        /// Copies by property name, and fields with no match stay at their defaults.
        /// </summary>
        public static explicit operator PIRSMFBusinessObject(BO.SpecialMomentFrameBusinessObject v) => JsonConvert.DeserializeObject<PIRSMFBusinessObject>(JsonConvert.SerializeObject(v));
    }
}
