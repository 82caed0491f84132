/*
 * Entity row keyed by WasherGeometryID, giving a washer family id, a nominal size as both a number
 * and display text, optional outer diameter and thickness, and a Type.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System;
    
    public class WasherGeometry
    {
        public int WasherGeometryID { get; set; }
        public Nullable<int> WasherFamilyID { get; set; }
        public Nullable<double> NominalSize { get; set; }
        public string DisplayNominalSize { get; set; }
        public Nullable<double> WasherOD { get; set; }
        public Nullable<double> WasherThickness { get; set; }
        public string Type { get; set; }
    }
}
