/*
 * Row of the CBP adhesive anchor-size view, adding image bytes, ImageId, insert and fixture
 * diameters and a nullable connection style to the members inherited from
 * GetAnchorsizesForSelectedAnchorViewBase.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DALRONO.TORMEREX.DataAccess.Entities;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorsizesForSelectedAnchorCBP_Adhesive")]
    public class GetAnchorsizesForSelectedAnchorCBPAdhesiveView : GetAnchorsizesForSelectedAnchorViewBase
    {

            public byte[] Image { get; set; }
            public int ImageId { get; set; }
            public double? AnchorDiameterInsert { get; set; }
            public double? AnchorDiameterFixture { get; set; }
            public int? ConnectionStyleID { get; set; }
    }
}
