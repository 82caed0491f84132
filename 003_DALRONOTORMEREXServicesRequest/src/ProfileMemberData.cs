/*
 * Request model for a structural profile member, holding one set of dimensions, a second set with
 * an M suffix and separate imperial and metric names. It is copied from ProfileMember by a
 * Json.NET round trip.
 */
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.Services.Request
{
    public class ProfileMemberData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public byte[] Image { get; set; }
        public int ProfileFamilyID { get; set; }
        public string MemberNameImperial { get; set; }
        public string MemberNameMetric { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public double ThicknessWeb { get; set; }
        public double ThicknessFlange { get; set; }
        public double K { get; set; }
        public double K1 { get; set; }
        /// <summary>
        /// Only these three are nullable, so the cast keeps a JSON null from the source as null
        /// here, while the M-suffixed counterparts below are plain doubles.
        /// </summary>
        public double? DiameterOutside { get; set; }
        public double? DiameterInside { get; set; }
        public double? ThicknessWall { get; set; }
        /// <summary>
        /// The cast fills each M-suffixed value from its own source member, and nothing here
        /// derives them from the unsuffixed set.
        /// </summary>
        public double HeightM { get; set; }
        public double WidthM { get; set; }
        public double ThicknessWebM { get; set; }
        public double ThicknessFlangeM { get; set; }
        public double KM { get; set; }
        public double K1M { get; set; }
        public double DiameterOutsideM { get; set; }
        public double DiameterInsideM { get; set; }
        public double ThicknessWallM { get; set; }
        public static explicit operator ProfileMemberData(ProfileMember v)
        {
            return JsonConvert.DeserializeObject<ProfileMemberData>(JsonConvert.SerializeObject(v));
        }
    }
}
