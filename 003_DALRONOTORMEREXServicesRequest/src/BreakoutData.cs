using Newtonsoft.Json;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Shear breakout results copied by matching property names.
    /// </summary>
    public class BreakoutData
    {
        /// <summary>
        /// Edge for failure for direction perpendicular to edge
        /// </summary>
        public double Caone_Max_Prime { get; set; }

        /// <summary>
        /// Area of a concrete surface of the full concrete cone for a single anchor or for a group of anchors loaded in shear where each cone of the project of
        /// the free surface is not intersected by one or more edges of the concrete members
        /// </summary>
        public double Avco { get; set; }

        /// <summary>
        /// Actual projected concrete failure area of a single anchor or group anchors approximated as a rectangle subjected to tension and shear
        /// </summary>
        public double Avc { get; set; }

        /// <summary>
        /// Load on the extreme edge anchor of the connection
        /// </summary>
        public double Vu { get; set; }

        /// <summary>
        /// Basic concrete breakout capacity of a single anchor in cracked concrete with tension and shear
        /// </summary>
        public double Vb { get; set; }

        /// <summary>
        /// Modification factor
        /// </summary>
        public double PSI_EC_V { get; set; }

        /// <summary>
        /// Modification factor
        /// </summary>
        public double PSI_ED_V { get; set; }

        /// <summary>
        /// Modification factor
        /// </summary>
        public double PSI_C_V { get; set; }

        /// <summary>
        /// Modification factor
        /// </summary>
        public double PSI_H_V { get; set; }

        /// <summary>
        /// Basic concrete breakout capacity of a multiple anchors in cracked concrete in shear direction
        /// </summary>
        public double Vcbg { get; set; }

        /// <summary>
        /// Capacity reduction factor of concrete failure mode in shear
        /// </summary>
        public double PHI_V_Breakout { get; set; }

        /// <summary>
        /// Capacity reduction factors for concrete breakout in shear
        /// </summary>
        public double PHI_Vcbg { get; set; }

        /// <summary>
        /// Demand-capacity ratio
        /// </summary>
        public double DCR_V_Breakout { get; set; }
        /// <summary>
        /// Members from here on have no summaries and are copied by name only.
        /// </summary>
        public int Critical_Edge { get; set; }
        public double A_Length_B { get; set; }
        public double Vb_Strength_1 { get; set; }
        public double Caone_Min_Prime { get; set; }

        /// <summary>
        ///  Controlled edge for concrete capacity design
        /// </summary>
        public double Caone_Min { get; set; }
        public int Capacity_Factor { get; set; }
        public double PSI_S_V { get; set; }
        public double Gamma { get; set; }
        public double Alpha_EQ { get; set; }
        public double Alpha_Gap { get; set; }
        public double Disp_DLS_V { get; set; }
        public double Disp_DLS_V_Anc { get; set; }
        public double PSI_Alpha_V { get; set; }
        public double V_RD { get; set; }
        public double V_ED { get; set; }
        public double V_RK_F { get; set; }
        public double V_RK { get; set; }
        public double V_RK_0 { get; set; }
        public double PSI_RE_Breakout { get; set; }
        public double Alpha_V_Breakout { get; set; }
        public double Beta_V_Breakout { get; set; }
        public double Gamma_Inv { get; set; }
        public double Gamma_Inst_Inv { get; set; }
        public double Gamma_C_Inv { get; set; }

        /// <summary>
        /// A null argument returns null; any result the source lacks keeps its default of zero
        /// here.
        /// </summary>
        public static explicit operator BreakoutData(BusinessLogic.BusinessObjects.CBP.Breakout v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<BreakoutData>(jsonResult);
            return result;
        }
    }
}
