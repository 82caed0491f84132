/*
 * Carries the starter bar design inputs: a transverse factor, the PI_ bar values for diameter,
 * coating, spacing, edge distance, excess flag, required and provided areas, yield and Psi T, then
 * lambda, base material strength, temperatures, tie reinforcement, thickness, end cover and notes,
 * followed by cover-page details and report images. It is filled from the business-layer
 * StarterBarBusinessObject by a JSON round trip.
 */
using Newtonsoft.Json;
using BO = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars;

namespace DALRONO.TORMEREX.Services.Request
{
    public class PIRStarterBarBusinessObject
    {
        /// <summary>
        /// Unlike the lap splice, moment frame, structural wall and shear dowel input types, this
        /// one has no CanCalculate flag.
        /// </summary>
        public string FileUniqueID { get; set; }
        public int Transverse_K_Factor { get; set; }
        public double PI_Diameter { get; set; }
        public bool PI_Coated { get; set; }
        public double PI_Spacing { get; set; }
        public double PI_Edge_Distance { get; set; }
        public bool PI_Excess_Reinforcement { get; set; }
        public double PI_Area_Required { get; set; }
        public double PI_Area_Provided { get; set; }
        public int PI_Yield { get; set; }
        public double PI_Psi_T { get; set; }
        public double LambdaA { get; set; }
        public double Base_Material_Strength { get; set; }
        public double MaterialTemperature { get; set; }
        public bool TieReinforcement { get; set; }
        public int AdhesiveTemp { get; set; }
        public double Thickness { get; set; }
        public double EndCover { get; set; }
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
        /// Copies values by property name, and fields with no match keep defaults such as zero,
        /// false or null.
        /// </summary>
        public static explicit operator PIRStarterBarBusinessObject(BO.StarterBarBusinessObject v) => JsonConvert.DeserializeObject<PIRStarterBarBusinessObject>(JsonConvert.SerializeObject(v));
    }
}
