/*
 * Maps rows of vw_ProfileMembers: one profile member with its family id, imperial and metric
 * names, the same twelve plain and twelve M-suffixed nullable dimensions as Profile, and an
 * optional display order.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALRONO.TORMEREX.DataAccess.Entities
{
    [Table("vw_ProfileMembers")]
    public class ProfileMemberView
    {
        
        /// <summary>
        /// Key is required because Value does not follow the Id naming convention; it plays the
        /// part Profile's ID plays.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public int Value { get; set; }
        /// <summary>
        /// Non-nullable here although Profile holds ProfileFamilyID as nullable, so a view row with
        /// a null family id fails when read.
        /// </summary>
        public int ProfileFamilyID { get; set; }
        public string MemberNameImperial { get; set; }
        public string MemberNameMetric { get; set; }
        public double? Height { get; set; }
        public double? Width { get; set; }
        public double? ThicknessWeb { get; set; }
        public double? ThicknessFlange { get; set; }
        public double? K { get; set; }
        public double? K1 { get; set; }
        public double? DiameterOutside { get; set; }
        public double? DiameterInside { get; set; }
        public double? ThicknessWall { get; set; }
        public double? y { get; set; }
        public double? HeightM { get; set; }
        public double? WidthM { get; set; }
        public double? ThicknessWebM { get; set; }
        public double? ThicknessFlangeM { get; set; }
        public double? KM { get; set; }
        public double? K1M { get; set; }
        public double? DiameterOutsideM { get; set; }
        public double? DiameterInsideM { get; set; }
        public double? ThicknessWallM { get; set; }
        public double? yM { get; set; }
        public double? Radius1 { get; set; }
        public double? Radius2 { get; set; }
        public double? Radius1M { get; set; }
        public double? Radius2M { get; set; }
        /// <summary>
        /// Unlike Profile, this view carries no Weight and no navigation to its family.
        /// </summary>
        public int? DisplayOrder { get; set; }

    }
}
