/*
 * Carries the lap splice design inputs: reference values such as yields, lambda, strength and
 * temperatures, the RPI and RCI coating, excess and area data, optional transverse reinforcement
 * terms, geometry and lengths, then the cover-page project details and report images. A lap splice
 * request holds it as its input payload, and the JSON cast at the end can rebuild it from the
 * business-layer LapSpliceBusinessObject.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.LapSplice;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PIRLapsliceBusinessObjectData
    {
        public bool CanCalculate { get; set; }

        //Reference-Value
        public int PI_Yield { get; set; }

        public int CI_Yield { get; set; }
        public string FileUniqueID { get; set; }
        public double LambdaA { get; set; }
        public double Strength { get; set; }
        public double MaterialTemperature { get; set; }
        public bool TieReinforcement { get; set; }
        public int AdhesiveTemp { get; set; }
        public bool RPIRebarCoating { get; set; }
        public bool RpiExcess { get; set; }
        public double RPIAsReq { get; set; }
        public double RPIAsProv { get; set; }

        /// <summary>
        /// Atr, Str and Ntr are grouped with this flag, but nothing here ties them to it, so they
        /// are sent whatever its value.
        /// </summary>
        public bool CalculateTraverseReinforcement { get; set; }
        public double Atr { get; set; }
        public double Str { get; set; }
        public double Ntr { get; set; }

        public bool RCIRebarCoating { get; set; }
        public bool RCIExcess { get; set; }
        public double RCIAsReq { get; set; }
        public double RCIAsProv { get; set; }

        public double BMEndCover { get; set; }

        public double PIBEdgeDistance { get; set; }
        public double PIBSpacing { get; set; }
        public double PIBSpacingPIToCI { get; set; }
        public double CIPBEdgeDistance { get; set; }
        public double CIPBSpacing { get; set; }
        public double Thickness { get; set; }
        public int DrillingLength { get; set; }

        public int DevelopmentLength { get; set; }

        //Cover
        public string ProjectName { get; set; }

        public string DesignName { get; set; }
        public string Company { get; set; }
        public string ProjectEngineer { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string ProjectAddress { get; set; }
        public string DesignNotes { get; set; }

        /// <summary>
        /// Images travel as byte arrays, which Json.NET writes as base64 strings, so each image
        /// grows the payload by about a third.
        /// </summary>
        public byte[] VisualImage { get; set; }
        public byte[] SelectedAnchorImage { get; set; }
        public byte[] SelectedInsertImage { get; set; }
        public string DesignLanguage { get; set; }

        /// <summary>
        /// The cast serializes the business object and reads it back, so values flow only where
        /// names match and other fields stay at false, zero or null.
        /// </summary>
        public static explicit operator PIRLapsliceBusinessObjectData(BO.LapSpliceBusinessObject v) => JsonConvert.DeserializeObject<PIRLapsliceBusinessObjectData>(JsonConvert.SerializeObject(v));
    }
}
