/*
 * Carries the shear dowel design inputs: reference values for yield, lambda, strength and
 * temperatures, RPI coating, excess flag and required and provided areas, wall width, end cover,
 * edge distance, two spacings and notes, then cover-page details and report images. The cast at
 * the end builds it from the business-layer ShearDowelsBusinessObject by a JSON round trip.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR;

namespace DALRONO.TORMEREX.Services.Request {
    public class PIRShearDowelsBusinessObjectData {
        public bool CanCalculate { get; set; }
        public string FileUniqueID { get; set; }

        //Reference-Value
        public int PI_Yield { get; set; }
        public double LambdaA { get; set; }
        public double Strength { get; set; }
        public double MaterialTemperature { get; set; }
        public int AdhesiveTemp { get; set; }

        public bool RPIRebarCoating { get; set; }
        /// <summary>
        /// The excess flag sits beside the two areas, but nothing here links it to RPIAsReq or
        /// RPIAsProv, so each is sent as set.
        /// </summary>
        public bool RpiExcess { get; set; }
        public double RPIAsReq { get; set; }
        public double RPIAsProv { get; set; }

        //Profile-Inserts
        public double WallWidth { get; set; }
        public double EndCover { get; set; }
        public double EdgeDistance { get; set; }
        /// <summary>
        /// Spacing is split into X and Y values here, unlike the single spacing of the moment frame
        /// inputs.
        /// </summary>
        public double SpacingX { get; set; }
        public double SpacingY { get; set; }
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
        /// Values copy only where names match, and a source value that cannot convert to the target
        /// type makes the deserialization throw.
        /// </summary>
        public static explicit operator PIRShearDowelsBusinessObjectData(BO.ShearDowelsBusinessObject v) => JsonConvert.DeserializeObject<PIRShearDowelsBusinessObjectData>(
                                                                                                                                    JsonConvert.SerializeObject(v));
    }
}
