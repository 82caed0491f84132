/*
 * Holds four double force values as settable properties, marked for binary serialization, with no
 * notification.
 */
using System;

namespace DALRONO.TORMEREX.BusinessObject
{
    [Serializable]
    public class ForceResolution
    {
        public double N_uai { get; set; }

        public double V_uai { get; set; }

        public double N_uag { get; set; }

        public double V_uag { get; set; }
    }
}
