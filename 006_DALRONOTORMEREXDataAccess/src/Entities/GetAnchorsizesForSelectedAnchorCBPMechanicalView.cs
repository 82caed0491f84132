/*
 * Row of the CBP mechanical anchor-size view: the members inherited from
 * GetAnchorsizesForSelectedAnchorViewBase plus BaseMaterialID, ImageId, diameters, connection
 * style, material, and nut and washer geometry, with no image bytes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DALRONO.TORMEREX.DataAccess.Entities;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_GetAnchorsizesForSelectedAnchorCBP_Mechanical")]
    public class GetAnchorsizesForSelectedAnchorCBPMechanicalView : GetAnchorsizesForSelectedAnchorViewBase
    {
        /// <summary>
        /// BaseMaterialID, ConnectionStyleID and MaterialID are non-nullable, so each row must
        /// supply them or materialization fails.
        /// </summary>
        public int BaseMaterialID { get; set; }
        public int ImageId { get; set; }
        public double? AnchorDiameterInsert { get; set; }
        public double? AnchorDiameterFixture { get; set; }
        public int ConnectionStyleID { get; set; }
        public int MaterialID { get; set; }
        /// <summary>
        /// The nut and washer fields are nullable, so any of them may be null on a row.
        /// </summary>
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
