/*
 * Row of the SODM mechanical anchor-size view, with the same members as the SODM cast-in-place
 * class: the inherited members from GetAnchorsizesForSelectedAnchorViewBase plus image bytes,
 * ImageId and nullable size, material and hardware fields.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DALRONO.TORMEREX.DataAccess.Entities;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorsizesForSelectedAnchorSODM_Mechanical")]
    public class GetAnchorsizesForSelectedAnchorSODM_MechanicalViews : GetAnchorsizesForSelectedAnchorViewBase
    {
        public byte[] Image { get; set; }
        public int ImageId { get; set; }
        public double? AnchorDiameterInsert { get; set; }
        /// <summary>
        /// Only objects built in code start at 0, while rows read from the view take the column's
        /// value, including null.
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
