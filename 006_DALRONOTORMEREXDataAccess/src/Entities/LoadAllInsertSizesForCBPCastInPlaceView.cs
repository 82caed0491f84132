/*
 * Maps each row of the cast-in-place view to an insert size with its diameters, drill hole size,
 * maximum length, display size, and nut and washer geometry.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("vw_LoadAllInsertSizesForCBP_CastInPlace")]

    public class LoadAllInsertSizesForCBPCastInPlaceView
    {
        public int InsertFamilyId { get; set; }

        /// <summary>
        /// This is the only key, so tracked rows that share an AnchorFamilyId come back as one
        /// entity.
        /// </summary>
        [Key]
        public int AnchorFamilyId { get; set; }

        public int AnchorGroupId { get; set; }

        public string DisplayNominalDiameter { get; set; }

        public double NominalDiameter { get; set; }

        public double OriginalDiameter { get; set; }

        public int DrillHoleSize { get; set; }

        public int LengthMax { get; set; }

        public string AnchorDisplaySize { get; set; }

        public int AnchorID { get; set; }

        public int NutGeometryID { get; set; }

        public double NutHeight { get; set; }

        /// <summary>
        /// WidthAcrossCorners and WasherGeometryID are the only nullable numbers in this class, so
        /// a NULL in any other numeric column makes materialization throw.
        /// </summary>
        public double? WidthAcrossCorners { get; set; }

        public double WidthAcrossFlats { get; set; }

        public int? WasherGeometryID { get; set; }

        public double WasherOD { get; set; }

        public double WasherThickness { get; set; }

        public int NutFamilyID { get; set; }

        public int WasherFamilyID { get; set; }
    }
}
