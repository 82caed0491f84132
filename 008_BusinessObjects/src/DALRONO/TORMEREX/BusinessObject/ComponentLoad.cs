/*
 * Holds six double load values as settable properties, marked for binary serialization and without
 * change notification.
 */
using System;

namespace DALRONO.TORMEREX.BusinessObject
{
    [Serializable]
    public class ComponentLoad
    {
        public double L_Nux { get; set; }
        public double L_Nuy { get; set; }
        public double L_Nuz { get; set; }
        public double L_Mux { get; set; }
        public double L_Muy { get; set; }
        public double L_Muz { get; set; }
    }
}
