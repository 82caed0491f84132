/*
 * Holds the wind inputs, seismic inputs, resulting wind and seismic forces, and wind wizard
 * coefficients as a flat record of bools and doubles. Its explicit cast copies a business-layer
 * load wizard object by serializing it with Json.NET and deserializing the text into this type.
 * Values are matched by property name, and properties with no match keep their default values.
 */
using Newtonsoft.Json;

namespace DALRONO.TORMEREX.Services.Request
{
    public class BMELoadWizardData
    {
        #region wind design
        public bool EQ_Wind_Loading { get; set; }

        public double Wind_Velocity { get; set; }

        public bool User_Kd { get; set; }

        public double L_Kd { get; set; }

        public bool Active_Topo { get; set; }

        public bool User_Kzt { get; set; }

        public double L_Kzt { get; set; }

        public double T_Lh { get; set; }

        public double T_Height { get; set; }

        public double T_Distance { get; set; }

        public bool User_Gust { get; set; }

        public double L_Gust { get; set; }
        #endregion

        #region seismic design
        public bool Active_Seismic { get; set; }

        public double LS_Spectral_Acc { get; set; }

        public double LS_Response { get; set; }

        public double LS_Importance { get; set; }

        public double LS_Amplification { get; set; }

        public double LS_Omega { get; set; }
        #endregion

        #region loads

        public double Wind_Force_V { get; set; }

        public double Wind_Pressure_V { get; set; }

        public double Wind_Force_N { get; set; }

        public double Wind_Pressure_N { get; set; }

        public double Seismic_Force_V { get; set; }

        public double Seismic_Accel_V { get; set; }

        public double Seismic_Force_N { get; set; }

        public double Seismic_Accel_N { get; set; }
        #endregion

        #region wind load wizard

        public double Angle_Increment { get; set; }

        public double Pressure_Coefficient { get; set; }

        public double Velocity_Pressure { get; set; }

        public double Force_Coefficient { get; set; }

        public double GCr_V { get; set; }

        public double GCr_N { get; set; }

        public double Topo_Factor { get; set; }

        public double Wind_Directionality { get; set; }

        public double Gust_Factor { get; set; }
        #endregion

        /// <summary>
        /// Every member is a value type, so a property missing from the source arrives as false or
        /// 0 and cannot be told apart from an explicit false or 0; a null or non-numeric source
        /// value for any of them makes the cast throw.
        /// </summary>
        public static explicit operator BMELoadWizardData(BusinessObjects.BusinessObjects.BMELoadWizard v)
        {
            var jsonResult = JsonConvert.SerializeObject(v);
            var result = JsonConvert.DeserializeObject<BMELoadWizardData>(jsonResult);
            return result;
        }
    }
}
