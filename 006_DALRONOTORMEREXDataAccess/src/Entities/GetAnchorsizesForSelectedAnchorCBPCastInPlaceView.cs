/*
 * Row of the CBP cast-in-place anchor-size view: the members inherited from
 * GetAnchorsizesForSelectedAnchorViewBase plus image, insert and fixture diameters, connection
 * style, material, and nut and washer geometry.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DALRONO.TORMEREX.DataAccess.Entities;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorsizesForSelectedAnchorCBP_CastInPlace")]
    public class GetAnchorsizesForSelectedAnchorCBPCastInPlaceView : GetAnchorsizesForSelectedAnchorViewBase
    {

        public byte[] Image { get; set; }
            public int ImageId { get; set; }
            /// <summary>
            /// AnchorDiameterInsert, ConnectionStyleID and MaterialID are non-nullable here, unlike
            /// in the SODM views, so a NULL in any of those columns makes reading the row fail.
            /// </summary>
            public double AnchorDiameterInsert { get; set; }
            public double? AnchorDiameterFixture { get; set; }
            public int ConnectionStyleID { get; set; }
            public int MaterialID { get; set; }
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
