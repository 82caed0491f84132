/*
 * Holds one nut size: NutGeometryID, an optional family id, nominal size both as a number and as
 * display text, nullable widths across flats and corners, nut height, and wrench size and
 * clearance as text.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    public class HeadNutGeometry
    {
        public int Id { get; set; }
        public int NutGeometryID { get; set; }
        public int? NutFamilyID { get; set; }
        public double? NominalSize { get; set; }
        public string DisplayNominalSize { get; set; }
        public double? WidthAcrossFlats { get; set; }
        public double? WidthAcrossCorners { get; set; }
        public double? NutHeight { get; set; }
        public string WrenchSize { get; set; }
        public string WrenchClearance { get; set; }
    }
}
