/*
 * Request-side copy of an anchor point: its coordinates, two shear flags, and load and section
 * values. An explicit cast builds it from a business-layer AnchorLocation.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;

namespace DALRONO.TORMEREX.Services.Request
{
    public class AnchorLocationData
    {
        public double PointX { get; set; }
        public double PointY { get; set; }
        public double PointZ { get; set; }
        public bool AC_ShearX { get; set; }
        public bool AC_ShearY { get; set; }
        public double Tensions_N { get; set; }
        public double V { get; set; }
        public double Vx { get; set; }
        public double Vy { get; set; }
        public double Idx { get; set; }
        public double Idy { get; set; }
        public double Ip { get; set; }
        public static explicit operator AnchorLocationData(AnchorLocation v)
        {
            // The cast round-trips v through JSON, so only properties with matching names carry
            // over and the rest keep their defaults; a null v gives null.
            return JsonConvert.DeserializeObject<AnchorLocationData>(JsonConvert.SerializeObject(v));
        }
    }
}
