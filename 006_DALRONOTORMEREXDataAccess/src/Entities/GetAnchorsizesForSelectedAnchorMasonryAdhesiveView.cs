/*
 * Adhesive masonry size row that adds image bytes with their ID, insert and fixture diameters and
 * a connection style, all optional, to the shared size columns.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorsizesForSelectedAnchorMasonry_Adhesive")]
    public class GetAnchorsizesForSelectedAnchorMasonryAdhesiveView : GetAnchorsizesForSelectedAnchorViewBase
    {
        public byte[] Image { get; set; }

        public int? ImageId { get; set; }

        public double? AnchorDiameterInsert { get; set; }

        public double? AnchorDiameterFixture { get; set; }
        public int? ConnectionStyleID { get; set; }
    }
}
