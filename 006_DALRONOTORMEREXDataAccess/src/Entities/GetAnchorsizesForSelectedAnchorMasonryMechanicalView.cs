/*
 * Mechanical masonry size row. To the shared size columns it adds base material, image, insert and
 * fixture diameters, connection style, material, and nut and washer geometry.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorsizesForSelectedAnchorMasonry_Mechanical")]
    public class GetAnchorsizesForSelectedAnchorMasonryMechanicalView : GetAnchorsizesForSelectedAnchorViewBase
    {
        public int BaseMaterialID { get; set; }

        /// <summary>
        /// ImageId and ConnectionStyleID are required here but nullable in the adhesive size view.
        /// A null in either column therefore cannot be read into this class.
        /// </summary>
        public int ImageId { get; set; }

        public double? AnchorDiameterInsert { get; set; }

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
