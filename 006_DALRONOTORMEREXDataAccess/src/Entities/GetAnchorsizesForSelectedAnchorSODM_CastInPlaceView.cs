/*
 * Row of the SODM cast-in-place anchor-size view: the members inherited from
 * GetAnchorsizesForSelectedAnchorViewBase plus image bytes and ImageId, with diameters, connection
 * style, material, and nut and washer geometry all nullable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DALRONO.TORMEREX.DataAccess.Entities;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorsizesForSelectedAnchorSODM_CastInPlace")]
    public class GetAnchorsizesForSelectedAnchorSODM_CastInPlaceView : GetAnchorsizesForSelectedAnchorViewBase
    {
        public byte[] Image { get; set; }
        public int ImageId { get; set; }
        public double? AnchorDiameterInsert { get; set; }
        /// <summary>
        /// The 0 default applies only to objects created in code, because values read from the view
        /// replace it, so a NULL column still gives null.
        /// </summary>
        public double? AnchorDiameterFixture { get; set; } = 0;
        public int? ConnectionStyleID { get; set; }
        public int? MaterialID { get; set; }
        public int? NutGeometryID { get; set; }
        public double? NutHeight { get; set; }
        public double? WidthAcrossCorners { get; set; }
        public double? WidthAcrossFlats { get; set; }
        public int? WasherGeometryID { get; set; }
        public double? WasherOD { get; set; }
        public double? WasherThickness { get; set; }
        public int? NutFamilyID { get; set; }
        public int? WasherFamilyID { get; set; }
    }
}
