/*
 * Carries a flat set of load-entry settings and result values with no logic of its own. It holds
 * flags, three values typed from DALRONO.TORMEREX.BusinessObject, eleven doubles with starting
 * values, and result doubles that stay at 0 until a caller assigns them.
 */
using System;

namespace BusinessObjects.BusinessObjects
{
    [Serializable]
    public class BMELoadWizard
    {
        public bool EQ_Wind_Loading { get; set; }
        public DALRONO.TORMEREX.BusinessObject.WindExposure Wind_Exposure { get; set; }
        public Double Wind_Velocity { get; set; }
        public DALRONO.TORMEREX.BusinessObject.SurfaceType EQ_Surface { get; set; }
        public Boolean User_Kd { get; set; }
        public Boolean Active_Topo { get; set; }
        public Boolean User_Kzt { get; set; }
        public DALRONO.TORMEREX.BusinessObject.TType T_Type { get; set; }
        public Boolean User_Gust { get; set; }
        public Boolean Active_Seismic { get; set; }

        /// <summary>
        /// Property initializers run whenever an instance is created, before any constructor body,
        /// so each new object starts with these values, for example L_Kd 0.9 and LS_Omega 2.50,
        /// rather than 0.
        /// </summary>
        public Double L_Kd { get; set; } = 0.9;
        public Double L_Kzt { get; set; } = 1.0;
        public Double T_Lh { get; set; } = 20.0;
        public Double T_Height { get; set; } = 20.0;
        /// <summary>
        /// T_Distance starts negative, at -20.0, while T_Lh and T_Height start at 20.0; nothing
        /// here restricts its sign.
        /// </summary>
        public Double T_Distance { get; set; } = -20.0;
        public Double L_Gust { get; set; } = 0.85;
        public Double LS_Spectral_Acc { get; set; } = 1.96;
        public Double LS_Response { get; set; } = 2.50;
        public Double LS_Importance { get; set; } = 1.0;
        public Double LS_Amplification { get; set; } = 1.0;
        public Double LS_Omega { get; set; } = 2.50;

        /// <summary>
        /// From here on no initializer is given, so these properties start at 0.0 or false, and the
        /// class does not fill them from the inputs above.
        /// </summary>
        public Double Wind_Force_V { get; set; }
        public Double Wind_Pressure_V { get; set; }
        public Double Wind_Force_N { get; set; }
        public Double Wind_Pressure_N { get; set; }
        public Double Seismic_Force_V { get; set; }
        public Double Seismic_Accel_V { get; set; }
        public Double Seismic_Force_N { get; set; }
        public Double Seismic_Accel_N { get; set; }
        public Double Angle_Increment { get; set; }
        public Double Pressure_Coefficient { get; set; }
        public Double Velocity_Pressure { get; set; }
        public Double Force_Coefficient { get; set; }
        public Double GCr_V { get; set; }
        public Double GCr_N { get; set; }
        public Double Alpha { get; set; }
        public Double BoundryHeight { get; set; }
        public Double Topo_Factor { get; set; }
        public Double Wind_Directionality { get; set; }
        public Double Gust_Factor { get; set; }
        public Double GroundElevation { get; set; }
        public Double GroundElevationUI { get; set; }
        public Boolean IsGroundElevated { get; set; }
        public double Topographic_FactorK1{ get; set; }
        public double Topographic_FactorK2 { get; set; }
        public double Topographic_FactorK3 { get; set; }
    }
}
