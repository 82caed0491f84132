/*
 * Holds the wind, topographic and seismic settings and output values of a base-mounted equipment
 * load wizard as plain settable properties. The class has no validation or calculation of its own.
 * Inputs come first (flags, enums and numeric factors), followed by force, pressure, acceleration
 * and coefficient fields, so any consistency between related values is left to the code that fills
 * and reads the object.
 */
using BusinessObjects;
using DALRONO.TORMEREX.BusinessObject;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.BaseMountedEquipment
{
    public class BMELoadWizardDTO
    {
        /// <summary>
        /// Until assigned, these flags read false and the enum properties read their zero value, as
        /// the language gives them no other default.
        /// </summary>
        public bool EQ_Wind_Loading { get; set; }
        public WindExposure Wind_Exposure { get; set; }
        public double Wind_Velocity { get; set; }
        public SurfaceType EQ_Surface { get; set; }
        public bool User_Kd { get; set; }
        public bool Active_Topo { get; set; }
        public bool User_Kzt { get; set; }
        public TType T_Type { get; set; }
        public bool User_Gust { get; set; }
        public bool Active_Seismic { get; set; }

        /// <summary>
        /// These eleven properties, down to LS_Omega, are the only ones with initializers, so a
        /// fresh object already carries these numeric defaults.
        /// </summary>
        public double L_Kd { get; set; } = 0.90;
        public double L_Kzt { get; set; } = 1.00;
        public double T_Lh { get; set; } = 20.00;
        public double T_Height { get; set; } = 20.00;
        /// <summary>
        /// T_Distance alone starts negative, at -20.00; the other defaults here are positive.
        /// </summary>
        public double T_Distance { get; set; } = -20.00;
        public double L_Gust { get; set; } = 0.85;
        public double LS_Spectral_Acc { get; set; } = 1.96;
        public double LS_Response { get; set; } = 2.50;
        public double LS_Importance { get; set; } = 1.00;
        public double LS_Amplification { get; set; } = 1.00;
        public double LS_Omega { get; set; } = 2.50;
        /// <summary>
        /// From here on, no property has an initializer, so each reads 0.0 until it is set.
        /// </summary>
        public double Wind_Force_V { get; set; }
        public double Wind_Pressure_V { get; set; }
        public double Wind_Force_N { get; set; }
        public double Wind_Pressure_N { get; set; }
        public double Seismic_Force_V { get; set; }
        public double Seismic_Accel_V { get; set; }
        public double Seismic_Force_N { get; set; }
        public double Seismic_Accel_N { get; set; }        
        public double Angle_Increment { get; set; }
        //Wind Pressure Calculation
        public double Pressure_Coefficient { get; set; }
        public double Velocity_Pressure { get; set; }
        public double Force_Coefficient { get; set; }
        public double GCr_V { get; set; }
        public double GCr_N { get; set; }
        public double Alpha { get; set; }
        public double BoundryHeight { get; set; }
        public double Topo_Factor { get; set; }
        public double Wind_Directionality { get; set; }
        public double Gust_Factor { get; set; }
        /// <summary>
        /// Nothing in this class keeps GroundElevation, GroundElevationUI and IsGroundElevated in
        /// step; each is set on its own.
        /// </summary>
        public double GroundElevation { get; set; }
        public double GroundElevationUI { get; set; }
        public bool IsGroundElevated { get; set; }

        //Topographic Factor
        public double Topographic_FactorK1 { get; set; }
        public double Topographic_FactorK2 { get; set; }
        public double Topographic_FactorK3 { get; set; }
    }

}
