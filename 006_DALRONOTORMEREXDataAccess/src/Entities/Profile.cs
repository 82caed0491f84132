/*
 * Entity row for one structural profile member in a ProfileFamily, holding imperial and metric
 * member names, a weight, a display order and two parallel sets of nullable section dimensions:
 * plain names and names ending in M.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
    using System;
    
    public class Profile
    {
        public int ID { get; set; }
        public Nullable<int> ProfileFamilyID { get; set; }
        public string MemberNameImperial { get; set; }
        public string MemberNameMetric { get; set; }
        public Nullable<double> Height { get; set; }
        public Nullable<double> Width { get; set; }
        public Nullable<double> ThicknessWeb { get; set; }
        public Nullable<double> ThicknessFlange { get; set; }
        /// <summary>
        /// K, K1 and y keep their short names as they stand; each has an M-suffixed twin below.
        /// </summary>
        public Nullable<double> K { get; set; }
        public Nullable<double> K1 { get; set; }
        public Nullable<double> DiameterOutside { get; set; }
        public Nullable<double> DiameterInside { get; set; }
        public Nullable<double> ThicknessWall { get; set; }
        /// <summary>
        /// Each of the twelve plain dimensions, Height through y, has an M-suffixed twin; Weight
        /// has none, so a dimension added to one set should be added to the other.
        /// </summary>
        public Nullable<double> HeightM { get; set; }
        public Nullable<double> WidthM { get; set; }
        public Nullable<double> ThicknessWebM { get; set; }
        public Nullable<double> ThicknessFlangeM { get; set; }
        public Nullable<double> KM { get; set; }
        public Nullable<double> K1M { get; set; }
        public Nullable<double> DiameterOutsideM { get; set; }
        public Nullable<double> DiameterInsideM { get; set; }
        public Nullable<double> ThicknessWallM { get; set; }
        public Nullable<double> Radius1M { get; set; }
        public Nullable<double> Radius2M { get; set; }
        public Nullable<double> Radius1 { get; set; }
        public Nullable<double> Radius2 { get; set; }
        public Nullable<double> Weight { get; set; }
        public Nullable<double> y { get; set; }
        public Nullable<double> yM { get; set; }
        public Nullable<int> DisplayOrder { get; set; }
    
        /// <summary>
        /// Virtual so Entity Framework can lazy-load the owning family through ProfileFamilyID.
        /// </summary>
        public virtual ProfileFamily ProfileFamily { get; set; }
    }
}
